namespace TaldeTecApi.DTO
{
    /// <summary>
    /// Label holds up to two tags joined by '&'.
    /// </summary>
    public class ScenicSpotDto
    {
        public string SceneName { get; set; }
        public string Intro { get; set; }
        public string Time { get; set; }
        public string Address { get; set; }
        public string Label { get; set; }
        public string IconName { get; set; }
    }
}

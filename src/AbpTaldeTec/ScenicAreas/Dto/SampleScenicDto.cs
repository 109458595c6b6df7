namespace AbpTaldeTec.ScenicAreas.Dto
{
    /// <summary>
    /// The overview of a scenic area; VoiceUrl is its narration.
    /// </summary>
    public class SampleScenicDto
    {
        public string Name { get; set; }
        public string OpenTime { get; set; }
        public string Synopsis { get; set; }
        public string VoiceUrl { get; set; }
    }
}

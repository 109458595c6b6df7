namespace TaldeTec
{
    /// <summary>
    /// A recommendation of the service tab; Title names the recommended note (RecommendNoteGui).
    /// </summary>
    public class ServeRecommendDto
    {
        public string Title { get; set; }

        public string Intro { get; set; }
    }
}

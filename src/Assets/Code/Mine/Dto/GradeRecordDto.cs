namespace Assets.Code.Mine.Dto
{
    /// <summary>
    /// Suffix is a comma list.
    /// </summary>
    public class GradeRecordDto
    {
        public string Name { get; set; }
        public int Grade { get; set; }
        public string Suffix { get; set; }
    }
}

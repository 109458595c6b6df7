namespace TaldeTec
{
    /// <summary>
    /// A daily task: IsDone once the user did it today, IsGot once its points are claimed.
    /// </summary>
    public class GradeTaskDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Grade { get; set; }
        public bool IsDone { get; set; }
        public bool IsGot { get; set; }
    }
}

namespace Assets.Code.Accomplishment
{
    /// <summary>
    /// An achievement and whether the user has reached it (State 0; 1 not yet, shown gray).
    /// </summary>
    public class AccomplishmentDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Condition { get; set; }
        public int Grade { get; set; }
        public int Order { get; set; }
        public int State { get; set; }
        public string GetTime { get; set; }
        public string BadgePicture { get; set; }
    }
}

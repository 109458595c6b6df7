namespace TaldeTec
{
    public class PersonalInfoDto
    {
        public string Nickname { get; set; }
        public bool Sex { get; set; }
    }
}

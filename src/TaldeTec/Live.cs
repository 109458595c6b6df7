namespace TaldeTec
{
    public class Live
    {
        public string Weather { get; set; }
    }
}

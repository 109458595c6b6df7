namespace FensaBex.TaldeTec
{
    /// <summary>
    /// The two reference points of one map; UnityMapPosService maps GPS to map positions with them.
    /// </summary>
    public class RefLocInfos
    {
        public RefLocInfos(RefLoc first, RefLoc second)
        {
            First = first;
            Second = second;
        }

        public RefLoc First { get; private set; }
        public RefLoc Second { get; private set; }
    }
}

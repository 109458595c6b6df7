namespace TaldeTec
{
    /// <summary>
    /// None marks that no tab is built yet; a tab's int argument is cast to this.
    /// </summary>
    public enum KnapsackTop
    {
        None = 0,
        All = 1,
        Person = 2,
        Seed = 3,
    }
}

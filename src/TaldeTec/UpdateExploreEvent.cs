namespace TaldeTec
{
    /// <summary>
    /// A FreshExploreEvent, because ExploreARGui reads its args[0] as one; it adds the explore's
    /// data.
    /// </summary>
    public class UpdateExploreEvent : FreshExploreEvent
    {
        public ExploreDto ExploreDto { get; set; }
        public ExploreRoleDto ExploreRoleDto { get; set; }
    }
}

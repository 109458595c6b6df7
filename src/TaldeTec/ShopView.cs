namespace TaldeTec
{
    /// <summary>
    /// The shop tab's view, on ShopGui's prefab: the view model it gets loads the first page of items.
    /// </summary>
    public class ShopView : ShopViewBase
    {
    }
}

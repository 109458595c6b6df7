namespace TaldeTec
{
    /// <summary>
    /// A place of the main page's list; DrawPlaceListItem reads its place id.
    /// </summary>
    public class MainPagePlaceItemView : MainPagePlaceItemViewBase
    {
    }
}

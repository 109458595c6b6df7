/*
 * Event carrying a list of award item view models in Awards.
 */
using System.Collections.Generic;

namespace TaldeTec
{
    public class RefreshMineAwardsViewEvent
    {
        public List<MyAwardItemViewModel> Awards { get; set; }
    }
}

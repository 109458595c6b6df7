/*
 * Event carrying award item view models plus an IsAddOverDue flag.
 */
using System.Collections.Generic;

namespace TaldeTec
{
    public class RefreshMyAwardsViewEvent
    {
        public List<MyAwardItemViewModel> Awards { get; set; }
        public bool IsAddOverDue { get; set; }
    }
}

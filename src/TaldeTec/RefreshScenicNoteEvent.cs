/*
 * Note list event; ScenicNoteView rebuilds its note items from Notes when it receives one.
 */
using System.Collections.Generic;

namespace TaldeTec
{
    public class RefreshScenicNoteEvent
    {
        public List<ScenicNoteItemViewModel> Notes { get; set; }
        public bool IsAddNew { get; set; }
    }
}

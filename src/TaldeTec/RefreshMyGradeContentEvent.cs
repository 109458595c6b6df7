/*
 * Event bundling a MyGradeTop value, a list of award item DTOs, and the grade records.
 */
using Assets.Code.Mine.Dto;
using System.Collections.Generic;

namespace TaldeTec
{
    public class RefreshMyGradeContentEvent
    {
        public MyGradeTop MyGradeTop { get; set; }
        public List<ItemDto> Awards { get; set; }
        public List<GradeRecordDto> GradeRecords { get; set; }
    }
}

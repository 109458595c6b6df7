/*
 * A message type whose only data is Callback, a parameterless action.
 */
using System;

namespace TaldeTec
{
    public class AddNewSellsEvent
    {
        public Action Callback { get; set; }
    }
}

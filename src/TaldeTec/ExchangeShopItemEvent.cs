/*
 * Message with an ItemId and a Callback that takes one bool.
 */
using System;

namespace TaldeTec
{
    public class ExchangeShopItemEvent
    {
        public int ItemId { get; set; }
        public Action<bool> Callback { get; set; }
    }
}

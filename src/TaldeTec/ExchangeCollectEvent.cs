using System;

namespace TaldeTec
{
    /// <summary>
    /// Asks to exchange a collection whose figures are all obtained; Callback gets whether it was.
    /// </summary>
    public class ExchangeCollectEvent
    {
        public int CollectExchangeId { get; set; }
        public Action<bool> Callback { get; set; }
    }
}

/*
 * Screen type with no behaviour beyond that of BaseGui.
 */
using FensaBex.TaldeTec.View;
using UnityEngine;

namespace TaldeTec
{
    public class CollectExchangeGui : FensaBex.Common.BaseGui
    {
        public CollectExchangeGui()
        {
        }
    }
}

/*
 * Holds one collection exchange: its route, the figures whose materials must be gathered, a level,
 * the item it gives and its state.
 */
using UnityEngine;
using System;

namespace TaldeTec
{
    public class CollectExchangeDto
    {
        public int Id { get; set; }

        public int RouteId { get; set; }

        public bool InMainRoute { get; set; }

        public ExchangeMaterialType Type { get; set; }

        /// <summary>
        /// Read by index alongside the state's IsMaterialObtains flags, one per material.
        /// </summary>
        public ExchangeMaterialDto[] ExchangeMaterials { get; set; }

        public int Level { get; set; }

        public ItemDto Item { get; set; }

        public CollectExchangeState State { get; set; }
    }
}

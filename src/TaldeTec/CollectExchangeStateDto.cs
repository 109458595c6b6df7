/*
 * Holds the user's progress on one collection exchange, keyed by CollectExchangeId.
 */
using UnityEngine;

namespace TaldeTec
{
    public class CollectExchangeStateDto
    {
        public bool InMainRoute { get; set; }

        public int CollectExchangeId { get; set; }

        /// <summary>
        /// Holds one flag per exchange material, read by the same index.
        /// </summary>
        public bool[] IsMaterialObtains { get; set; }

        public int Level { get; set; }

        public CollectExchangeState State { get; set; }

    }
}

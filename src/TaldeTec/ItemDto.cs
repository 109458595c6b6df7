/*
 * Describes an item that an exchange gives: its identity, display text, icon, type, grade and
 * money value, plus when it was got.
 */
using UnityEngine;
using System;

namespace TaldeTec
{
    public class ItemDto
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string IconName { get; set; }

        public int DateLine { get; set; }

        public string Intro { get; set; }

        /// <summary>
        /// Nullable, so an item can have no time recorded.
        /// </summary>
        public DateTime? GetTime { get; set; }

        public string Address { get; set; }

        public float Money { get; set; }

        public ItemType Type { get; set; }

        public int Grade { get; set; }
    }
}

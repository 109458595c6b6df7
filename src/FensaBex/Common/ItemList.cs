using System;
using System.Collections.Generic;
using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// A pool of item objects kept as children of this object. The first child is the template
    /// and also item 0; further items are clones of it. Reset hides every item, and Refresh shows
    /// the item at an index, cloning as needed, and draws it. Indices should come in order 0, 1, 2.
    /// </summary>
    public class ItemList : MonoBehaviour
    {
        private readonly List<GameObject> _items = new List<GameObject>();

        /// <summary>
        /// How many items were refreshed since the last Reset.
        /// </summary>
        public int Count { get; private set; }

        /// <summary>
        /// Hides every item and makes the pool hold at least count items, so the Refresh calls
        /// that follow need not clone.
        /// </summary>
        public void Reset(int count = 0)
        {
            for (var i = 0; i < count; i++)
            {
                Item(i);
            }

            foreach (var item in Items())
            {
                item.SetActive(false);
            }

            Count = 0;
        }

        /// <summary>
        /// Shows (or, with isActive false, keeps hidden) the item at index and hands it to draw
        /// with data; draw may be null.
        /// </summary>
        public void Refresh<T>(int index, T data, Action<T, GameObject> draw, bool isActive = true)
        {
            var item = Item(index);
            item.SetActive(isActive);
            Count = Math.Max(Count, index + 1);
            if (draw != null)
            {
                draw(data, item);
            }
        }

        private List<GameObject> Items()
        {
            if (_items.Count == 0)
            {
                foreach (Transform child in transform)
                {
                    _items.Add(child.gameObject);
                }
            }

            return _items;
        }

        private GameObject Item(int index)
        {
            var items = Items();
            while (items.Count <= index)
            {
                items.Add(Instantiate(items[0], transform));
            }

            return items[index];
        }
    }
}

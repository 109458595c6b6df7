using System.Collections.Generic;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// A row of the backpack's table: the figure items it holds, left to right.
    /// </summary>
    public class FigureItemGroup : MonoBehaviour
    {
        public List<FigureItemView> Items = new List<FigureItemView>();
    }
}

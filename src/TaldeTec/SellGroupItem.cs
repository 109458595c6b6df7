/*
 * Unity component holding the item views of one shop list row; ShopGui fills its first two.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TaldeTec
{
    public class SellGroupItem : MonoBehaviour
    {
		[SerializeField]
		public List<SellItemView> SellItems;
    }
}

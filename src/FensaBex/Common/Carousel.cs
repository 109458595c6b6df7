using System.Collections.Generic;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.Common
{
    /// <summary>
    /// A row of images (names on the resource server), one cell each, side by side from this object's left.
    /// </summary>
    public class Carousel : MonoBehaviour
    {
        public float CellSizeWidth = 750;
        public float CellSizeHeight = 420;

        private readonly List<Image> _cells = new List<Image>();

        /// <summary>
        /// Shows the images in order; cells left over from a longer row are hidden.
        /// </summary>
        public void InitImage(List<string> names)
        {
            for (var i = 0; i < names.Count; i++)
            {
                if (_cells.Count <= i)
                {
                    var go = new GameObject("Cell" + i, typeof(RectTransform), typeof(Image));
                    go.transform.SetParent(transform, false);
                    _cells.Add(go.GetComponent<Image>());
                }

                var cell = _cells[i];
                cell.gameObject.SetActive(true);
                cell.rectTransform.sizeDelta = new Vector2(CellSizeWidth, CellSizeHeight);
                cell.rectTransform.anchoredPosition = new Vector2(i * CellSizeWidth, 0);
                Load(cell, names[i]);
            }

            for (var i = names.Count; i < _cells.Count; i++)
            {
                _cells[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Sizes the row to count cells and shows the first.
        /// </summary>
        public void Init(int count)
        {
            var rect = GetComponent<RectTransform>();
            if (rect != null)
            {
                rect.sizeDelta = new Vector2(count * CellSizeWidth, CellSizeHeight);
                rect.anchoredPosition = Vector2.zero;
            }
        }

        private static async void Load(Image cell, string name)
        {
            cell.ChangeImageSprite(await ImageCacheService.Instance.LoadTexture2DFromServer(name));
        }
    }
}

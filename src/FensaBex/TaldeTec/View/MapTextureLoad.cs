/*
 * Builds a grid of UI image tiles that together cover one large map and switches each tile on or
 * off depending on whether it overlaps a given view rectangle. LoadTexture requests the sprite set
 * named by resName, and SetTexture, as the callback, clones one tile per grid cell under
 * _parentObj, matches each to a sprite by name and records its centre and size. RefleshTexture
 * must run after that: it tests every recorded tile against the view with isRectOverlap and lets
 * the tile apply the result. The grid size comes from bigVct divided by the tile width and height.
 */
using FensaBex.TaldeTec.View;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TaldeTec;

namespace FensaBex.TaldeTec.View
{
    public class MapTextureLoad : uFrame.Kernel.uFrameComponent {

        /// <summary>
        /// Full map size in the same units as width and height; with the defaults the grid is
        /// ceil(750/150)=5 columns by ceil(1334/200)=7 rows, 35 tiles.
        /// </summary>
        public Vector2 bigVct = new Vector2(750, 1334);
        public float width = 150;
        public float height = 200;
        public string resName;
        public string objName;
        /// <summary>
        /// Fraction by which the view rectangle is enlarged on each axis before testing, so 0.2
        /// makes it 1.2 times as wide and high and tiles just outside the view are still shown.
        /// </summary>
        public float sensitivity = 0.2f;
        public GameObject _parentObj;
        public GameObject _imageItem;
        /// <summary>
        /// Filled by SetTexture and walked by RefleshTexture; it is empty until the sprite load has
        /// completed.
        /// </summary>
        List<TextureLoadItem> images = new List<TextureLoadItem>();
        protected Sprite[] setTexture;

        /// <summary>
        /// Hold the edges computed by the last call to the scale-based isRectOverlap.
        /// </summary>
        private float r1left;
        private float r1right;
        private float r1bottom;
        private float r1top;
        private float r2left;
        private float r2right;
        private float r2bottom;
        private float r2top;


        void Awake()
        {
        }

        /// <summary>
        /// Clears the tile list first, then starts an asynchronous sprite load that hands its
        /// result to SetTexture.
        /// </summary>
        public virtual void LoadTexture()
        {
            images = new List<TextureLoadItem>();
            ResourceService.Instance.LoadSpritesAsync(resName, SetTexture);
        }


        public void SetTexture(Sprite[] setTexture)
        {
            // A failed or empty load creates no tiles, so RefleshTexture then has nothing to
            // update.
            if (setTexture == null)
            {
                return;
            }
            // Ceiling keeps a partial last column or row, so the grid can extend past bigVct;
            // 1334/200 = 6.67 gives 7 rows.
            int heng = (int)Mathf.Ceil(bigVct.x / width);
            int zong = (int)Mathf.Ceil(bigVct.y / height);
            for (int i = 0; i < heng * zong; i++)
            {
                // Tiles are named objName_0 upward in row-major order, and the sprite with exactly
                // that name is used; with no match the icon stays null.
                string iconName = string.Format("{0}_{1}", objName, i);

                GameObject node = NewGameObject(iconName);

                // Column is i % heng and row is i / heng, and the second vector moves the origin
                // to the top-left corner; with the defaults tile 6 lands at (225-375, -300+667) =
                // (-150, 367).
                node.transform.localPosition = new Vector3((Mathf.Round(i % heng * width + width / 2)), Mathf.Round(i / heng * -height - height / 2), 0) +
                                                            new Vector3(Mathf.Round(-bigVct.x / 2), Mathf.Round(bigVct.y / 2), 0);
                node.name = iconName.ToString();
                Sprite icon = null;

                for (int j = 0; j < setTexture.Length; j++)
                {
                    if (setTexture[j].name == iconName)
                    {
                        icon = setTexture[j];

                        break;
                    }
                }

                TextureLoadItem newTexItem = new TextureLoadItem(icon, node.GetComponent<Image>(), true);
                // The rect's x and y hold the tile centre rather than a corner, which is how
                // isRectOverlap reads them.
                newTexItem.rect = new Rect(node.transform.localPosition.x,
                                           node.transform.localPosition.y,
                                           width,
                                           height);

                images.Add(newTexItem);
            }
        }

        /// <summary>
        /// Each tile's visibility is recomputed from scratch, so tiles leaving the view are
        /// switched off as well as new ones switched on.
        /// </summary>
        public void RefleshTexture(float scale, Rect rect)
        {
            foreach (TextureLoadItem texItem in images)
            {
                texItem.isDisplay = isRectOverlap(scale, texItem.rect, rect);

                texItem.SetDisplay();
            }
        }

        protected bool isRectOverlap(float scale, Rect rc1, Rect rc2)
        {
            // The tile is scaled by scale and read as centred on x and y; the view is not scaled
            // but is widened by sensitivity, so a 750-wide view spans 450 each side of its centre.
            r1left = rc1.x * scale - rc1.width * scale / 2;
            r1right = rc1.x * scale + rc1.width * scale / 2;
            r1bottom = rc1.y * scale - rc1.height * scale / 2;
            r1top = rc1.y * scale + rc1.height * scale / 2;
            r2left = rc2.x - rc2.width * (1 + sensitivity) / 2;
            r2right = rc2.x + rc2.width * (1 + sensitivity) / 2;
            r2bottom = rc2.y - rc2.height * (1 + sensitivity) / 2;
            r2top = rc2.y + rc2.height * (1 + sensitivity) / 2;

            // Separating-axis test: the rectangles miss only if one lies wholly to one side of the
            // other, and edges that merely touch count as overlapping because the comparisons are
            // strict.
            if (r1right < r2left || r1bottom > r2top || r2right < r1left || r2bottom > r1top)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same test on edges already computed by the caller, without scaling or widening.
        /// </summary>
        protected bool isRectOverlap(float r1left, float r1right, float r1bottom, float r1top,
            float r2left, float r2right, float r2bottom, float r2top)
        {
            if (r1right < r2left || r1bottom > r2top || r2right < r1left || r2bottom > r1top)
            {
                return false;
            }

            return true;
        }

        protected bool isTransOverlap()
        {
            return false;
        }

        /// <summary>
        /// Clones the _imageItem template under _parentObj without keeping world position, sizing
        /// it one unit larger than the tile spacing so neighbours overlap slightly; returns null
        /// when there is no template.
        /// </summary>
        protected GameObject NewGameObject(string icon)
        {
            if (_imageItem == null)
                return null;
            GameObject go = Object.Instantiate(_imageItem) as GameObject;
            if (go == null)
                return null;
            go.transform.SetParent(_parentObj.transform, false);


            go.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, width + 1);
            go.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height + 1);

            go.gameObject.SetActive(true);

            return go;
        }
    }
}

/*
 * Specialises the map tile grid for route maps: the same tile layout is built, but every tile is
 * shifted by a fixed offset chosen by the route number held in objName. LoadTexture awaits the
 * sprite set itself instead of using the callback path and fills this class's own tile list. Its
 * RefleshTexture scales each tile rectangle by the object's horizontal local scale before the
 * overlap test.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using TaldeTec;

namespace FensaBex.TaldeTec.View
{
    public class RouteTextureLoad : MapTextureLoad
    {
        //必须按着1-6的顺序写
        List<Vector3> RoutePosInMaps = new List<Vector3>()
        {
            new Vector3(72.2215f, -1277.765f, 0),
            new Vector3(555.55f, -519.9948f, 0),
            new Vector3(967.7681f, 14.4443f, 0),
            new Vector3(1345.5421f, -552.2167f, 0),
            new Vector3(441.1067f, -329.9967f, 0),
            new Vector3(545.5501f, 414.4403f, 0)
        };

        /// <summary>
        /// Separate from the base class's private list; LoadTexture here fills this one and this
        /// class's RefleshTexture reads it.
        /// </summary>
        List<TextureLoadItem> images = new List<TextureLoadItem>();

        void Awake()
        {
          
        }

        /// <summary>
        /// Awaits the sprites directly, so the tile building below runs only after the load
        /// returns; a null result creates no tiles.
        /// </summary>
        public override async void LoadTexture()
        {

            images = new List<TextureLoadItem>();
            setTexture = await ResourceService.Instance.LoadSpritesAsync(resName);
            if (setTexture == null)
            {
                return;
            }
            int heng = (int)Mathf.Ceil(bigVct.x / width);
            int zong = (int)Mathf.Ceil(bigVct.y / height);
            for (int i = 0; i < heng * zong; i++)
            {
                string iconName = string.Format("{0}_{1}", objName, i);

                GameObject node = NewGameObject(iconName);

                // objName must parse as a route number from 1 to 6, which picks the offset; for
                // route "2" every tile is moved by (555.55, -519.9948).
                node.transform.localPosition = new Vector3((Mathf.Round(i % heng * width + width / 2)), Mathf.Round(i / heng * -height - height / 2), 0) +
                                                            new Vector3(Mathf.Round(-bigVct.x / 2), Mathf.Round(bigVct.y / 2), 0) + RoutePosInMaps[int.Parse(objName) - 1];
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
                newTexItem.rect = new Rect(node.transform.localPosition.x,
                                           node.transform.localPosition.y,
                                           width,
                                           height);

                images.Add(newTexItem);
            }
        }

        /// <summary>
        /// Tiles are stored in unscaled local units, so each rectangle is converted to the object's
        /// current scale before testing against the view.
        /// </summary>
        public void RefleshTexture(float scale, Rect rect)
        {
            // Only the x component of the local scale is used, for all four rectangle values.
            Vector3 trueScale = transform.localScale;
            Rect trueRect = Rect.zero;

            foreach (TextureLoadItem texItem in images)
            {
                trueRect.x = texItem.rect.x * trueScale.x;
                trueRect.y = texItem.rect.y * trueScale.x;
                trueRect.width = texItem.rect.width * trueScale.x;
                trueRect.height = texItem.rect.height * trueScale.x;

                texItem.isDisplay = isRectOverlap(scale, trueRect, rect);

                texItem.SetDisplay();
            }
        }
    }
}

/*
 * Drives a RouteTextureLoad on the same object to show a guide route's texture. Reset derives an
 * id from the route name, sets the load parameters for that id, clears the Center children and
 * reloads with the last stored scale and rect. RefleshTexture stores new values and passes them
 * on. Awake must run before Reset so that routeTextureLoad and center are found.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    /// <summary>
    /// 导览路线贴图控制
    /// </summary>
    public class ItemRouteList : MonoBehaviour
    {
        [System.NonSerialized]
        public RouteTextureLoad routeTextureLoad;
        Transform center;
        /// <summary>
        /// Stored by SetRouteTexture and RefleshTexture and reused by Reset; until then the scale
        /// is 1 and the Rect is empty.
        /// </summary>
        private float scalex = 1;
        private Rect rect;

        public void Awake()
        {
            if (routeTextureLoad == null)
            {
                routeTextureLoad = this.gameObject.GetComponent<RouteTextureLoad>();
            }
            if (center == null)
                center = transform.Find("Center").transform;
        }

        public void Reset(string routeName)
        {
            if (string.IsNullOrEmpty(routeName))
                return;
            // For example, "Route3" becomes 3; int.Parse throws if anything other than digits
            // remains.
            var id = int.Parse(routeName.Replace("Route", ""));
            routeTextureLoad.resName = routeName;//"Route1","Route2"...
            routeTextureLoad.objName = id.ToString();
            // Ids other than 1 to 6 keep whatever bigVct, width and height were set before.
            if(id==1)
            {
                routeTextureLoad.bigVct = new Vector2(881, 331);
                routeTextureLoad.width = 881;
                routeTextureLoad.height = 331;
            }
            else if (id == 2)
            {
                routeTextureLoad.bigVct = new Vector2(3408,3505);
                routeTextureLoad.width = 512;
                routeTextureLoad.height = 512;
            }
            else if (id == 3)
            {
                routeTextureLoad.bigVct = new Vector2(2443, 4554);
                routeTextureLoad.width = 512;
                routeTextureLoad.height = 512;
            }
            else if (id == 4)
            {
                routeTextureLoad.bigVct = new Vector2(3391, 3428);
                routeTextureLoad.width = 512;
                routeTextureLoad.height = 512;
            }
            else if (id == 5)
            {
                routeTextureLoad.bigVct = new Vector2(5246, 5303);
                routeTextureLoad.width = 512;
                routeTextureLoad.height = 512;
            }
            else if (id == 6)
            {
                routeTextureLoad.bigVct = new Vector2(5025, 4998);
                routeTextureLoad.width = 512;
                routeTextureLoad.height = 512;
            }
            // Walks backward so that destroying a child never shifts the index of one still to
            // visit.
            for (int i = center.childCount; i > 0; i--)
            {
                Destroy(center.GetChild(i - 1).gameObject);
            }
            // Passes the stored fields rather than new values, so the reload uses the last known
            // scale and rect.
            SetRouteTexture(scalex, rect);
        }

        public void SetRouteTexture(float scalex, Rect rect)
        {
            this.scalex = scalex;
            this.rect = rect;
            routeTextureLoad.LoadTexture();
        }

        public void RefleshTexture(float scalex, Rect rect)
        {
            this.scalex = scalex;
            this.rect = rect;
            routeTextureLoad.RefleshTexture(scalex, rect);
        }
    }
}

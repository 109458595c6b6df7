/*
 * Sets up a marker for a public facility. Both name labels get the facility name, the group and
 * status icons are hidden, and an icon chosen by Type is loaded into the Complete slot. The marker
 * is then placed at its map UI position times scale, and its explore effect is hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM;
using TaldeTec;

namespace FensaBex.TaldeTec.View
{
    public class ItemPublicPlace : uFrameComponent
    {
        public void Init(PublicPlaceDto publicPlaceDto,GameObject goItem, float scale)
        {
            // A null dto leaves the marker untouched.
            if (publicPlaceDto == null)
                return;
            GameObjectRef goRef = goItem.GetComponent<GameObjectRef>();
            goRef["Name"].GetComponent<Text>().text = publicPlaceDto.Name;
            goRef["NameText"].GetComponent<Text>().text = publicPlaceDto.Name;
            goRef["Together"].SetActive(false);
            goRef["NoComplete"].SetActive(false);
            goRef["Complete"].SetActive(false);
            goRef["PlaceNoComplete"].SetActive(false);
            goRef["PlaceComplete"].SetActive(false);
            
            string icon = "";
            // Types 1, 2 and 3 pick an icon; any other value leaves icon empty, so the Complete
            // slot stays hidden.
            switch (publicPlaceDto.Type)
            {
                case 1:
                    icon = "Toilet";
                    break;
                case 2:
                    icon = "Wharf";
                    break;
                case 3:
                    icon = "Sightseeing";
                    break;
            }
            if (!string.IsNullOrEmpty(icon))
            {
                goRef["Complete"].SetActive(true);
                SetIcon(goRef["Complete"].GetComponent<Image>(), icon);
            }
            
            var up = FensaBex.Common.UnityUtils.ToVector2(publicPlaceDto.PosInUnityMapUI);
            if (up != null)
            {
                goItem.transform.localPosition = (Vector3)(up.Value * scale);
            }
            goRef["ExploreEffect"].SetActive(false);
        }
        
        /// <summary>
        /// Init does not await this, so the icon appears once the texture load finishes.
        /// </summary>
        public async void SetIcon(Image image, string icon)
        {
            var t2d = await ResourceService.Instance.LoadTexture2DAsync(icon);
            FensaBex.Common.UnityUtils.ChangeImageSprite(image, t2d);
        }
    }
}

/*
 * Shows a swipeable photo album for one scenic place. SetArgs parses the place id from args[0] and
 * starts an async load. The load fetches the album list, downloads each texture in order and then
 * shows the first image. OnGUI turns a mostly horizontal press-release drag into next or previous,
 * wrapping at both ends. After each page change, swipes are blocked until WaitTime runs _time
 * seconds later. The place button opens the detail view for the same id.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class PlaceAtlasGui : BaseGui
    {
        /// <summary>
        /// Press position recorded on MouseDown in IMGUI coordinates; _second holds the release
        /// position.
        /// </summary>
        private Vector2 _first = Vector2.zero;

        private Vector2 _second = Vector2.zero;

        /// <summary> 景点ID </summary>
        private int _placeId;

        /// <summary> 图册图片下标 </summary>
        private int _index;

        /// <summary> 图册图片 </summary>
        private List<Texture2D> _images;

        /// <summary> 滑动时间 </summary>
        private float _time = 0.2f;

        /// <summary> 翻页 </summary>
        private bool _isNext;

        private Text _sumText;

        private Text _placeName;

        private Image _picture;

        public override void Init()
        {
            base.Init();

            GameObjectRef view = GetComponent<GameObjectRef>();
            _sumText = view["Sum"].GetComponent<Text>();
            _placeName = view["PlaceName"].GetComponent<Text>();
            _picture = view["Picture"].GetComponent<Image>();
            // The picture stays hidden until the first image has loaded, so an empty or stale
            // frame is never shown.
            _picture.gameObject.SetActive(false);

            //返回
            EventTriggerListener.Get(view["Back"]).OnClick += (o) =>
            {
                GuiManager.Instance.Close(this);
            };
            //查看景点详情
            EventTriggerListener.Get(view["PlaceBtn"]).OnClick += PlaceBtn_OnClick;
        }

        public override void SetArgs()
        {
            if (args.Length < 1)
            {
                return;
            }

            // If args[0] does not parse as an integer, nothing is loaded and the earlier album
            // stays in place.
            if (int.TryParse(args[0].ToString(), out _placeId))
            {
                GetPlacePictures();
            }
        }

        public override void Close()
        {
            base.Close();
            // Hidden on close so that reopening shows nothing until the new album has loaded.
            _picture.gameObject.SetActive(false);
        }

        private async void GetPlacePictures()
        {
            _index = 0;
            // Swipes are blocked and any pending unblock is cancelled, so no page change can hit
            // the list while it is being rebuilt.
            _isNext = false;
            CancelInvoke("WaitTime");
            _images = new List<Texture2D>();
            //获取景点图册
            List<AtlasUnitDto> pictures = await ScenicAreaService.Instance.GetPlaceAtlas(_placeId);

            // With an empty album the picture stays hidden and the old counter and name text are
            // kept.
            if (pictures.Count > 0)
            {
                _placeName.text = pictures[0].ExploreName;

                for (int i = 0; i < pictures.Count; i++)
                {
                    // Each download is awaited in turn, so _images keeps the server order and the
                    // index matches the album order.
                    Texture2D newTexture2D = await ImageCacheService.Instance.LoadTexture2DFromServer(pictures[i].Picture);
                    _images.Add(newTexture2D);
                }

                RefreshPicture(_index);
                _picture.gameObject.SetActive(true);
            }
        }

        private void RefreshPicture(int index)
        {
            UnityUtils.ChangeImageSprite(_picture, _images[index]);
            // The counter is one-based, so index 0 of 5 images shows "1/5".
            _sumText.text = (index + 1) + "/" + _images.Count;
            // Re-enables swipes after 0.2 seconds, which limits page turns to one per interval.
            Invoke("WaitTime", _time);
        }

        /// <summary>
        /// 查看点击图片对应景点的详情
        /// </summary>
        /// <param name="obj"></param>
        private async void PlaceBtn_OnClick(GameObject obj)
        {
            print($"景点: {_placeId}");
            // The second argument is passed as false. The detail view opens only when a place
            // comes back.
            PlaceDto placeDto = await PlaceService.Instance.GetPlacesByPlaceId(_placeId, false);
            if (placeDto != null)
            {
                await GuiManager.Instance.OpenAsync<PlaceDetailGui>(new object[] { placeDto });
            }
        }

        private void OnGUI()
        {
            // Ignores all input while a page change is still within its blocking interval.
            if (!_isNext)
            {
                return;
            }

            if (Event.current.type == EventType.MouseDown)
            {
                _first = Event.current.mousePosition;
            }
            if (Event.current.type == EventType.MouseUp)
            {
                _second = Event.current.mousePosition;
                var xx = Mathf.Abs(_second.x - _first.x);
                var yy = Mathf.Abs(_second.y - _first.y);
                // A swipe needs more than 70 units of horizontal travel and less than 120
                // vertical. For example, a press at (100,200) released at (20,230) gives xx=80 and
                // yy=30, so it counts and moves to the next image.
                if (xx <= 70 || yy >= 120)
                {
                    return;
                }
                // Reset before RefreshPicture, which schedules WaitTime to set the flag back to
                // true.
                _isNext = false;
                // 向右滑
                if (_second.x < _first.x)
                {
                    // Release left of press moves to the next image, wrapping from the last to
                    // index 0.
                    if (_index + 1 < _images.Count)
                    {
                        _index++;
                    }
                    else
                    {
                        _index = 0;
                    }
                    RefreshPicture(_index);
                }
                //向左滑
                if (_second.x > _first.x)
                {
                    // Release right of press moves to the previous image, wrapping from index 0 to
                    // the last. Because xx > 70, exactly one of the two branches runs.
                    if (_index - 1 >= 0)
                    {
                        _index--;
                    }
                    else
                    {
                        _index = _images.Count - 1;
                    }
                    RefreshPicture(_index);
                }

                // The next drag still needs a fresh MouseDown, which overwrites _first.
                this._first = _second;
            }
        }

        /// <summary>
        /// Target of the string-based Invoke and CancelInvoke calls, so renaming it breaks both.
        /// </summary>
        private void WaitTime()
        {
            _isNext = true;
        }
    }
}

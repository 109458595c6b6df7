/*
 * Adds pinch zoom and double-tap zoom to a map RectTransform and switches the surrounding
 * ScrollRect off while a zoom is in progress. Awake reuses or adds a QtPinch on the map parent and
 * subscribes to its pinch callback and to click and press events. A pinch or a double tap changes
 * _curScale within [MinScale, MaxScale] and rescales anchoredPosition by the new/old ratio; a
 * pinch also reports through onMapScaleChange. This class applies localScale only through
 * SetScale. Once no touches remain, Update restores the ScrollRect.
 */
using HedgehogTeam.EasyTouch;
using FensaBex.Common;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    /// <summary>
    /// 给地图实现多点触控缩放的类
    /// </summary>
    public class MapPointScale : MonoBehaviour
    {
        /// <summary>
        /// 最大的缩放
        /// </summary>
        public float MaxScale = 10;

        /// <summary>
        /// 最小的缩放值
        /// </summary>
        public float MinScale = 1;

        /// <summary>
        /// 默认的缩放值
        /// </summary>
        public float DefaultScale = 0.5f;

        /// <summary>
        /// 缩放1次的增量值
        /// </summary>
        public float Rate = 0.1f;

        /// <summary>
        /// May be left null; SetScrollRectState checks for that before touching it.
        /// </summary>
        [SerializeField] public ScrollRect MScrollRect;

        [SerializeField] private Transform _mMapParent;
        private RectTransform _mRectTransform;

        /// <summary>
        /// Replaced by DefaultScale in Awake.
        /// </summary>
        private float _curScale = 1f;
        private QtPinch _qtPinch;

        /// <summary>
        /// 用于检查是否频繁点击
        /// </summary>
        private double _touchTime1;

        /// <summary>
        /// Times, from realtimeSinceStartup, of the latest press and the press before it; together
        /// with the last release time they detect a double tap.
        /// </summary>
        private double _touchDownTime1;
        private double _touchDownTime2;

        /// <summary>
        /// 双击
        /// </summary>
        public OnDoubleClickMap onDoubleClickMap;

        /// <summary>
        /// 地图缩放的委托
        /// </summary>
        /// <param name="scale">地图的实际缩放倍数</param>
        public delegate void OnMapScaleChange(float scale);

        /// <summary>
        /// 双击地图的委托
        /// </summary>
        public delegate void OnDoubleClickMap();

        /// <summary>
        /// 地图缩放的委托
        /// </summary>
        public OnMapScaleChange onMapScaleChange;

        /// <summary>
        /// 地图是否可控制
        /// </summary>
        private bool isControll = true;

        /// <summary>
        /// Gates the click, press and pinch handlers; Update's ScrollRect restore ignores it.
        /// </summary>
        public bool IsControll
        {
            get => isControll;
            set => isControll = value;
        }

        public void SetPos(Vector2 pos)
        {
            _mMapParent.rectTransform().anchoredPosition = pos;
        }

        public void SetScale(float size)
        {
            _mMapParent.localScale = Vector2.one * size;
        }

        /// <summary>
        /// 当前的缩放值
        /// </summary>
        public float CurScale
        {
            get => _curScale;

            set => _curScale = value;
        }

        private void Awake()
        {
            _curScale = DefaultScale;
            // Reuses an existing QtPinch before adding one, so the map never gets a second pinch
            // component from here.
            _qtPinch = _mMapParent.GetComponent<QtPinch>();
            if (_qtPinch == null)
            {
                _qtPinch = _mMapParent.gameObject.AddComponent<QtPinch>();
            }

            _mRectTransform = _mMapParent.GetComponent<RectTransform>();

            _qtPinch.onScaleChange += OnScaleChange;
            EventTriggerListener.Get(_mMapParent).OnClick += ContentClickBack;
            EventTriggerListener.Get(_mMapParent).OnClickDown += ContentClickDownBack;
        }

        public void Update()
        {
            // With no fingers down, scrolling goes back to the ScrollRect after a zoom had
            // disabled it.
            if (EasyTouch.GetTouchCount() == 0)
            {
                this.SetScrollRectState(true);
            }
        }

        public void FixedUpdate()
        {
        }

        /// <summary>
        /// 实际缩放的方法
        /// </summary>
        private void MapGroundScale(Gesture gesture)
        {
            // Disables scrolling so the pinch does not also drag the map.
            this.SetScrollRectState(false);

            //计算出增量
            float deltaScale = gesture.deltaPinch * Time.deltaTime * 0.4f;
            //在原有的缩放基础上加上增量
            float curScale = _curScale;
            _curScale += deltaScale;
            //防止缩放溢出
            _curScale = Mathf.Clamp(_curScale, MinScale, MaxScale);
            // Skipped when the clamp leaves the scale unchanged, e.g. a pinch that is already at
            // MaxScale.
            if (Mathf.Abs(curScale - _curScale) > 0.000001f)
            {
                // Scales the offset by new/old: scale 2→3 turns (100,-40) into (150,-60).
                _mRectTransform.anchoredPosition = _mRectTransform.anchoredPosition / curScale * _curScale;
            }
            //调用委托
            if (onMapScaleChange != null) onMapScaleChange(_curScale);
        }

        /// <summary>
        /// Removes the OnClick and pinch subscriptions made in Awake.
        /// </summary>
        public void OnDestroy()
        {
            EventTriggerListener.Get(_mMapParent).OnClick -= ContentClickBack;
            _qtPinch.onScaleChange -= OnScaleChange;
        }

        private void ContentClickBack(GameObject obj)
        {
            if (!IsControll)
            {
                return;
            }

            // A release time stored here lets the double-tap test confirm that a full click
            // happened between the two presses.
            _touchTime1 = Time.realtimeSinceStartup;
        }

        private void ContentClickDownBack(GameObject obj)
        {
            if (!IsControll)
            {
                return;
            }

            _touchDownTime1 = Time.realtimeSinceStartup;
            // A double tap is a press within 0.4 s of the previous press, with a release in
            // between, and it counts only if onDoubleClickMap has a subscriber. Example: presses
            // at 10.00 and 10.30 with a release at 10.10 qualify.
            if (_touchDownTime1 - _touchDownTime2 < 0.4f && _touchTime1 < _touchDownTime1 &&
                _touchTime1 > _touchDownTime2
                && onDoubleClickMap != null)
            {
                SetScrollRectState(false);
                float curScale = _curScale;
                // Adds 2 and clamps, e.g. 9.5 with MaxScale 10 becomes 10.
                _curScale += 2;
                _curScale = Mathf.Clamp(_curScale, MinScale, MaxScale);
                if (Mathf.Abs(curScale - _curScale) > 0.000001f)
                {
                    _mRectTransform.anchoredPosition = _mRectTransform.anchoredPosition / curScale * _curScale;
                }

                onDoubleClickMap();
                // Zeroing this, then copying it into _touchDownTime2, makes the next press look
                // far from the last one, so a third tap does not count as another double tap.
                _touchDownTime1 = 0;
            }

            _touchDownTime2 = _touchDownTime1;
            // Published on every press, whether or not it formed a double tap.
            uFrame.Kernel.uFrameKernel.EventAggregator.Publish(new PublicPlaceHideEvent());
        }

        public void OnScaleChange(Gesture gesture)
        {
            if (!IsControll)
            {
                return;
            }

            MapGroundScale(gesture);
        }

        private void SetScrollRectState(bool enable)
        {
            if (enable)
            {
                // movementType marks the current state: the change happens only if the type
                // differs, so Update's call every frame does nothing after the first switch, and
                // enabled is always changed together with it.
                if (MScrollRect != null && MScrollRect.movementType != ScrollRect.MovementType.Elastic)
                {
                    MScrollRect.enabled = true;
                    MScrollRect.movementType = ScrollRect.MovementType.Elastic;
                    return;
                }
            }
            else
            {
                if (MScrollRect != null && MScrollRect.movementType != ScrollRect.MovementType.Unrestricted)
                {
                    MScrollRect.enabled = false;
                    MScrollRect.movementType = ScrollRect.MovementType.Unrestricted;
                    return;
                }
            }
        }
    }
}

/*
 * Drags this object under the pointer while the left mouse button is held, but only when Unable is
 * true and MainCamera is set. On the first held frame where a raycast on layer Layer hits a
 * collider, it stores the screen offset between the hit object and the pointer and fires
 * OnObjClickStart. After that, each held frame places this transform at the pointer plus that
 * offset, clamped to the screen and turned to match the camera. Releasing the button clears the
 * selection.
 */
using System;
using UnityEngine;

namespace FensaBex.Common
{
    public class MoveGesture : MonoBehaviour
    {
        [HideInInspector] public Camera MainCamera;

        [HideInInspector] public bool Unable;

        public Action OnObjClickStart;
        private Vector3 _startPos;

        private Vector3 _touchObjPosOffset;

        /// <summary>
        /// 判断AR部件是否被选中
        /// </summary>
        private bool _isSelect;

        public int Layer { get; set; }

        public void Awake()
        {
            _startPos = transform.position;
        }

        private void Update()
        {
            if (!Unable || MainCamera == null)
            {
                return;
            }

            //在鼠标按下情况下
            if (Input.GetMouseButton(0))
            {
                //得到一个射线
                var ray = MainCamera.ScreenPointToRay(Input.mousePosition);

                //发射射线得到碰撞体
                RaycastHit hit;
                // 1 << Layer limits the hit test to that single layer, and the distance is
                // effectively unlimited.
                if (Physics.Raycast(ray.origin, ray.direction, out hit, int.MaxValue, 1 << Layer))
                {
                    //如果得到碰撞体为空，则直接结束当前这一帧
                    if (hit.collider == null)
                        return;
                    //得到一个选中模型是否为空
                    if (!_isSelect)
                    {
                        //赋值选中模型为已选中
                        _isSelect = true;
                        //得到当前点击物体的世界坐标转换为屏幕坐标
                        var objScreenPos = MainCamera.WorldToScreenPoint(hit.transform.position);
                        //得到鼠标位置和当前模型之间的偏差值
                        _touchObjPosOffset = objScreenPos - Input.mousePosition;

                        if (OnObjClickStart != null) OnObjClickStart();
                    }
                }

                //在模型被选中情况下
                if (_isSelect)
                {
                    // Input.mousePosition has z = 0, so z here comes only from the offset, which
                    // is the hit object's camera depth; ScreenToWorldPoint therefore keeps the
                    // object at that distance.
                    Vector3 screenPos = Input.mousePosition + _touchObjPosOffset;
                    if (screenPos.x < 0)
                    {
                        screenPos.x = 0;
                    }
                    if (screenPos.x > Screen.width)
                    {
                        screenPos.x = Screen.width;
                    }
                    if (screenPos.y < 0)
                    {
                        screenPos.y = 0;
                    }
                    if (screenPos.y > Screen.height)
                    {
                        screenPos.y = Screen.height;
                    }
                    // Copies the camera's rotation each frame, so the dragged object keeps the
                    // camera's orientation.
                    this.transform.eulerAngles = MainCamera.transform.eulerAngles;
                    transform.position = MainCamera.ScreenToWorldPoint(screenPos);
                }
            }

            //在鼠标抬起情况下
            if (Input.GetMouseButtonUp(0))
            {
                //重置鼠标和选中模型间的偏差值和模型选中状态
                _touchObjPosOffset = Vector2.zero;
                // Once _isSelect is set it stays true until release, so the object keeps following
                // the pointer even if later rays miss it.
                _isSelect = false;
            }
        }
    }
}

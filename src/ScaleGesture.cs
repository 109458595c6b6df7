/*
 * Scales this object uniformly with a two-finger pinch read directly from Input, but only while
 * Unable is true. The change in distance between the two touches since the last frame, divided by
 * 100, is added to the current x scale. The result is clamped between _minSize and _maxSize.
 */
using HedgehogTeam.EasyTouch;
using UnityEngine;

/// <summary>
/// 缩放控制器
/// </summary>
public class ScaleGesture : MonoBehaviour
{
    [SerializeField]
    private float _minSize = 0.5f;
    [SerializeField]
    private float _maxSize = 5;

    [HideInInspector]
    public bool Unable;

    /// <summary>
    /// 触碰点1记录
    /// </summary>
    private Touch _oldTouch1;
    /// <summary>
    /// 触碰点2记录
    /// </summary>
    private Touch _oldTouch2;

    /// <summary>
    /// 根据手势缩放物体
    /// </summary>
    void Update()
    {
        //少于两个触碰点的情况下返回
        if (Input.touchCount < 2 || !Unable)
        {
            return;
        }

        var newTouch1 = Input.GetTouch(0);
        var newTouch2 = Input.GetTouch(1);

        // When the second finger lands, the baseline is recorded and no scaling happens that
        // frame.
        if (newTouch2.phase == TouchPhase.Began)
        {
            _oldTouch2 = newTouch2;
            _oldTouch1 = newTouch1;
            return;
        }

        //计算器老的两点距离和新的两点间距离，变大要放大模型，变小要缩放模型
        var oldDistance = Vector2.Distance(_oldTouch1.position, _oldTouch2.position);
        var newDistance = Vector2.Distance(newTouch1.position, newTouch2.position);

        //两个距离之差，为正表示放大手势， 为负表示缩小手势
        var offset = (newDistance - oldDistance) / 100f;
        var currentSize = transform.localScale.x + offset;
        currentSize = Mathf.Clamp(currentSize, _minSize, _maxSize);
        transform.localScale = Vector3.one * currentSize;

        //记住最新的触摸点，下次使用
        _oldTouch1 = newTouch1;
        _oldTouch2 = newTouch2;
    }
}

using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// Flies this object from ptStart to ptTarget over an arc in a second, growing to maxScale times its size at
    /// the middle and back, optionally turned to lookAtVt3; SetEndMoveCallBack hears the landing.
    /// </summary>
    public class AniTwoPointParabola : MonoBehaviour
    {
        public Vector3 ptStart;
        public Vector3 ptTarget;
        public int maxScale = 1;
        public Vector3 lookAtVt3;
        public bool IsLookAt;
        public float Height = 5;
        public float Duration = 1;
        public Delegates.Notifier SetEndMoveCallBack;

        private float _time = -1;
        private Vector3 _scale;

        public void Reset()
        {
            _time = 0;
            _scale = transform.localScale;
            transform.position = ptStart;
        }

        private void Update()
        {
            if (_time < 0)
            {
                return;
            }

            _time = Mathf.Min(_time + Time.deltaTime / Duration, 1);
            var arc = 4 * _time * (1 - _time);
            transform.position = Vector3.Lerp(ptStart, ptTarget, _time) + Vector3.up * Height * arc;
            transform.localScale = _scale * (1 + (maxScale - 1) * arc);
            if (IsLookAt)
            {
                transform.localEulerAngles = lookAtVt3;
            }

            if (_time >= 1)
            {
                _time = -1;
                SetEndMoveCallBack?.Invoke();
            }
        }
    }
}

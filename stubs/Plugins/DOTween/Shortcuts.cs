// Stand-in for DOTween's shortcut extensions (DO* on transforms and graphics): each drives the value it names.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static readonly System.Random random = new System.Random();

        public static Tween DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            return DOTween.Start(target, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration, Lerp);
        }

        public static Tween DOAnchorPosX(this RectTransform target, float endValue, float duration)
        {
            return DOTween.Start(target, () => target.anchoredPosition.x,
                v => target.anchoredPosition = new Vector2(v, target.anchoredPosition.y), endValue, duration, Lerp);
        }

        public static Tween DOAnchorPosY(this RectTransform target, float endValue, float duration)
        {
            return DOTween.Start(target, () => target.anchoredPosition.y,
                v => target.anchoredPosition = new Vector2(target.anchoredPosition.x, v), endValue, duration, Lerp);
        }

        public static Tween DOAnchorPos3D(this RectTransform target, Vector3 endValue, float duration)
        {
            return DOTween.Start(target, () => target.anchoredPosition3D, v => target.anchoredPosition3D = v, endValue, duration, Lerp);
        }

        public static Tween DOSizeDelta(this RectTransform target, Vector2 endValue, float duration)
        {
            return DOTween.Start(target, () => target.sizeDelta, v => target.sizeDelta = v, endValue, duration, Lerp);
        }

        public static Tween DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Start(target, () => target.position, v => target.position = v, endValue, duration, Lerp);
        }

        public static Tween DOMoveX(this Transform target, float endValue, float duration)
        {
            return DOTween.Start(target, () => target.position.x,
                v => target.position = new Vector3(v, target.position.y, target.position.z), endValue, duration, Lerp);
        }

        public static Tween DOMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.Start(target, () => target.position.y,
                v => target.position = new Vector3(target.position.x, v, target.position.z), endValue, duration, Lerp);
        }

        public static Tween DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Start(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, Lerp);
        }

        public static Tween DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return DOTween.Start(target, () => target.localPosition.x,
                v => target.localPosition = new Vector3(v, target.localPosition.y, target.localPosition.z), endValue, duration, Lerp);
        }

        public static Tween DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.Start(target, () => target.localPosition.y,
                v => target.localPosition = new Vector3(target.localPosition.x, v, target.localPosition.z), endValue, duration, Lerp);
        }

        /// <summary>Turns each angle the short way round to the end angles.</summary>
        public static Tween DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Start(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration,
                (a, b, f) => new Vector3(LerpAngle(a.x, b.x, f), LerpAngle(a.y, b.y, f), LerpAngle(a.z, b.z, f)));
        }

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Start(target, () => target.localScale, v => target.localScale = v, endValue, duration, Lerp);
        }

        public static Tween DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        /// <summary>Jolts the scale by up to strength at random (fading out if asked), back to the start at the end.</summary>
        public static Tween DOShakeScale(this Transform target, float duration, float strength = 1, int vibrato = 10,
            float randomness = 90, bool fadeOut = true)
        {
            // In this stub, vibrato and randomness are ignored, and each axis gets a fresh random
            // offset on every update. In DOTween, vibrato sets how often the shake changes
            // direction, and randomness limits how far each new direction may turn.
            var tween = DOTween.Start(target, duration);
            tween.begin = () =>
            {
                var from = target.localScale;
                tween.apply = f =>
                {
                    var amount = f >= 1 ? 0 : strength * (fadeOut ? 1 - f : 1);
                    target.localScale = new Vector3(from.x + Jolt(amount), from.y + Jolt(amount), from.z + Jolt(amount));
                };
            };
            return tween;
        }

        public static Tween DOColor(this Graphic target, Color endValue, float duration)
        {
            return DOTween.Start(target, () => target.color, v => target.color = v, endValue, duration,
                (a, b, f) => new Color(Lerp(a.r, b.r, f), Lerp(a.g, b.g, f), Lerp(a.b, b.b, f), Lerp(a.a, b.a, f)));
        }

        public static Tween DOFade(this Graphic target, float endValue, float duration)
        {
            return DOTween.Start(target, () => target.color.a,
                v => { var c = target.color; target.color = new Color(c.r, c.g, c.b, v); }, endValue, duration, Lerp);
        }

        /// <summary>Stops the target's tweens where they are; with complete, they jump to their ends and complete.</summary>
        public static void DOKill(this Component target, bool complete = false)
        {
            DOTween.Kill(target, complete);
        }

        static float Lerp(float a, float b, float f) { return a + (b - a) * f; }
        static Vector2 Lerp(Vector2 a, Vector2 b, float f) { return new Vector2(Lerp(a.x, b.x, f), Lerp(a.y, b.y, f)); }
        static Vector3 Lerp(Vector3 a, Vector3 b, float f) { return new Vector3(Lerp(a.x, b.x, f), Lerp(a.y, b.y, f), Lerp(a.z, b.z, f)); }
        static float LerpAngle(float a, float b, float f) { return a + (((b - a) % 360 + 540) % 360 - 180) * f; }
        static float Jolt(float amount) { return amount * (float)(random.NextDouble() * 2 - 1); }
    }
}

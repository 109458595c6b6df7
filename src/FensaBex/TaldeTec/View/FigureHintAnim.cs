/*
 * Start places the hint panel at the anchor origin, and OpenFigureHint slides it up and back.
 */
using DG.Tweening;
using FensaBex.Common;
using UnityEngine;

namespace FensaBex.TaldeTec.View
{
    public class FigureHintAnim : BaseAnim
    {
        void Start()
        {
            rectTransform.anchoredPosition = Vector2.zero;
        }

        public void OpenFigureHint()
        {
            // Two Yoyo loops of 0.8 s each go to y 1920 and return, ending where the panel began
            // after 1.6 s.
            rectTransform.DOAnchorPosY(1920, 0.8f).SetEase(Ease.Linear).SetLoops(2, LoopType.Yoyo);
        }
    }
}

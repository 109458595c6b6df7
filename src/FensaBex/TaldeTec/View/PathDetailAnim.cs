/*
 * Slides an introduction panel in and out with DOTween whenever its toggle changes, and rotates an
 * arrow to match. Awake looks up Introduction, Arrow and IntroductionBtn through GameObjectRef and
 * subscribes to the toggle. Showing activates the panel and tweens it to y=-376 with OutBack over
 * IntroductionAnimDuration; hiding tweens it to y=140 and deactivates it on completion. OnDisable
 * snaps everything back to the hidden state. Because of ExecuteInEditMode, Awake and OnDisable
 * also run in the editor.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    [ExecuteInEditMode]
    public class PathDetailAnim : MonoBehaviour
    {
        private                 GameObject mArrow;

        [Header("Introduction")] private GameObject mIntroduction;
        private Toggle            mIntroductionBtn;
        private RectTransform     mIntroductionRect;
        private GameObject        mIntroductionToggle;
        private bool              mIsPlayingIntroductionAnim;

        [Range(0, 5)]
        public float IntroductionAnimDuration = 0.8f;

        private void Awake()
        {
            var _ref = GetComponent<GameObjectRef>();
            mIntroduction      = _ref["Introduction"];
            mArrow             = _ref["Arrow"];
            mIntroductionRect  = mIntroduction.GetComponent<RectTransform>();
            mIntroductionBtn   = _ref["IntroductionBtn"].GetComponent<Toggle>();
            mIntroductionBtn.onValueChanged.AddListener(Introduction_OnClick);
        }

        private void OnDisable()
        {
            // A zero duration makes the move immediate.
            mIntroductionRect.DOAnchorPosY(140, 0);
            mArrow.transform.eulerAngles = Vector3.forward * 0;
            mIntroductionRect.gameObject.SetActive(false);
            // If the toggle was on, unchecking it fires onValueChanged, so
            // Introduction_OnClick(false) runs HideIntroduction once more.
            mIntroductionBtn.isOn = false;
        }

        private void ShowIntroduction()
        {
            // A running tween is killed so the new one starts from wherever the panel is;
            // otherwise the panel jumps to its start height first.
            if (mIsPlayingIntroductionAnim)
                mIntroductionRect.DOKill();
            else
                mIntroductionRect.DOAnchorPosY(110, 0);

            mIsPlayingIntroductionAnim = true;
            mIntroduction.SetActive(true);
            mIntroductionRect.DOAnchorPosY(-376, IntroductionAnimDuration).SetEase(Ease.OutBack).OnComplete(() =>
            {
                // Only the show tween clears the flag here.
                mIsPlayingIntroductionAnim = false;
            });
            mArrow.transform.localEulerAngles = Vector3.zero;
            mArrow.transform.DOLocalRotate(new Vector3(0, 0, -179), 0.3f);
        }

        private void HideIntroduction()
        {
            if (mIsPlayingIntroductionAnim)
                mIntroductionRect.DOKill();
            else
                mIntroductionRect.DOAnchorPosY(-377, 0);

            // The hide tween's completion does not reset this flag, so after a hide the next show
            // takes the DOKill branch and starts from 140 instead of jumping to 110.
            mIsPlayingIntroductionAnim = true;
            mIntroductionRect.DOAnchorPosY(140, IntroductionAnimDuration).SetEase(Ease.OutBack).OnComplete(() =>
            {
                mIntroduction.SetActive(false);
            });
            // The arrow is first set to the shown angle and then rotated back to 0 over 0.3 s,
            // mirroring ShowIntroduction.
            mArrow.transform.localEulerAngles = new Vector3(0, 0, -179);
            mArrow.transform.DOLocalRotate(Vector3.zero, 0.3f);
        }

        private void Introduction_OnClick(bool isOn)
        {
            if (isOn)
                ShowIntroduction();
            else
                HideIntroduction();
        }
    }
}

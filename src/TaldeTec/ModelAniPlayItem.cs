/*
 * Holds one animation button's icon, its index and the animation it plays, and shows or hides its
 * selected highlight by scale.
 */
using System;
using FensaBex.Common;
using FensaBex.TaldeTec;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class ModelAniPlayItem : MonoBehaviour
    {
        [SerializeField]
        private Image _aniIcon;
        [SerializeField] private GameObject _chooseBg;

        public Image AniIcon
        {
            get { return _aniIcon; }
        }

        [HideInInspector]
        public int Index;
        [HideInInspector]
        public AniNameDefine AniDefine;
        public void SetChoose(bool isChoose)
        {
            // Scale zero hides the highlight and leaves the object active.
            _chooseBg.transform.localScale = isChoose ? Vector3.one : Vector3.zero;
        }
    }
}

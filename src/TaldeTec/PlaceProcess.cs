/*
 * Drives a progress Slider on the same GameObject. Awake caches the Slider and SetValue writes to
 * it directly, so SetValue relies on Awake having run.
 */
using FensaBex.Common;
using TaldeTec.SimpleClasses;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{

    public class PlaceProcess : PlaceProcessBase
    {
        private Slider mSlider;
        public override void Awake()
        {
            base.Awake();
            mSlider = GetComponent<Slider>();
        }
        public void SetValue(float value)
        {
            mSlider.value = value;
        }
    }
}

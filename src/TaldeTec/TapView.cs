using System;
using uFrame.MVVM.Views;

namespace TaldeTec
{
    /// <summary>
    /// The view of the audio tape found at an explore point; TapController fills in its audio.
    /// </summary>
    public class TapView : ViewBase
    {
        public override Type ViewModelType
        {
            get { return typeof(TapViewModel); }
        }

        public TapViewModel Tap
        {
            get { return (TapViewModel)ViewModelObject; }
        }
    }
}

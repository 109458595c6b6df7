/*
 * Customises the share view: it puts the bound icon on the ShareIcon image and, on each SharePop
 * change, fires Pop and then parses the value.
 */
using System;
using FensaBex.Common;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

namespace TaldeTec {
    public class ShareMainView : ShareMainViewBase {
        public override void IconChanged(UnityEngine.Texture2D arg1)
        {
            ShareIcon.GetComponent<UnityEngine.UI.Image>().ChangeImageSprite(arg1);
            return ;
        }
        protected override void InitializeViewModel (ViewModel model) {
            base.InitializeViewModel(model);
            DownLoadIcon.SetIcon();
        }
        public override void Bind () {
            base.Bind();
        }
        public override void SharePopChanged(string arg1)
        {
            base.SharePopChanged(arg1);
            // Pop goes out before parsing, so it fires even if the string is malformed.
            ExecutePop();
            ExecuteIntro(arg1);
	        return;
        }

        void ExecuteIntro(string arg1)
        {
	        // Expects at least two comma-separated integers, e.g. "1,3"; otherwise int.Parse or
	        // the array indexer throws.
	        var index0 = int.Parse(arg1.Split(',')[0]);
	        var index1 = int.Parse(arg1.Split(',')[1]);
            if (index0 == 1 && index1 !=1 && index1 != 2)
            {
            }
            if (index0 == 2 && index1 != 1)
            {

            }
            return;
        }
    }
}

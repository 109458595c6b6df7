/*
 * Shows or hides the new-message hint by activating or deactivating its own GameObject according
 * to the flag passed in.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Signals;
using UnityEngine;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class NewMessageHint : NewMessageHintBase
    {
        public override void Awake()
        {
            base.Awake();
        }

        public void ShowNewMessageHint(bool isAction)
        {
            gameObject.SetActive(isAction);
        }
    }
}

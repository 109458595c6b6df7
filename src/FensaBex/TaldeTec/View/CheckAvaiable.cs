/*
 * Steps through CheckObjs one at a time: the first object is restarted when the kernel loads, and
 * the next one on each successful network check.
 */
using FensaBex.Common;
using TaldeTec;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
namespace FensaBex.TaldeTec.View
{
    public class CheckAvaiable: uFrameComponent
    {
        public GameObject[] CheckObjs;
        public CheckAvaiable Instance { get; set; }

        private int checkIndex = 1;

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            Instance = this;
            checkIndex = 1;
            Check();
            this.OnEvent<CheckNetworkEvent>().Subscribe(p =>
            {
                if (p.IsOK)
                {
                    Check();
                }
            });
        }


        private void Check()
        {
            if (CheckObjs!= null && CheckObjs.Length>=checkIndex)
            {
                // Deactivating then reactivating restarts the object even if it was already
                // active; checkIndex is 1-based and keeps growing past the array, after which
                // checks do nothing.
                CheckObjs[checkIndex-1].SetActive(false);
                CheckObjs[checkIndex - 1].SetActive(true);
            }
            checkIndex++;

        }
    }
}

/*
 * Base component for map marker views: Start forwards to uFrameComponent, and Init is an empty
 * virtual hook for subclasses.
 */
using UnityEngine;
using uFrame.Kernel;

namespace FensaBex.TaldeTec.View
{
    public class ItemPointStateBase : uFrameComponent
    {
        protected override void Start()
        {
            base.Start();
        }

        // Update is called once per frame
        void Update()
        {

        }

        public virtual void Init()
        {
        }
    }
}

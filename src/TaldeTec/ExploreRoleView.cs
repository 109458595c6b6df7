using System;
using uFrame.MVVM.Views;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// The view of the role met at an AR explore point; _ExploreId names the point.
    /// </summary>
    public class ExploreRoleView : ViewBase
    {
        [HideInInspector]
        public string _ExploreId;

        public override Type ViewModelType
        {
            get { return typeof(ExploreRoleItemViewModel); }
        }
    }
}

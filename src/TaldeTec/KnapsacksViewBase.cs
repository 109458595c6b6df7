/*
 * Binds a view to three boolean properties of KnapsacksViewModel: HasPersonNoCheck,
 * HasSeedNotCheck and IsRefreshView. For each one, a toggle field decides whether Bind subscribes
 * at all, and a second field is passed to BindProperty as its third argument. The three Changed
 * handlers are empty, virtual hooks for subclasses to fill.
 */
namespace TaldeTec
{
    using System;
    using uFrame.MVVM.Attributes;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Views;
    using UnityEngine;
    using UnityEngine.Serialization;

    public class KnapsacksViewBase : ViewBase
    {
        [UFToggleGroup("HasPersonNoCheck"), HideInInspector]
        public bool _BindHasPersonNoCheck = true;

        /// <summary>
        /// FormerlySerializedAs lets Unity load a value saved under the spelling with lowercase
        /// "only" into this field.
        /// </summary>
        [SerializeField, HideInInspector, UFGroup("HasPersonNoCheck"), FormerlySerializedAs("_HasPersonNoCheckonlyWhenChanged")]
        protected bool _HasPersonNoCheckOnlyWhenChanged;

        [UFToggleGroup("HasSeedNotCheck"), HideInInspector]
        public bool _BindHasSeedNotCheck = true;

        /// <summary>
        /// This works the same way for the HasSeedNotCheck group.
        /// </summary>
        [SerializeField, HideInInspector, UFGroup("HasSeedNotCheck"), FormerlySerializedAs("_HasSeedNotCheckonlyWhenChanged")]
        protected bool _HasSeedNotCheckOnlyWhenChanged;

        [UFToggleGroup("IsRefreshView"), HideInInspector]
        public bool _BindIsRefreshView = true;

        /// <summary>
        /// This works the same way for the IsRefreshView group.
        /// </summary>
        [SerializeField, HideInInspector, UFGroup("IsRefreshView"), FormerlySerializedAs("_IsRefreshViewonlyWhenChanged")]
        protected bool _IsRefreshViewOnlyWhenChanged;

        public override Type ViewModelType
        {
            get { return typeof(KnapsacksViewModel); }
        }

        public KnapsacksViewModel Knapsacks
        {
            // The cast assumes the bound object is a KnapsacksViewModel, matching ViewModelType.
            get { return (KnapsacksViewModel)ViewModelObject; }
        }

        public override void Bind()
        {
            base.Bind();
            if (_BindHasPersonNoCheck)
            {
                // The only-when-changed field for the group is passed through unchanged.
                this.BindProperty(Knapsacks.HasPersonNoCheckProperty, HasPersonNoCheckChanged, _HasPersonNoCheckOnlyWhenChanged);
            }
            if (_BindHasSeedNotCheck)
            {
                this.BindProperty(Knapsacks.HasSeedNotCheckProperty, HasSeedNotCheckChanged, _HasSeedNotCheckOnlyWhenChanged);
            }
            if (_BindIsRefreshView)
            {
                this.BindProperty(Knapsacks.IsRefreshViewProperty, IsRefreshViewChanged, _IsRefreshViewOnlyWhenChanged);
            }
        }

        public virtual void HasPersonNoCheckChanged(bool arg1)
        {
        }

        public virtual void HasSeedNotCheckChanged(bool arg1)
        {
        }

        /// <summary>
        /// This stays empty unless a subclass overrides it, so a bound IsRefreshView change does
        /// nothing by default.
        /// </summary>
        public virtual void IsRefreshViewChanged(bool arg1)
        {
        }
    }
}

/*
 * Seeds a ScenicNoteViewModel with a page number, an IsAdd flag and the note text, and Bind
 * connects only Note to a Text component. CurPage and IsAdd are copied once and not bound here, so
 * this class does not show later changes to them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using uFrame.MVVM.Attributes;
using uFrame.MVVM;
using TaldeTec;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;
using uFrame.Serialization;
using uFrame.Kernel;
using uFrame.MVVM.Data;
using uFrame.Injection;
namespace TaldeTec {
    public class ScenicNoteViewBase : uFrame.MVVM.Views.ViewBase {


            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public int _CurPage;

            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public bool _IsAdd;

            [SerializeField]
            [UFGroup("View Model Properties")]
            [HideInInspector]
            public string _Note;
        
                
            /// <summary>
            /// Receives the Note text binding in Bind when _BindNote is set.
            /// </summary>
            [SerializeField]
            [UFGroup("Note")]
            [HideInInspector]
            [FormerlySerializedAs("_Noteinput")]
            protected Text _NoteInput;

        
        
                public override string DefaultIdentifier {
                    get {
                        return base.DefaultIdentifier;
                    }
                }
                
                public override Type ViewModelType {
            		get {
            			return typeof(ScenicNoteViewModel);
            		}
            	}
            	public ScenicNoteViewModel ScenicNote {
            		get {
            			return ((ScenicNoteViewModel)(this.ViewModelObject));
            		}
            	}

                /// <summary>
                /// Sets the three properties after the base initialization, replacing what the base
                /// left for them; the cast expects the type that ViewModelType reports.
                /// </summary>
                protected override void InitializeViewModel (ViewModel model){
            base.InitializeViewModel(model);
            var typedElement = ((ScenicNoteViewModel)(model));

                typedElement.CurPage = _CurPage;
                typedElement.IsAdd = _IsAdd;
                typedElement.Note = _Note;
        }
        
                [UFToggleGroup("Note")]
                [HideInInspector]
                public bool _BindNote = true;

        /// <summary>
        /// Reads ScenicNote for the binding, so the view model must be set before Bind runs;
        /// clearing _BindNote leaves the note text unbound.
        /// </summary>
        public override void Bind() {
            base.Bind();
        
            if(_BindNote) {
                this.BindTextToProperty(_NoteInput, ScenicNote.NoteProperty);
            } 

            
        }

    }
}

/*
 * Backing fields for FigureGuiViewModelBase: six P<> fields for the name, id, type, label, picture
 * and introduction, plus the GetFigure signal. All of them stay null until Bind assigns them.
 */
using TaldeTec;
using uFrame.Kernel;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using FensaBex.TaldeTec.View;

namespace TaldeTec
{
    #region FigureGuiViewModelBase View Model
        
    public  partial class FigureGuiViewModelBase : ViewModel
    {     
	   private P<string> _NameProperty;
       private P<int> _FigureIdProperty;
       private P<int> _FigureTypeProperty;
       private P<string> _FigureLabelProperty;
       private P<UnityEngine.Texture2D> _FigurePictureProperty;
       private P<string> _IntroduceProperty;
	
        private Signal<GetFigureCommand> _GetFigure;
    }
    #endregion
}

/*
 * System loader that keeps all of FigureLoaderBase's registrations and adds a new FigureService to
 * the container.
 */
using TaldeTec;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.Kernel.Serialization.Surrogates;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using System.ComponentModel;
using uFrame.Attributes;
using uFrame.IOC;

#region FigureLoader Loader

namespace TaldeTec
{
    public class FigureLoader : FigureLoaderBase
    {

        public override void Load()
        {
            // Runs first so the view-model managers and controllers are registered before the
            // service.
            base.Load();
            Container.RegisterService(new FigureService() );
        }
    }
}
#endregion

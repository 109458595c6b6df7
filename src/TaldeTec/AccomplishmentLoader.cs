/*
 * Runs the base loading of controllers and view-model managers, then registers the
 * AccomplishmentService that AccomplishmentsController receives by injection.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.IOC;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using UnityEngine;

    public  partial class AccomplishmentLoader : AccomplishmentLoaderBase
    {
        public override void Load()
        {
            base.Load();
            Container.RegisterService(new Assets.Code.Accomplishment.Services.AccomplishmentService());
        }
    }
}

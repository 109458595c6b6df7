/*
 * Extends the base loader. base.Load runs first, then one new instance each of the award, grade
 * record, user award and grade services is registered with Container.
 */
using UnityEngine;
using Assets.Code.Grade.Services;
using Assets.Code.Usr.Services;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using FensaBex.Common.Logger;

namespace TaldeTec
{
    public class GradeLoader : GradeLoaderBase
    {
        public override void Load()
        {
            base.Load();
            Container.RegisterService(new AwardServices());
            Container.RegisterService(new GradeRecordServices());
            Container.RegisterService(new UserAwardServices());
            Container.RegisterService(new GradeService());
        }
    }
}

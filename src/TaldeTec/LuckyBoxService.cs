/*
 * Fetches lucky box data from the REST API through the injected RestService and unwraps the Result
 * of each response; the static Instance is set in Setup.
 */
using System.Collections.Generic;
using DG.Tweening;
using uFrame.Attributes;
using uFrame.IOC;
using FensaBex.TaldeTec;
namespace TaldeTec
{
    public class LuckyBoxService : uFrame.Kernel.SystemService
    {
        [Inject]
        public RestService RestService { get; set; }

        public static LuckyBoxService Instance { get; private set; }

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }

        /// <summary>
        /// 获取所有幸运宝箱
        /// </summary>
        public async System.Threading.Tasks.Task<List<LuckyBoxDto>> GetLuckyBoxs()
        {
            // The list comes from the Result of the response wrapper and is returned as it is.
            var result = await RestService.Get<List<LuckyBoxDto>>("/services/app/LuckyBox/GetLuckyBoxs");
            return result.Result;
        }

        /// <summary>
        /// 获取幸运宝箱的最大金额
        /// </summary>
        public async System.Threading.Tasks.Task<float> GetLuckyBoxMaxmoneys()
        {
            var result = await RestService.Get<List<LuckyBoxMaxMoneyDto>>("/services/app/LuckyBox/GetLuckyBoxMaxMoney");
            // Only the first element of the returned list is read; if the list is empty, the
            // indexer throws.
            return result.Result[0].MaxMoney;
        }
    }
}

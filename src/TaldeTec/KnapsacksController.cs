/*
 * Fills the knapsack screen. GetKnapsacks loads every figure from the figure service, caches the
 * full list and its person and seed subsets per KnapsackTop tab, and writes obtained/total counts
 * and unchecked flags to the view model. It then builds the item list for the requested tab and
 * publishes red-point events. ChangeFigures turns a cached tab into FigureItem view models, sorted
 * so obtained figures come first, and skips the rebuild when that tab is already shown.
 * GetKnapsacks resets the shown tab to None first, so its own ChangeFigures call always rebuilds
 * from the fresh data.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using uFrame.Attributes;
using UnityEngine;
using uFrame.Kernel;
using uFrame.Serialization;
using uFrame.MVVM;
using uFrame.Kernel.Serialization;
using UnityEngine.SceneManagement;
using uFrame.MVVM.ViewModels;
using uFrame.ECS;
using Invert.uFrame.ECS;
using uFrame.IOC;
using Invert.uFrame.Editor;
using UniRx;
namespace TaldeTec
{
    public class KnapsacksController : KnapsacksControllerBase {
        /// <summary>
        /// Count format; for example, 3 obtained out of 10 gives "(3/10)".
        /// </summary>
        private const string NumStr = "({0}/{1})";
        /// <summary>
        /// Cache shared by GetKnapsacks and ChangeFigures. ChangeFigures reads it directly, so a
        /// tab must first have been loaded by GetKnapsacks.
        /// </summary>
        private readonly Dictionary<KnapsackTop, List<FigureDto>> _figuresMap = new Dictionary<KnapsackTop, List<FigureDto>>();
        /// <summary>
        /// The tab currently shown in the view model's item list.
        /// </summary>
        private KnapsackTop _knapsackTop;
        [uFrame.IOC.Inject]
        public FigureService FigureService {
            get;
            set;
        }
        [uFrame.IOC.Inject]
        public UserInfoService UserInfoService {
            get;
            set;
        }
        public override async void GetKnapsacks(KnapsacksViewModel viewModel, int type) {
            this._knapsackTop = KnapsackTop.None;
            base.GetKnapsacks(viewModel, type);
            var figs = await this.FigureService.GetFigures();
            // A null result leaves the previous cache, counts and items untouched and publishes
            // nothing.
            if ((figs != null)) {
                if (!this._figuresMap.ContainsKey(KnapsackTop.All)) {
                    this._figuresMap.Add(KnapsackTop.All, null);
                }
                if (!this._figuresMap.ContainsKey(KnapsackTop.Person)) {
                    this._figuresMap.Add(KnapsackTop.Person, null);
                }
                if (!this._figuresMap.ContainsKey(KnapsackTop.Seed)) {
                    this._figuresMap.Add(KnapsackTop.Seed, null);
                }
                this._figuresMap[KnapsackTop.All] = figs;
                this._figuresMap[KnapsackTop.Person] = figs.Where(p => p.FigureType == FigureType.Person).ToList();
                this._figuresMap[KnapsackTop.Seed] = figs.Where(p => p.FigureType == FigureType.Seed).ToList();
                var allFinsh = this._figuresMap[KnapsackTop.All].Where(p => p.IsObtain);
                viewModel.AllSum = string.Format(NumStr, allFinsh.Count(), this._figuresMap[KnapsackTop.All].Count());
                var personFinsh = this._figuresMap[KnapsackTop.Person].Where(p => p.IsObtain);
                viewModel.PersonSum = string.Format(NumStr, personFinsh.Count(), this._figuresMap[KnapsackTop.Person].Count());
                var seedFinsh = this._figuresMap[KnapsackTop.Seed].Where(p => p.IsObtain);
                viewModel.SeedNum = string.Format(NumStr, seedFinsh.Count(), this._figuresMap[KnapsackTop.Seed].Count());
                // True when at least one obtained person figure is not yet checked; the seed flag
                // below works the same way.
                viewModel.HasPersonNoCheck = (personFinsh.Where(a => !a.IsCheck).Count() != 0);
                viewModel.HasSeedNotCheck = (seedFinsh.Where(a => !a.IsCheck).Count() != 0);
                this.ChangeFigures(viewModel, type);
                // The footer red point is active while any obtained figure, of any type, is
                // unchecked.
                this.Publish(new SetFooterBackRedPointEvent(){
                        IsActive = allFinsh.Where(a => !a.IsCheck).Count() != 0});
                var userGrade = await this.UserInfoService.GetUserGrade();
                // The shop red point shows for any user grade above zero; for example, grade 1
                // shows it and grade 0 hides it.
                this.Publish(new ShopRedPointEvent(){
                        ShowRedPoint = userGrade > 0});
            }
        }
        public override void ChangeFigures(KnapsacksViewModel viewModel, int type) {
            base.ChangeFigures(viewModel, type);
            var curTop = ((KnapsackTop)(type));
            if ((this._knapsackTop == curTop)) {
                return;
            }
            var targetFigs = this._figuresMap[curTop];
            // Sorts the cached list in place, so the order persists in the cache.
            targetFigs.Sort(this.ExcuteSort);
            viewModel.FigureItems.Clear();
            for (int i = 0; (i < targetFigs.Count()); i++) {
                var fig = targetFigs[i];
                var item = this.CreateViewModel<FigureItemViewModel>(null);
                item.FigureId = fig.Id;
                item.Name = fig.Name;
                item.Label = fig.FigureLabel;
                item.FigureType = ((int)(fig.FigureType));
                item.ExploreId = fig.ExploreId;
                item.ExploreName = fig.ExploreName;
                item.Icon = fig.BackPicture;
                item.Explain = fig.Explain;
                item.IsObtain = fig.IsObtain;
                item.IsCheck = fig.IsCheck;
                viewModel.FigureItems.Add(item);
            }
            this._knapsackTop = curTop;
            viewModel.IsRefreshView = true;
        }
        /// <summary>
        /// Obtained figures go before unobtained ones, and among obtained figures, unchecked
        /// (false) ones sort before checked. The result runs obtained-unchecked, then
        /// obtained-checked, then unobtained.
        /// </summary>
        private int ExcuteSort(FigureDto d1, FigureDto d2) {
            if ((d1.IsObtain && d2.IsObtain)) {
                return d1.IsCheck.CompareTo(d2.IsCheck);
            }
            return d2.IsObtain.CompareTo(d1.IsObtain);
        }
    }
}

/*
 * Wraps the figure REST endpoints in async methods and holds the shown-figure state that views
 * read. GetFigureList and ShowNextFigure move CurrentFigure and then call GetFigureRelation, which
 * refreshes CurrentFigureRelations, so the two fields change together. GetFigure caches
 * single-figure details in _figureMap under the requested id and only goes to the server on a miss
 * or when isNew is set. Setup must run first: it assigns the static Instance and routes
 * OpenFigureEvent to opening the figure GUI.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.Controllers;
using FensaBex.TaldeTec.Core;
using FensaBex.TaldeTec.View;
using System.Collections.Generic;
using System.Threading.Tasks;
using uFrame.Kernel;
using UniRx;
using UnityEngine;

namespace TaldeTec
{
    //图鉴业务服务
    public class FigureService : SystemService
    {
        //图鉴的 详情 数据存入一个本地字典       
        private readonly Dictionary<int, FigureDto> _figureMap = new Dictionary<int, FigureDto>();

        //当前图鉴
        public FigureDto CurrentFigure;

        //待解锁图鉴
        public FigureDto NextFigure;

        //当前图鉴关联
        public List<FigureRelationDto> CurrentFigureRelations;

        [uFrame.IOC.Inject] public RestService RestService { get; set; }
        [uFrame.IOC.Inject] public RouteService RouteService { get; set; }


        /// <summary>
        /// Assigned in Setup, so it stays null until Setup has run.
        /// </summary>
        public static FigureService Instance;

        public override void Setup()
        {
            base.Setup();
            Instance = this;
            // Each OpenFigureEvent opens ShowFigureGui with the event's figure id and explore id.
            this.OnEvent<OpenFigureEvent>().Subscribe(OpenFigure);
        }

        /// <summary>
        /// This is async void so it can serve as the Subscribe callback, which means the publisher
        /// gets no task to await.
        /// </summary>
        private async void OpenFigure(OpenFigureEvent evt)
        {
            await GuiManager.Instance.OpenAsync<ShowFigureGui>(evt.FigureId, evt.ExploreId);
        }


        /// <summary>
        /// 获取展区图鉴信息并发布提示
        /// </summary>
        public async Task<bool> GetFigureList(int id)
        {
            // Uses the same endpoint as GetFigureByExplore and returns the figures of the given
            // explore id.
            var listRestPool = await RestService.GetById<List<FigureDto>>("/services/app/Figure/GetFiguresByExplore", id);
            if (listRestPool.Success)
            {
                // SetShowFigure only changes CurrentFigure when exactly one figure comes back,
                // so the hint below is only published in that case.
                await SetShowFigure(listRestPool.Result);
                if (listRestPool.Result.Count == 1)
                    this.Publish(new ShowFigureHintEvent
                    {
                        _name = CurrentFigure.Name,
                        _figureType = CurrentFigure.FigureType
                    });
            }

            // Reports only whether the request succeeded, whatever the number of figures returned.
            return listRestPool.Success;
        }

        private async Task<bool> SetShowFigure(List<FigureDto> figureDtos)
        {
            // With zero or several figures, the current state is left unchanged and the method
            // still returns true.
            if (figureDtos.Count == 1) //只有一个图鉴 展示
            {
                CurrentFigure = figureDtos[0];
                // Relations load before NextFigure is cleared, so CurrentFigureRelations matches
                // the new CurrentFigure once this completes.
                await GetFigureRelation(CurrentFigure.Id);
                NextFigure = null;
                return true;
            }

            return true;
        }


        public async Task<bool> ShowNextFigure()
        {
            if (NextFigure == null)
            {
                Debug.Log("没有下一个图鉴");
                return false;
            }


            // CurrentFigure switches before its relations load, so until the await finishes
            // CurrentFigureRelations still belongs to the previous figure. NextFigure is not
            // cleared, so a repeat call reloads the same figure.
            CurrentFigure = NextFigure;

            await GetFigureRelation(NextFigure.Id);

            return true;
        }


        //取图鉴,字典有就不走后台
        public async Task<FigureDto> GetFigure(int id, bool isNew = false)
        {
            // For example, the first call for id 5 fetches and stores the figure. A later call for
            // 5 returns the stored entry with no request, unless isNew is true.
            if (isNew || !_figureMap.ContainsKey(id))
            {
                var r = await RestService.GetById<FigureDto>("/services/app/Figure/GetFigureById", id);
                if (r.Success && r.Result != null)
                {
                	if (!_figureMap.ContainsKey(r.Result.Id))
                	{
                		// The entry is keyed by the requested id, not by the returned figure's Id.
                		_figureMap.Add(id,r.Result);
                	}
                	else
                	{
                		_figureMap[id] = r.Result;	
                	}
                }
            }
            // If the request fails and nothing was cached, this returns null. If isNew is set and
            // the refetch fails, the older cached entry is returned.
            if (_figureMap.ContainsKey(id))
            {
            	return _figureMap[id];
            }
            else
            {
            	return null;	
            }
           
        }


        //获取图鉴列表
        public async Task<List<FigureDto>> GetFigureByExplore(int id)
        {
            return (await RestService.GetById<List<FigureDto>>("/services/app/Figure/GetFiguresByExplore", id)).Result;
        }


        //关联
        public async Task<List<FigureRelationDto>> GetFigureRelation(int id)
        {
            var figureRelation = await RestService.GetById<List<FigureRelationDto>>("/services/app/Figure/GetFigureRelationById", id);
            // On failure the field is reset to null and null is returned, so callers never read
            // relations left over from an earlier figure.
            if (!figureRelation.Success) return CurrentFigureRelations = null;
            CurrentFigureRelations = figureRelation.Result;

            return CurrentFigureRelations;
        }

        /// <summary>
        /// 获取图鉴是否已解锁 传入图鉴id
        /// </summary>
        public async Task<bool> GetIsAcquire(int id)
        {
        	Debug.Log("图鉴"+id);
            return (await RestService.GetById<bool>("/services/app/Figure/GetIsAcquire", id)).Result;
        }

        /// <summary>
        /// 取图鉴列表，用于查询帮助精灵 页面
        /// </summary>
        public async Task<List<FigureDto>> GetFigures()
        {
            return (await RestService.Get<List<FigureDto>>("/services/app/Figure/GetAllFigures")).Result;
        }

        /// <summary>
        /// 取指定路线中图鉴列表，用于查询帮助精灵 页面
        /// </summary>
        public async Task<IEnumerable<FigureDto>> GetRouteFigures()
        {
            // Makes two requests in sequence: it first looks up the main page route id, then uses
            // it to query that route's figures.
            var mainId = await RouteService.GetMainpageRouteId();
            return (await RestService.GetById<List<FigureDto>>("/services/app/Figure/GetRouteFigures", mainId)).Result;
        }

        //传入展区信息来查询
        public async Task<List<FigureDto>> GetFigureByExploreId(int exploreId)
        {
            return (await RestService.GetById<List<FigureDto>>("/services/app/Figure/GetFiguresByExplore", exploreId)).Result;
        }


        //根据地标获得图鉴id
        public async Task<List<int>> GetFigureIdsByPlaceId(int placeId)
        {
            // placeId is sent in the query string rather than through GetById.
            return (await RestService.Get<List<int>>($"/services/app/Figure/GetFigureIdsByPlaceId?placeId={placeId}")).Result;
        }


        //设置图鉴查看标记 即今日已出现
        public async Task<bool> SetFigureCheck(int figureId)
        {
            // Only the success flag is used, and the response body is ignored.
            return (await RestService.Post<Task>($"/services/app/Figure/SetFigureCheck?figureId={figureId}")).Success;
        }
    }


    public class FigureServices : SystemService
    {
    }
}

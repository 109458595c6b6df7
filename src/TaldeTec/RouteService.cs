/*
 * Wraps the backend's route and explore endpoints. Each public async method builds its query,
 * either as a string-keyed dictionary or by appending it to the path, then awaits RestService and
 * unwraps the response. Setup stores the instance in the static Instance and resets
 * SettingService.MainRouteId to the default of 1. GetMainpageRouteId and SetMainRoute later
 * overwrite that shared setting, and SetRouteExploreComplete reads it before posting. SetMainRoute
 * and SetRouteExploreComplete also publish refresh events. Failure handling varies: some methods
 * return null, 0 or false on an unsuccessful response, while others return Result without checking
 * Success.
 */
using UnityEngine;
using uFrame.Kernel;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UniRx;
using uFrame.IOC;


namespace TaldeTec
{
	public class RouteService : SystemService
	{

		[Inject]
		public UserService UserService;

		/// <summary>
		/// Holds MainRouteId, the id this service both reads and overwrites. Setup writes to it, so
		/// it has to be set before Setup runs.
		/// </summary>
		[Inject]
		public SettingService SettingService;
		/// <summary>
		/// All requests in this class go through this service.
		/// </summary>
		[Inject]
		public RestService RestService { get; set; }

		/// <summary>
		/// Refers to the last instance whose Setup ran; it is null before any Setup call.
		/// </summary>
		public static   RouteService Instance;

		/// <summary>
		/// Fallback main route id. Setup writes it, and GetMainpageRouteId uses it when the stored
		/// id is 0.
		/// </summary>
		const int DefualtRouteId = 1;

		public List<RouteDto> RouteList;

		/// <summary>
		/// base.Setup runs first. After that, every Setup forces MainRouteId back to 1, discarding
		/// whatever SettingService held before.
		/// </summary>
		public override void Setup()
		{
			base.Setup();
			Instance = this;
			SetRouteDetfault();
		}

		/// <summary>
		/// Returns null when the response is not successful, so callers must treat null separately
		/// from an empty list.
		/// </summary>
		public async Task<List<RouteDto>> GetRoute()
		{
			var res = await RestService.Get<List<RouteDto>>("/services/app/Route/GetAllRoutes");
			if (res.Success)
			{
				return res.Result;
			}
			else
			{
				return null;
			}
		}

		public async Task<RouteDto> GetRouteById(int routeId)
		{
			Dictionary<string, string> dic = new Dictionary<string, string>();
			dic.Add("routeId", (routeId).ToString());
			// The route id travels as a dictionary entry under the key routeId. A failed response
			// yields null.
			var res = await RestService.Get<RouteDto>("/services/app/Route/GetRouteById", dic);
			if (res.Success)
			{
				return res.Result;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// The route as its detail page shows it, with its recommended places; null when the request fails.
		/// </summary>
		public async Task<RouteSimpleDetailsDto> GetRouteSimpleDetails(int routeId)
		{
			// Here the id is concatenated into the path as decimal text; for example, 7 gives a
			// path ending in routeId=7.
			var res = await RestService.Get<RouteSimpleDetailsDto>("/services/app/Route/GetRouteSimpleDetails?routeId=" + routeId);
			return res.Success ? res.Result : null;
		}

		/// <summary>
		/// Asks the server for the main route id and falls back to the stored one when the call
		/// fails or returns -1. Example: the server answers -1 while MainRouteId is 0, so
		/// MainRouteId becomes 1 and 1 is returned. If the server answers 5, MainRouteId is set to
		/// 5 and 5 is returned.
		/// </summary>
		public async Task<int> GetMainpageRouteId()
		{
			var res = await RestService.Get<int>("/services/app/Route/GetMainpageRouteIdAsync");
			if (!res.Success ||res.Result == -1)
			{
				// A stored 0 counts as unset and is replaced by the default before it is returned.
				if (SettingService.MainRouteId == 0)
				{
				   SettingService.MainRouteId = DefualtRouteId;
				}
				
				return SettingService.MainRouteId;
			}
			else
			{
				// A usable server id overwrites the stored setting, so later fallbacks return the
				// last id the server confirmed.
				SettingService.MainRouteId =  res.Result;
				return res.Result;
			}
		}
		
		private void SetRouteDetfault()
		{
			SettingService.MainRouteId = DefualtRouteId;
		}

		public async Task<bool> SetMainRoute(int routeId)
		{
			// The post's Success value is not read. Once it completes, the local setting is
			// updated, the route-progress event carrying routeId is published, then the
			// hot-collect refresh, and the method returns true.
			var res = await RestService.Post<Task>("/services/app/Route/SetMainpageRouteIdAsync?routeId=" + routeId);
			SettingService.MainRouteId = routeId;
			Publish(new MainPageRouteProcessRefresEvent(){RouteId = routeId});
			Publish(new HotCollectListRefreshEvent());
			return true;
		}

		public async Task<List<ExploreDto>> GetAllExplore()
		{
			// Null on an unsuccessful response; otherwise the server's list is returned as is.
			var res = await RestService.Get<List<ExploreDto>>("/services/app/Route/GetExplores");
			if (!res.Success)
			{
				return null;
			}
			return res.Result;
		}

		public async Task<ExploreDto> GetExploreById(int exploreId)
		{
			var dic =  new Dictionary<string, string>();
			// Concatenating with an empty string turns the id into its decimal text for the query
			// dictionary.
			dic.Add("exploreId", exploreId+"");
			var res = await RestService.Get<ExploreDto>("/services/app/Route/GetExploreById",dic);
			if (!res.Success)
			{
				return null;
			}
			return res.Result;
		}
		
		public async Task<List<ExploreDto>> GetRouteExploreByIdAsync(int routeId)
		{
			var dic =  new Dictionary<string, string>();
			dic.Add("routeId",  routeId+"");
			// Lists the explores tied to one route; returns null when the request fails.
			var res = await RestService.Get<List<ExploreDto>>("/services/app/Route/GetRouteExploreByIdAsync",dic);
			if (!res.Success)
			{
				return null;
			}
			return res.Result;
		}

		public async Task<RouteExploreDto> GetRouteExplore(int routeId, int exploreId)
		{
			var dic =  new Dictionary<string, string>();
			dic.Add("routeId", routeId+"");
			dic.Add("exploreId",exploreId+"");
			// Both ids go in as separate query entries, and a failure yields null.
			var res = await RestService.Get<RouteExploreDto>("/services/app/Route/GetRouteExplore",dic);
			if (!res.Success)
			{
				return null;
			}
			return res.Result;
		}
		 
		public async Task<bool> SetRouteExploreComplete(int exploreId)
		{
			// Awaited before the post so the comparison below uses the current main route. This
			// call can itself rewrite SettingService.MainRouteId.
			int curMainRoutId = await GetMainpageRouteId();
			 
			// The integer in Result is what gets compared with the main route and published as
			// RouteId in the events below.
			var res = await RestService.Post<int>("/services/app/Route/SetRouteExploreComplete?exploreId="+exploreId);
			if (res.Success)
			{
				// Example: with main route 3 and result 5, RefreshRouteListEvent is published
				// first. With result 3 it is skipped, and the three events below follow in both
				// cases.
				if (curMainRoutId != res.Result)
				{
					//如果当前启用的主路线 和 更改探索状态的路线不一致， 需要刷新可选择的主路线列表
					Publish(new RefreshRouteListEvent());
				}

				Publish(new MainPageRouteProcessRefresEvent(){RouteId = res.Result});
				Publish(new RefreshRouteExploreListEvent());
				Publish(new HotCollectListRefreshEvent());
			}
			 
			// False when the post fails; in that case no event is published.
			return res.Success;
		}
		public async Task<bool> GetRouteExploreComplete(int routeId, int exploreId)
		{
			var dic =  new Dictionary<string, string>();
			dic.Add("routeId", routeId+"");
			dic.Add("exploreId",exploreId+"");
			var res = await RestService.Get<bool>("/services/app/Route/GetRouteExploreComplete",dic);
			// True only when the request succeeds and the server answers true, so a failed call
			// reads as not complete.
			return res.Success && res.Result;
		}

		public async Task<List<RouteExploreTogetherDto>> GetRouteExploreTogether()
		{
			// Null on failure; otherwise the server's list.
			var res = await RestService.Get<List<RouteExploreTogetherDto>>("/services/app/Route/GetRouteExploreTogether");
			if (res.Success)
			{
				return res.Result;
			}
			else
			{
				return null;
			}
		}
		
		public async Task<List<ExploreStateDto>> GetRouteExploreStates(int routeId)
		{
			var dic = new Dictionary<string, string>();
			dic.Add("routeId",routeId+"");
			
			// Unlike the methods above, this and the following calls return Result without
			// checking Success, so a failed request yields whatever Result holds instead of an
			// explicit null.
			return (await RestService.Get<List<ExploreStateDto>>("/services/app/Route/GetExploresState",dic)).Result;
		}
		public async Task<RouteExploreStatesDto> GetRouteExploresState(int routeId)
		{
			var dic = new Dictionary<string, string>();
			dic.Add("routeId",routeId+"");
			// Uses a different endpoint from GetRouteExploreStates despite the similar name, and
			// returns a single RouteExploreStatesDto rather than a list.
			return (await RestService.Get<RouteExploreStatesDto>("/services/app/Route/GetRouteExploresState",dic)).Result;
		}

		public async Task<List<List<ExploreStateDto>>> GetAllRouteExploreStates()
		{
			// A nested list of ExploreStateDto, taken from Result with no Success check.
			return (await RestService.Get<List<List<ExploreStateDto> >>("/services/app/Route/GetAllRouteExploreState")).Result;
		}
		public async Task<List<RouteExploreDto>> GetAllRouteExplore()
		{
			return (await RestService.Get<List<RouteExploreDto>>("/services/app/Route/GetAllRouteExplore")).Result;
		}

		/// <summary>
		/// Scans the list from GetAllExplore once and keeps the explore with the smallest
		/// DistanceLocation value. Because minPos starts at 10000, an explore is chosen only if its
		/// distance is below that. With distances 12000, 40 and 40, the first 40 wins, since a tie
		/// does not replace the current pick. Returns null when loading fails, the list is empty,
		/// or no distance is under 10000.
		/// </summary>
		public async Task<ExploreDto> GetMinExplore()
		{
			ExploreDto exploreDtoTmp = null;
			float  minPos = 10000;
			var res = await GetAllExplore();
			if (res == null)
				return null;
			for (var i = 0; i < res.Count; i++)
			{
				var distance = MapService.Instance.DistanceLocation(1, res[i].PosInUnityMapUI);
				if (minPos > distance)
				{
					exploreDtoTmp = res[i];
					minPos = distance;
				}
			}
			return exploreDtoTmp;
		}
		
		
		public async Task<int> GetRouteIdByExploreId(int exploreId)

		{
			var dic = new Dictionary<string, string>();
			dic.Add("exploreId",exploreId+"");
			// Returns Result directly, with no Success check.
			return (await RestService.Get<int>("/services/app/Route/GetRouteIdByExploreId",dic)).Result;
		}
		
		public async Task<int> GetRoutesExploreNum( int routeId)
		{
			var dic = new Dictionary<string, string>();
			dic.Add("routeId",routeId+"");

			// The count comes straight from Result, with no Success check.
			return (await RestService.Get<int>("/services/app/Route/GetRouteExploreNum", dic)).Result;
		}
		public async Task<List<int>> GetRoutesBrowse()
		{
			// Returns the integer list in Result, without checking Success.
			return (await RestService.Get<List<int>>("/services/app/Route/GetRoutesBrowse")).Result;
		}

		/// <summary>
		/// 地图收藏
		/// </summary>
		public async Task<bool> SetRouteLove(int routeId)
		{
			var dic = new Dictionary<string, string>();
		 
			dic.Add("routeId", routeId.ToString());
			// Returns the request's Success flag rather than the server's boolean answer, so true
			// means only that the call went through.
			return (await RestService.Get<bool>("/services/app/Route/SetRouteLove", dic)).Success;
		}
		//查看地图是否收藏状态
		public async Task<bool> GetIsRouteLove(int routeId)
		{
			var res = await RestService.Get<bool>("/services/app/Route/GetIsRouteLove?routeId="+routeId);
			// True only if the request succeeds and the server answers true.
			return res.Success && res.Result;
		}
		//查看地图收藏数量
		public async Task<int> GetRouteLoveNums(int routeId)
		{
			var res = await RestService.Get<int>("/services/app/Route/GetRouteLoveNum?routeId=" + routeId);
			// A failed request returns 0, which callers cannot tell apart from a real count of
			// zero.
			if (!res.Success)
				return 0;
			else
				return res.Result;
		}
		//设置地图评论
		public async Task<int> SetRouteComment(int routeId)
		{
			var res = await RestService.Get<int>("/services/app/Route/GetRouteLoveNum?routeId=" + routeId);
			if (!res.Success)
				return 0;
			else
				return res.Result;
		}

	}
}

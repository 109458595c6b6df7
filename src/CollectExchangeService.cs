/*
 * Wraps the collect-exchange and user-award REST endpoints: each method awaits the injected
 * RestService and returns either the reply's Result or its Success flag. GetAllCollectExchange and
 * GetHotCollectExchange also fill two in-memory caches, items by id and hot item lists by route
 * id. The cache getters return data only after one of those fetches has completed. Entries are
 * added once and never replaced, so a later fetch does not refresh an item or route that is
 * already cached.
 */
using UniRx;
using System.Collections.Generic;
using TaldeTec;
using System;
using FensaBex.Common;
using FensaBex.Common.Delegates;
using Newtonsoft.Json;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.Serialization;
using System.Threading.Tasks;

/// <summary>
/// 收藏兑换业务
/// </summary>
public class CollectExchangeService : SystemService
{
	#region public define
	
	/// <summary>
	/// Hands out the live cache itself, so callers can change it. GetHotCollectExchange adds to it
	/// through this property.
	/// </summary>
	public Dictionary<int,CollectExchangeDto> AllCollectExchangeDic => _allCollectExchangeDic;
	public List<CollectExchangeDto> GetHotCollectsByRouteId(int routeId)
	{
		// Null when the route was never fetched, or when its fetch returned an empty or null list.
		if (!_hotRouteCollectsDic.ContainsKey(routeId)) return null;
		return _hotRouteCollectsDic[routeId];
	}
	
	public CollectExchangeDto GetCollectById(int id)
	{
		// Null for any id not yet loaded by GetAllCollectExchange or GetHotCollectExchange.
		if (!_allCollectExchangeDic.ContainsKey(id)) return null;
		return _allCollectExchangeDic[id];
	}
	#endregion
	#region private define
	/// <summary>
	/// Holds only non-empty hot lists, keeping the same list object the reply returned.
	/// </summary>
	private readonly Dictionary<int,List<CollectExchangeDto>> _hotRouteCollectsDic = new Dictionary<int, List<CollectExchangeDto>>();
	private readonly Dictionary<int,CollectExchangeDto> _allCollectExchangeDic = new Dictionary<int, CollectExchangeDto>();

	#endregion
	
	
	/// <summary>
	/// Filled by injection; every request in this class goes through it, so it must be set before
	/// the first call.
	/// </summary>
	[Inject]
	public RestService RestService { get; set; }

	#region 收藏兑换

	/// <summary>
	/// 拉取所有兑换商品
	/// </summary>
	public async Task<List<CollectExchangeDto>> GetAllCollectExchange()
	{
		var result = await RestService.Get<List<CollectExchangeDto>>("/services/app/CollectExchange/GetAll");
		if (result.Success)
		{
			for (int i = 0; i < result.Result.Count; i++)
			{
				var data = result.Result[i];
				// For a duplicate id, the first entry seen in this or an earlier call is kept.
				if (!_allCollectExchangeDic.ContainsKey(data.Id))
				{
					_allCollectExchangeDic.Add(data.Id, data);
				}
			}
		}
		// The list is returned whether or not the request succeeded; only the caching depends on
		// Success.
		return result.Result;
	}
    /// <summary>
    /// 拉取所有兑换商品的状态
    /// </summary>
	public async Task<List<CollectExchangeStateDto>> GetAllCollectExchangeState()
	{
		var result = await RestService.Get<List<CollectExchangeStateDto>>("/services/app/CollectExchange/GetAllStates");
		return result.Result;
	}
	
	public async Task<List<CollectExchangeDto>> GetCollectExchange(int routeId)
	{
		// routeId is passed through the parameter-dictionary overload rather than written into the
		// path.
		var dic = new Dictionary<string, string> {{"routeId", routeId.ToString()}};

		var result = await RestService.Get<List<CollectExchangeDto>>("/services/app/CollectExchange/GetCollectExchange", dic);
		
		return result.Result;
	}
	
	public async Task<List<CollectExchangeStateDto>> GetCollectExchangeState()
	{
		var result = await RestService.Get<List<CollectExchangeStateDto>>("/services/app/CollectExchange/GetCollectExchangeState");
		return result.Result;
	}


	public async Task<bool> ExchangeItem(int collectExchangeId)
	{
		// The id goes in the query string of a POST with no body. The server's boolean Result is
		// returned, not Success.
		var result = await RestService.Post<bool>($"/services/app/CollectExchange/SetCollectExchange?CollectExchangeId={collectExchangeId}");
		return result.Result;
	}
	

	
	public async Task<List<CollectExchangeDto>> GetHotCollectExchange(int routeId)
	{
		var result = await RestService.Get<List<CollectExchangeDto>>($"/services/app/CollectExchange/GetHotCollectExchange?routeId={routeId}");
		if (result.Success)
		{
			// A route is cached the first time it returns a non-empty list. Later calls for that
			// route leave the stored list unchanged, even if the server's list differs.
			if (!_hotRouteCollectsDic.ContainsKey(routeId) && result.Result!=null && result.Result.Count > 0)
			{
				_hotRouteCollectsDic.Add(routeId, result.Result);
			}

			// The null test in the loop condition skips the walk when the reply has no list.
			for (int i = 0; result.Result != null && i < result.Result.Count; i++)
			{
				var data = result.Result[i];
				if (!AllCollectExchangeDic.ContainsKey(data.Id))
				{
					AllCollectExchangeDic.Add(data.Id, data);
				}
			}
		}

		return result.Result;
	}
	
	public async Task<List<CollectExchangeStateDto>> GetHotCollectExchangeStates(int routeId)
	{
		var dic = new Dictionary<string, string> {{"routeId", routeId.ToString()}};
		// Sends routeId as a parameter and returns the states without caching them.
		var result = await RestService.Get<List<CollectExchangeStateDto>>("/services/app/CollectExchange/GetHotCollectExchanges", dic);
		return result.Result;
	}

	public async Task<ItemDto> GetItem(int itemId)
	{
		var result = await RestService.Get<ItemDto>($"/services/app/CollectExchange/GetExchangeItem?itemId={itemId}");
		return result.Result;
	}

	public async Task<List<ItemDto>> GetShopItems(int startIndex, int count)
	{
		// startIndex and count select a page of shop items; both are sent as strings.
		var dic = new Dictionary<string, string> {{"startIndex", startIndex.ToString()},{"count", count.ToString()}};
		var result = await RestService.Get<List<ItemDto>>("/services/app/CollectExchange/GetShopItem",dic);
		return result.Result;
	}

    #endregion


    #region 奖励获得记录
    /// <summary>
    /// 拉取所有的兑换物记录
    /// </summary>
	public async Task<List<ExchangeAwardDto>> GetUserAwards()
	{
		var result = await RestService.Get<List<ExchangeAwardDto>>("/services/app/UserExchangeItem/GetUserAllAward");
		return result.Result;
	}

	public async Task<List<ExchangeAwardDto>> GetOverDueAwards()
	{
		var result = await RestService.Get<List<ExchangeAwardDto>>("/services/app/UserExchangeItem/GetOverDueAwards");
		return result.Result;
	}
	
	public async Task<List<ExchangeAwardDto>> GetUserAwardsByCount(int count)
	{
		var result = await RestService.Get<List<ExchangeAwardDto>>($"/services/app/UserExchangeItem/GetUserAwardsByCount?count={count}");
		return result.Result;
	}

	public async Task<bool> CheckAwardIsOverDue()
	{
		// The reply body is ignored, and only whether the request succeeded is returned.
		var result = await RestService.Post<Task>("/services/app/UserExchangeItem/CheckAwardIsOverDue");
		return result.Success;
	}


	public async Task<List<UserExchangeItemDto>> GetUserTradeRecords()
	{
		var result = await RestService.Get<List<UserExchangeItemDto>>("/services/app/UserExchangeItem/GetUserTradeRecords");
		return result.Result;
	}
	
	public async Task<List<UserExchangeItemDto>> GetUserTreasureBoxRecords()
	{
		var result = await RestService.Get<List<UserExchangeItemDto>>("/services/app/UserExchangeItem/GetUserTreasureBoxRecords");
		return result.Result;
	}
	
	

	/// <summary>
	/// 埋点
	/// </summary>
	/// <param name="record"></param>
	public async Task<bool> RecordExchangeItemToAward(UserExchangeItemDto record)
	{
		// The record is serialized to a JSON string and sent as the POST body.
		var data = JsonConvert.SerializeObject(record);
		var result = await RestService.Post<Task>("/services/app/UserExchangeItem/RecordExchangeShopToAward",data);
		return result.Success;
	}
	
	/// <summary>
	/// 设置兑换物的状态为使用,user只能在领取的当天使用
	/// </summary>
	/// <param name="code"></param>
	public async Task<bool> SetExchangeAwardUse(string code)
	{
		// Returns the server's boolean Result, so a successful request can still yield false.
		var result = await RestService.Post<bool>($"/services/app/UserExchangeItem/SetExchangeAwardUse?code={code}");
		return result.Result;
	}
	#endregion
}

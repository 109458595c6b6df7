/*
 * Downloads assets from the resource server and keeps each result in an in-memory dictionary keyed
 * by its short URL, so a later request for the same key is answered at once. Each typed loader
 * checks that dictionary first. On a miss it builds the full URL and awaits the DownloadAsset
 * coroutine wrapped as an observable. The Task overloads wrap the callback versions, and Setup
 * must run before Instance is used.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Threading.Tasks;
using UniRx;
using FensaBex.Common;
using TaldeTec;

namespace TaldeTec
{
	public class AssetCacheService : AssetCacheServiceBase
	{
		/// <summary>
		/// Holds downloaded results of every type under the caller's shortUrl. Entries are never
		/// removed here, and a repeated download overwrites the earlier entry.
		/// </summary>
		readonly Dictionary<string, object> _caches = new Dictionary<string, object>();

		public static AssetCacheService Instance { get; private set; }

		public override void Setup()
		{
			base.Setup();

			// Instance stays null until Setup has run.
			Instance = this;
		}

		public async void LoadFromServer(string shortUrl, Action<object> callback)
		{
			var cachesName = shortUrl;
			if (_caches.ContainsKey(cachesName))
			{
				callback?.Invoke(_caches[cachesName]);
				return;
			}
			// For example, shortUrl "ui/menu" becomes the server base URL followed by "ui/menu",
			// while the cache key stays "ui/menu".
			var url = UrlHelper.GetResourceSeverUrl() + cachesName;

			// Two calls for the same key made before the first download finishes both miss the
			// cache and both download.
			var d = await Observable.FromCoroutine<object>(observer => DownloadAsset(AssetType.AssetBundle, cachesName, url, observer));
			
			callback?.Invoke(d);
		}

		public async Task<object> LoadFromServer(string shortUrl)
		{
			var tcs = new TaskCompletionSource<object>();
			// The task completes only when the callback runs, which happens on a cache hit or once
			// the download yields a value.
			LoadFromServer(shortUrl, r => {tcs.SetResult(r);});
			
			return await tcs.Task;
		}

		public async void LoadTexture2DFromServer(string shortUrl, Action<Texture2D> callback)
		{
			var cachesName = shortUrl;
			if (_caches.ContainsKey (cachesName))
			{
				// The entry is cast with as, so an entry of another type under the same key
				// reaches the callback as null.
				callback?.Invoke(_caches[cachesName] as Texture2D);
				return;
			}

			var url = UrlHelper.GetResourceSeverUrl() + cachesName;

			var d = await Observable.FromCoroutine<object>(observer => DownloadAsset(AssetType.Texture2D, cachesName, url, observer));
			
			callback?.Invoke(d as Texture2D);
		}

		public async Task<Texture2D> LoadTexture2DFromServer(string shortUrl)
		{
			var tcs = new TaskCompletionSource<Texture2D>();
			LoadTexture2DFromServer(shortUrl, r => {tcs.SetResult(r);});
			
			return await tcs.Task;
		}

		public async void LoadTextAssetFromServer(string shortUrl, Action<string> callback)
		{
			var cachesName = shortUrl;

			if (_caches.ContainsKey (cachesName))
			{
				callback?.Invoke(_caches [cachesName] as string);
				return;
			}

			var url = UrlHelper.GetResourceSeverUrl() + cachesName;

			var d = await Observable.FromCoroutine<object>(observer => DownloadAsset(AssetType.Text, cachesName, url, observer));
			
			callback?.Invoke(d as string);
		}

		public async Task<string> LoadTextAssetFromServer(string shortUrl)
		{
			var tcs = new TaskCompletionSource<string>();
			LoadTextAssetFromServer(shortUrl, r => {tcs.SetResult(r);});
			
			return await tcs.Task;
		}

		public async void LoadAudioAssetFromServer(string shortUrl, Action<AudioClip> callback)
		{
			var cachesName = shortUrl;
			
			if (_caches.ContainsKey (cachesName))
			{
				callback?.Invoke(_caches [cachesName] as AudioClip);
				return;
			}
			
			// Audio sits under an extra Audio/ segment, so "bgm" becomes base + "Audio/bgm", while
			// the cache key remains "bgm".
			var url = UrlHelper.GetResourceSeverUrl() + "Audio/" + cachesName;

			var d = await Observable.FromCoroutine<object>(observer => DownloadAsset(AssetType.AudioClip, cachesName, url, observer));
			
			callback?.Invoke(d as AudioClip);
		}

		public async Task<AudioClip> LoadAudioAssetFromServer(string shortUrl)
		{
			var tcs = new TaskCompletionSource<AudioClip>();
			LoadAudioAssetFromServer(shortUrl, r => {tcs.SetResult(r);});
			
			return await tcs.Task;
		}

		/// <summary>
		/// Runs one WWW request and, on success, stores the type-specific result in _caches before
		/// passing it to the observer and completing.
		/// </summary>
		IEnumerator DownloadAsset(AssetType assetType, string name, string url, IObserver<object> observer)
		{
			var www = new WWW(url);

			yield return www;

			// On an error, the URL and message are logged, and nothing is cached or sent to the
			// observer.
			if (!string.IsNullOrEmpty(www.error))
			{
				Debug.LogError("URL = " + www.url + "\nError = " + www.error);
				yield break;
			}

			if (!www.isDone)
				yield break;

			if (assetType == AssetType.Byte) 
			{
				if (www.texture != null) 
				{
					_caches [name] = www.bytes;
					observer.OnNext(www.bytes);
					observer.OnCompleted();
				}
			} 
			else if (assetType == AssetType.Texture2D) 
			{
				if (www.texture != null) 
				{
					_caches [name] = www.texture;
					observer.OnNext(www.texture);
					observer.OnCompleted();
				}
			} 
			else if(assetType == AssetType.Text)
			{
				if (www.text != null) 
				{
					_caches [name] = www.text;
					observer.OnNext(www.text);
					observer.OnCompleted();
				}
			}
			else if(assetType == AssetType.AudioClip)
			{
				var clip = www.GetAudioClip();
				if (clip != null) 
				{
					_caches [name] = clip;
					observer.OnNext(clip);
					observer.OnCompleted();
				}
			}
			else if(assetType == AssetType.AssetBundle)
			{
				if (www.text != null) 
				{
					_caches [name] = www.assetBundle;
					observer.OnNext(www.assetBundle);
					observer.OnCompleted();
				}
			}
		}
	}
}

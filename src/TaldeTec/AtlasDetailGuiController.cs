/*
 * Shows one picture at a time from an album (either the pictures of one place or one atlas) and
 * lets the user step through them with wrap-around. A SetAtlasPlaceIdEvent records which album to
 * show and the start index. GetAtlas then loads every texture into _mImages in order and sets the
 * caption, texture and "n/total" counter on the view model. A NextPictureEvent moves through that
 * list via Left or Right. Both paths publish NextPictureOverEvent when done, and nothing happens
 * until InitializeAtlasDetailGui has stored the view model.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UniRx;
using DG.Tweening;
using UnityEngine.UI;
using uFrame.IOC;
using uFrame.Kernel;
namespace TaldeTec
{
    public class AtlasDetailGuiController : AtlasDetailGuiControllerBase
    {
		[Inject]
		public PlaceService PlaceService;

		[Inject]
		public ImageCacheService ImageCacheService;
		/// <summary>
		/// _placeId, _currentId, _atlasId and _type are copied from the last SetAtlasPlaceIdEvent
		/// and read by GetAtlas.
		/// </summary>
		private int _placeId= 0;

		private int _currentId= 0;

		private AtlasType _type;

		private int _atlasId;

		/// <summary>
		/// Position in _mImages of the picture on screen; navigation moves it and GetAtlas resets
		/// it to _currentId.
		/// </summary>
		private int _currentIndex;

		private List<PictureData> _mImages;

		/// <summary>
		/// Total used by the counter during navigation, set only once a load has added all its
		/// pictures.
		/// </summary>
		private int _imageCount;

		private AtlasDetailGuiViewModel _atlasDetailGuiViewModel;





		[Inject]
		public ScenicAreaService ScenicAreaService { get; set; }

		public override void Setup()
		{
			base.Setup();
			this.OnEvent<SetAtlasPlaceIdEvent>().Subscribe(SetPlaceId);

			this.OnEvent<NextPictureEvent>().Subscribe(Next);
		}

		public override void InitializeAtlasDetailGui(AtlasDetailGuiViewModel viewModel)
		{
			base.InitializeAtlasDetailGui(viewModel);
			_atlasDetailGuiViewModel = viewModel;
			GetAtlas(viewModel);			
		}

		public override async void GetAtlas(AtlasDetailGuiViewModel viewModel)
		{
			base.GetAtlas(viewModel);

			Debug.Log("加载图片");

			if (_atlasDetailGuiViewModel == null)
			{
				return;
			}

			// A fresh list rather than Clear, so a load still running for an earlier event sees
			// that it is stale and stops.
			_mImages=new List<PictureData>();
			var images = _mImages;
		
			// The start index is the one set by SetPlaceId: the picture the album was opened at.
			_currentIndex = _currentId;
			viewModel.PlaceId = _placeId;

			List<AtlasUnitDto> data;

			if (_type == AtlasType.PlaceId)
			{
				Debug.Log("图片景点："+_placeId);
				//景点获取atlasUnit
				var place = await PlaceService.GetPlacesById(_placeId, false);
				// Checked after every await, since SetPlaceId may have started another load in the
				// meantime.
				if (images != _mImages)
				{
					return;
				}

				viewModel.PlaceName = place.Name;
				Debug.Log(place.Name);

				data = await ScenicAreaService.GetPlaceAtlas(_placeId);
				if (images != _mImages)
				{
					return;
				}
				if (data.Count == 0)
				{
					Debug.Log("没有图片");
				}

				// The counter shows the requested start, e.g. _currentId 2 with 7 pictures gives
				// "3/7".
				viewModel.Sum = (_currentId + 1) + "/" + data.Count;
			
				//第一张图
				if (data.Count > 0)
				{
					// The first picture is shown before the loop so something appears while the
					// rest load; the loop fetches data[0] again.
					var picture = await ImageCacheService
						.LoadTexture2DFromServer(data[0].Picture);
					if (images != _mImages)
					{
						return;
					}
					viewModel.Picture = picture;
				}

				//设置图片到List
				foreach(var v in data)
				{
					var tex = await ImageCacheService.LoadTexture2DFromServer(v.Picture);
					if (images != _mImages)
					{
						return;
					}

					var pictureData = new PictureData()
					{
						Texture = tex,
						PlaceName = v.ExploreName,
					};

					_mImages.Add(pictureData);
				}

			}
			else
			{
				data = await ScenicAreaService.GetAtlasById(_atlasId);
				if (images != _mImages)
				{
					return;
				}
				Debug.Log("图集："+_atlasId);
				viewModel.Sum = (_currentId + 1) + "/" + data.Count;

				// Pictures are appended in server order, so list index i matches data index i, and
				// the entry at _currentId also becomes the displayed picture and caption.
				for(var i = 0; i < data.Count; i++)
				{
					var texture = await ImageCacheService
						.LoadTexture2DFromServer(data[i].Picture);
					if (images != _mImages)
					{
						return;
					}

					var pictureData = new PictureData()
					{
						Texture = texture,
						PlaceName = data[i].ExploreName,
					};

					_mImages.Add(pictureData);

					if (i == _currentId)
					{
						viewModel.PlaceName = data[i].ExploreName;
						viewModel.Picture = texture;
					}
				}	
			}

			// Reached only by a load that no newer load has replaced.
			_imageCount = _mImages.Count;

			Debug.Log("Count: "+_imageCount);

			Publish(new NextPictureOverEvent());
		}
	
		public override void Save(AtlasDetailGuiViewModel viewModel)
		{
			base.Save(viewModel);
		}

		/// <summary>
		/// Stores the album selection and start index, then reloads; before initialization GetAtlas
		/// returns at once, so an early event only sets the fields.
		/// </summary>
		private void SetPlaceId(SetAtlasPlaceIdEvent evt)
		{
			_placeId = evt.PlaceId;

			_currentId = evt.Index;

			_atlasId = evt.AtlasId;

			_type = evt.Type;

			Debug.Log(_currentId);

			GetAtlas(_atlasDetailGuiViewModel);
			
		}


		/// <summary>
		/// Steps back one picture, wrapping from the first to the last: with 5 pictures at index 0
		/// it moves to 4 and shows "5/5".
		/// </summary>
		private void Left()
		{
			if (_currentIndex - 1 >= 0)
			{
				Debug.Log("左");
				_currentIndex--;
				_atlasDetailGuiViewModel.Picture = _mImages[_currentIndex].Texture;
				_atlasDetailGuiViewModel.PlaceName = _mImages[_currentIndex].PlaceName;

				_atlasDetailGuiViewModel.Sum =
					(_currentIndex + 1) + "/" + _imageCount;
			}
			else
			{
				_currentIndex = _mImages.Count - 1;

				_atlasDetailGuiViewModel.Picture = _mImages[_currentIndex].Texture;
				_atlasDetailGuiViewModel.PlaceName = _mImages[_currentIndex].PlaceName;

				_atlasDetailGuiViewModel.Sum =
					(_currentIndex + 1) + "/" + _imageCount;
			}

		}

		/// <summary>
		/// Steps forward, wrapping from the last picture to index 0: at index 4 of 5 it shows
		/// "1/5".
		/// </summary>
		private void Right()
		{
			if(_currentIndex + 1 < _mImages.Count)
			{
				Debug.Log("右");

				_currentIndex++;

				_atlasDetailGuiViewModel.Picture = _mImages[_currentIndex].Texture;

				_atlasDetailGuiViewModel.PlaceName = _mImages[_currentIndex].PlaceName;

				_atlasDetailGuiViewModel.Sum =
					(_currentIndex + 1) + "/" + _imageCount;
			}
			else
			{
				_currentIndex = 0;

				_atlasDetailGuiViewModel.Picture = _mImages[_currentIndex].Texture;

				_atlasDetailGuiViewModel.PlaceName = _mImages[_currentIndex].PlaceName;

				_atlasDetailGuiViewModel.Sum =
					(_currentIndex + 1) + "/" + _imageCount;
			}
		}


		/// <summary>
		/// Navigation is ignored until a view model is stored and at least one picture is loaded,
		/// so the wrap targets used by Left and Right exist.
		/// </summary>
		private void Next(NextPictureEvent evt)
		{
			if (_atlasDetailGuiViewModel == null)
			{
				return;
			}

			if (_mImages == null || _mImages.Count == 0)
			{
				return;
			}

			if (evt.Direction == Direction.Left)
			{
				Left();
			}
			else
			{
				Right();
			}
			Publish(new NextPictureOverEvent());
		}

	}

}

/*
 * Builds the main footer navigation, where each configured button owns a parent object and a
 * FooterPanel. Init creates the panels one at a time and stores them in _panelMap by button name.
 * It registers each panel's scroll rect with the footer drag control, then attaches click handlers
 * and event-bus subscriptions, and finally selects the backpack. OnClick opens the chosen panel,
 * closes the one held in _lastPanel, and publishes which panel is now active.
 */
namespace TaldeTec
{
	using System;
	using UnityEngine;
	using System.Collections.Generic;
	using FensaBex.Common;
	using FensaBex.TaldeTec.View;
	using FensaBex.TaldeTec.View.PageGui;
	using uFrame.Kernel;
	using UniRx;
	using UnityEngine.UI;

	public class MainFooter : uFrameComponent
	{
		[Serializable]
		private class PanelData
		{
			public MainFooterButton Btn;
			public GameObject PanelParent;
			public FooterPanel Panel { get; set; }
		}

		[SerializeField] private GameObject _backRedPoint;
		[SerializeField] private GameObject _shopRedPoint;
		[SerializeField] private GameObject _dragBtnBg;
		[SerializeField] private RectTransform _panelParentrect;
		[SerializeField] private PanelData[] _panels;
		private PanelData _lastPanel = null;
		private readonly Dictionary<string, PanelData> _panelMap = new Dictionary<string, PanelData>();

		public async void Init()
		{
			var refs = GetComponent<GameObjectRef>();

			var drag = refs["FooterDrag"].GetComponent<RelationshipScrollRect>();
			
			// A sizeDelta width of zero keeps the anchors' width, and the height is 1100
			// multiplied by the screen scale factor.
			_panelParentrect.sizeDelta = new Vector2(0, 1100 * ScreenUtils.OneSideLocalScale());;
			foreach (var p in _panels)
			{
				var name = p.Btn.name;
				// A button name is handled only if it is not yet mapped or its stored panel is
				// still null.
				if (!_panelMap.ContainsKey(name) || _panelMap[name].Panel == null)
				{

					var panelParent = p.PanelParent.transform;
					FooterPanel panel = null;

					// A name outside these four cases leaves panel null, but the entry is still
					// stored and registered with a null scroll rect.
					switch (name)
					{
						case "BackpackBtn":
							// Each await suspends Init, so panels are created in sequence and the
							// handlers below are attached only after every panel exists.
							panel = await GuiManager.Instance.CreateUIGameObject<KnapsackGui>(panelParent, true);
							break;
						case "ServeBtn":
							panel = await GuiManager.Instance.CreateUIGameObject<ServiceGui>(panelParent, true);
							break;
						case "ShopBtn":
							panel = await GuiManager.Instance.CreateUIGameObject<ShopGui>(panelParent, true);
							break;
						case "MineBtn":
							panel = await GuiManager.Instance.CreateUIGameObject<MineGui>(panelParent, true);
							break;
					}
					
					_panelMap.Add(p.Btn.name, new PanelData()
					{
						Btn = p.Btn,
						PanelParent = p.PanelParent,
						Panel = panel
					});
					
					 drag.AddPanelScrollRect(_panelMap[name].Btn.name,panel?.MainScrollRect);
				}
			}


			EventTriggerListener.Get(refs["BackpackBtn"]).OnClick += OnClick;
			EventTriggerListener.Get(refs["ServeBtn"]).OnClick += OnClick;
			EventTriggerListener.Get(refs["ShopBtn"]).OnClick += OnClick;
			EventTriggerListener.Get(refs["MineBtn"]).OnClick += OnClick;

			// Red points are shown or hidden by scaling to one or zero rather than by changing
			// their active state, and each subscription is disposed with this component.
			this.OnEvent<SetFooterBackRedPointEvent>().Subscribe(p =>
			{
				if (_backRedPoint != null)
				{
					_backRedPoint.transform.localScale = p.IsActive ? Vector3.one : Vector3.zero;
				}
			}).DisposeWith(this);

			this.OnEvent<ShopRedPointEvent>().Subscribe(p =>
			{
				if (_shopRedPoint != null)
				{
					_shopRedPoint.transform.localScale = p.ShowRedPoint ? Vector3.one : Vector3.zero;
				}
			}).DisposeWith(this);

			this.OnEvent<GotoShopEvent>().Subscribe(p => { OnClick(refs["ShopBtn"]); }).DisposeWith(this);

			this.OnEvent<GotoBackpackEvent>().Subscribe(p =>
			{
				//如果当前点击的panel是Backpack就重置_lastPanel，以防Backpack的index位置不改变
				if (_lastPanel != null && _lastPanel.Btn.name.Equals("BackpackBtn"))
				{
					_lastPanel = null;
				}

				//重置后yo再调用OnClick，选定当前panel
				_panelMap["BackpackBtn"].Btn.IsOn = false;
				OnClick(refs["BackpackBtn"]);
			}).DisposeWith(this);

			// Selects the backpack at startup, which also hides the drag button background.
			OnClick(refs["BackpackBtn"]);
		}

		/// <summary>
		/// Indexes _panelMap by the clicked object's name, so callers must pass one of the mapped
		/// button objects.
		/// </summary>
		private void OnClick(GameObject obj)
		{
			_dragBtnBg.transform.localScale = obj.name.Equals("BackpackBtn") ? Vector3.zero : Vector3.one;	;
			
			// A click on the button that is already selected does nothing, so the backpack event
			// clears IsOn before calling here.
			if (_panelMap[obj.name].Btn.IsOn)
			{
				return;
			}

			_panelMap[obj.name].Btn.IsOn = true;
			_panelMap[obj.name].PanelParent.SetActive(true);
			_panelMap[obj.name].Panel?.Open();
			_panelMap[obj.name].Panel?.MainScrollRect.StopMovement();


			// The previous panel closes after the new one opens. On the first call _lastPanel is
			// null, so nothing is closed.
			if (_lastPanel != null)
			{
				_lastPanel.Btn.IsOn = false;
				_lastPanel.PanelParent.SetActive(false);
				_lastPanel.Panel.Close();
			}

			_lastPanel = _panelMap[obj.name];

			// Subscribers receive the selected button's name so the drag container can reset its
			// nested content for that panel.
			Publish(new ResetDragNestContentEvent()
			{
				PanelName = obj.name
			});
		}
		
	}
}

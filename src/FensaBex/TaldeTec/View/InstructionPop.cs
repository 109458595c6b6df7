/*
 * Shows a popup pinned to a map point that describes a normal place, a public facility, an explore
 * point or a lucky box, using one of four panels (Item1 to Item4). A caller calls SetType first to
 * pick the visible panel and hook its ETCheckClickTarget, then fills the panel with SetData,
 * SetPublicPlaceData or SetExploreItemData. Images and figure lists load asynchronously from
 * services resolved in KernelLoaded. Each frame, Update moves the popup over MapPos. Clicking the
 * panel body opens a detail GUI, a figure icon publishes OpenFigureEvent, and a close button or a
 * click that misses the panel hides the popup.
 */
using System.Collections.Generic;
using FensaBex.Common;
using TaldeTec;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common.Delegates;
using uFrame.Kernel;

namespace FensaBex.TaldeTec.View
{
    public class InstructionPop : uFrameComponent
    {
        /// <summary>
        /// 图鉴service
        /// </summary>
        public FigureService FigureService;
        /// <summary>
        /// 场所服务
        /// </summary>
        public PlaceService PlaceService;
        /// <summary>
        /// 场所
        /// </summary>
        public GameObject Item1;
        /// <summary>
        /// 公共场所
        /// </summary>
        public GameObject Item2;
        /// <summary>
        /// 探索
        /// </summary>
        public GameObject Item3;
        /// <summary>
        /// 幸运盒子
        /// </summary>
        public GameObject Item4;
        /// <summary>
        /// 地图
        /// </summary>
        public GameObject GoMap;
        /// <summary>
        /// 关闭场所
        /// </summary>
        public GameObject ClosePlace;
        /// <summary>
        /// 关闭探索
        /// </summary>
        public GameObject CloseExplore;
        /// <summary>
        /// 场所图片
        /// </summary>
        public Image Item1Image;
        /// <summary>
        /// 图片2
        /// </summary>
        public Image Item3Image;
        /// <summary>
        /// 文本1
        /// </summary>
        public Text Item1Introduction;
        /// <summary>
        /// 名称1
        /// </summary>
        public Text Item1Name;
        /// <summary>
        /// 名称2
        /// </summary>
        public Text Item2Name;
        /// <summary>
        /// 距离
        /// </summary>
        public Text Item2Introduction;
        /// <summary>
        /// 3引介绍
        /// </summary>
        public Text Item3Introduction;
        /// <summary>
        /// 3题目
        /// </summary>
        public Text Item3Name;
        /// <summary>
        /// 3距离
        /// </summary>
        public Text Item3Distance;
        /// <summary>
        /// 是否完成
        /// </summary>
        public Text Item3Complete;
        /// <summary>
        /// 是否完成
        /// </summary>
        public Text Item4Complete;
        /// <summary>
        /// 语音播放
        /// </summary>
        public Common.MusicPlayFrameGui _musicPlayFrameGui;
        /// <summary>
        /// 路线1、的讲解位置
        /// </summary>
        public Transform Item1Music;
        /// <summary>
        /// 路线3的讲解位置
        /// </summary>
        public Transform Item3Music;
        /// <summary>
        /// 置灰材质
        /// </summary>
        public Material DefaultGray;
        /// <summary>
        /// The two figure icons on the Item3 card; their click handlers publish _figureId1 and
        /// _figureId2, which GetFigures fills.
        /// </summary>
        public Image Figure_1;
        public Image Figure_2;
        public GameObject Image3Card_1;
        /// <summary>
        /// Holds one reused row per figure of the current explore point; CreateFigurIcon lays out
        /// each row.
        /// </summary>
        public ItemList figurList;
        public Texture2D[] FigureDefaultIcon;
        /// <summary>
        /// Figures of the current explore point; CreateFigurIcon indexes this list by row number.
        /// </summary>
        private List<FigureDto> figurDto;
        private List<int> _figureIds;
        /// <summary>
        /// The last data passed to SetData, SetPublicPlaceData and SetExploreItemData;
        /// Place_OnClick reads the one that matches type, and OnDestroy clears all three.
        /// </summary>
        private PlaceDto mPlaceDto;
        private PublicPlaceDto publicPlacesDto;
        private ExploreDto exploreDto;

        /// <summary>
        /// Multiplied with MapCof in Update to turn MapPos into GoMap's local space.
        /// </summary>
        public float Scale
        {
            get; set;
        }

        /// <summary>
        /// While null, Update leaves the popup where it is.
        /// </summary>
        public Vector2? MapPos = null;
        /// <summary>
        /// When true, Place_OnClick returns at once, so the panel body opens nothing.
        /// </summary>
        public bool noneClick = false;
        public float MapCof = 1;

        /// <summary>
        /// The detector on the panel chosen by the last SetType; its OnHitTarget reports whether a
        /// click landed on that panel.
        /// </summary>
        ETCheckClickTarget etCheckClickTarget;

        /// <summary>
        /// FigureService is resolved again in SetExploreItemData if it is still null when that
        /// method runs.
        /// </summary>
        public override void KernelLoaded()
        {
            base.KernelLoaded();
            FigureService = uFrameKernel.Container.Resolve<FigureService>();
            PlaceService = uFrameKernel.Container.Resolve<PlaceService>();
        }

        /// <summary>
        /// The Item1 and Item3 handlers go on each item's first child (the card body), not on the
        /// item root; every hookup is null-guarded, so a prefab that lacks a part still loads.
        /// </summary>
        private void Awake()
        {
            if (ClosePlace != null)
            {
                EventTriggerListener.Get(ClosePlace).OnClick += Close_OnClick;
            }
            if (Item1 != null)
            {
                EventTriggerListener.Get(Item1.transform.GetChild(0)).OnClick += Place_OnClick;
            }
            if (CloseExplore != null)
            {
                EventTriggerListener.Get(CloseExplore).OnClick += Close_OnClick;
            }
            if (Item3 != null)
            {
                EventTriggerListener.Get(Item3.transform.GetChild(0)).OnClick += Place_OnClick;
            }
            if (Figure_1 != null)
            {
                EventTriggerListener.Get(Figure_1.gameObject).OnClick += Figure_OnClick1;
            }
            if (Figure_2 != null)
            {
                EventTriggerListener.Get(Figure_2.gameObject).OnClick += Figure_OnClick2;
            }
            if (_musicPlayFrameGui != null)
            {
                _musicPlayFrameGui.Init();
            }
        }

        /// <summary>
        /// Drops the cached DTOs and detaches the click and OnHitTarget handlers, so listeners stop
        /// calling into this component once it is destroyed.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            mPlaceDto = null;
            publicPlacesDto = null;
            exploreDto = null;
            if (ClosePlace != null)
            {
                EventTriggerListener.Get(ClosePlace).OnClick -= Close_OnClick;
            }
            if (CloseExplore != null)
            {
                EventTriggerListener.Get(CloseExplore).OnClick -= Close_OnClick;
            }
            if (Item1 != null)
            {
                EventTriggerListener.Get(Item1).OnClick -= Place_OnClick;
            }
            if (Item3 != null)
            {
                EventTriggerListener.Get(Item3).OnClick -= Place_OnClick;
            }
            if (Figure_1 != null)
            {
                EventTriggerListener.Get(Figure_1.gameObject).OnClick -= Figure_OnClick1;
            }
            if (Figure_2 != null)
            {
                EventTriggerListener.Get(Figure_2.gameObject).OnClick -= Figure_OnClick2;
            }
            if (etCheckClickTarget != null && etCheckClickTarget.OnHitTarget != null)
            {
                etCheckClickTarget.OnHitTarget -= OnCheckClickTarget;
            }
        }
        /// <summary>
        /// Category from the last SetType; Place_OnClick branches on it.
        /// </summary>
        PlaceType type;
        /// <summary>
        /// For Normal with a PlaceDto, a lucky box shows Item4, PlaceGrade above zero shows Item3,
        /// and anything else shows Item1. For example, PlaceGrade 2 with IsLuckyBox false shows
        /// Item3. data is cast with as, so it has to be a PlaceDto. Other types hide Item1 and
        /// Item4 and show Item3 only for Find.
        /// </summary>
        public void SetType(PlaceType type, bool noneClick = false, object data = null)
        {
            this.type = type;
            this.noneClick = noneClick;
            if (type == PlaceType.Normal)
            {
                if (data != null)
                {
                    if ((data as PlaceDto).IsLuckyBox)
                    {
                        Item4.gameObject.SetActive(true);
                        Item1.gameObject.SetActive(false);
                        Item3.gameObject.SetActive(false);
                    }
                    else if ((data as PlaceDto).PlaceGrade > 0)
                    {
                        Item3.gameObject.SetActive(true);
                        Item4.gameObject.SetActive(false);
                        Item1.gameObject.SetActive(false);
                    }
                    else
                    {
                        Item1.gameObject.SetActive(true);
                        Item4.gameObject.SetActive(false);
                        Item3.gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                Item1.gameObject.SetActive(false);
                Item4.gameObject.SetActive(false);
                // An explore point's data goes into Item3 (SetExploreItemData).
                Item3.SetActive(type == PlaceType.Find);
            }
            // Item2 is set on its own, outside the branches above, for the three public facility
            // types.
            Item2.gameObject.SetActive((type == PlaceType.Toilet || type == PlaceType.CulturalCenter || type == PlaceType.Traffic));

            // Unhooks the previous detector first, so repeated SetType calls never leave two
            // panels' detectors hiding this popup.
            if (etCheckClickTarget != null && etCheckClickTarget.OnHitTarget != null)
            {
                etCheckClickTarget.OnHitTarget -= OnCheckClickTarget;
                etCheckClickTarget = null;
            }

            // The checks run in order, so if several panels are active the last one wins: Item4
            // over Item3 over Item2 over Item1.
            if (Item1.activeSelf)
            {
                etCheckClickTarget = Item1.GetComponent<ETCheckClickTarget>();
            }
            if (Item2.activeSelf)
            {
                etCheckClickTarget = Item2.GetComponent<ETCheckClickTarget>();
            }
            if (Item3.activeSelf)
            {
                etCheckClickTarget = Item3.GetComponent<ETCheckClickTarget>();
            }
            if (Item4.activeSelf)
            {
                etCheckClickTarget = Item4.GetComponent<ETCheckClickTarget>();
            }

            // Needs at least one active panel, because otherwise no detector was found to
            // subscribe to.
            etCheckClickTarget.OnHitTarget += OnCheckClickTarget;
        }

        /// <summary>
        /// False means a click missed the panel, so the popup hides and stops listening; true
        /// leaves it open.
        /// </summary>
        private void OnCheckClickTarget(bool click)
        {
            if (!click)
            {
                gameObject.SetActive(false);
                if (etCheckClickTarget.OnHitTarget != null)
                {
                    etCheckClickTarget.OnHitTarget -= OnCheckClickTarget;
                }
            }
        }

        /// <summary>
        /// Stores the coefficient that Update applies to MapPos every frame.
        /// </summary>
        public void SetMapCof(float MapCof)
        {
            this.MapCof = MapCof;
        }

        /// <summary>
        /// Starts GetFigures without awaiting it, so the figure ids arrive after this method
        /// returns. A graded place with a non-empty Name fills the Item3 card. A graded place with
        /// an empty Name, or any ungraded place, fills the Item1 fields instead.
        /// </summary>
        public void SetData(PlaceDto placeDto)
        {
            mPlaceDto = placeDto;
            if (mPlaceDto != null)
            {
                GetFigures();
                if (mPlaceDto.IsLuckyBox)
                {
                    Item4Complete.text = mPlaceDto.IsComplete ? "这是一个被拆开的幸运盒" : "这是一个没有被拆开的幸运盒";
                    // Fits the lucky-box panel to its message plus 60 units of padding; a message
                    // 300 wide gives a panel 360 wide.
                    Item4.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, Item4Complete.preferredWidth + 60);
                }
                else
                {
                    if (mPlaceDto.PlaceGrade > 0 && mPlaceDto.Name != "")
                    {
                        Item3Name.text = mPlaceDto.Name;
                        Item3Introduction.text = mPlaceDto.ExploreIntro;
                        _musicPlayFrameGui.transform.SetParent(Item3Music);
                        // For this one place name, the first figure card is hidden and only
                        // Figure_2 shows SeedImage.
                        if (mPlaceDto.Name == "遇见鼓浪屿")
                        {
                            Image3Card_1.SetActive(false);
                            ShowIcon(Figure_2, mPlaceDto.SeedImage);
                        }
                        else
                        {
                            Image3Card_1.SetActive(true);
                            ShowIcon(Figure_1, mPlaceDto.PresonImage);
                            ShowIcon(Figure_2, mPlaceDto.SeedImage);
                        }

                        // A null material returns the Item3 images to their default look;
                        // DefaultGray greys them out until the place is complete.
                        if (mPlaceDto.IsComplete)
                        {
                            SetItemGray(null);
                        }
                        else
                        {
                            SetItemGray(DefaultGray);
                        }
                    }
                    else
                    {
                        Item1Name.text = mPlaceDto.Name;
                        Item1Introduction.SetTextomit(mPlaceDto.Introduction);
                        ShowIcon(Item1Image, mPlaceDto.ImageName);
                        _musicPlayFrameGui.transform.SetParent(Item1Music);
                    }
                    // The music player has just been reparented under the chosen card's anchor;
                    // zeroing its local position centres it there before it gets the place data.
                    _musicPlayFrameGui.transform.localPosition = Vector3.zero;
                    _musicPlayFrameGui.SetData(mPlaceDto, 0);
                }
            }
        }

        /// <summary>
        /// Runs as async void, so _figureId1 and _figureId2 change only when the lookup finishes.
        /// One id fills both slots, and two or more fill the slots with the first two. For example,
        /// [7] gives 7 and 7, and [7,9,4] gives 7 and 9. A null or empty result keeps the earlier
        /// values.
        /// </summary>
        private async void GetFigures()
        {
            _figureIds = await FigureService.GetFigureIdsByPlaceId(mPlaceDto.Id);
            if (_figureIds != null)
            {
                if (_figureIds.Count > 0)
                {
                    _figureId1 = _figureIds[0];
                    _figureId2 = _figureIds[0];
                }
                if (_figureIds.Count > 1)
                {
                    _figureId2 = _figureIds[1];
                }
            }
        }

        /// <summary>
        /// Types 1 to 3 fill the Item2 card; any other type fills the Item1 card with name,
        /// shortened introduction and image.
        /// </summary>
        public void SetPublicPlaceData(PublicPlaceDto publicPlacesDto)
        {
            this.publicPlacesDto = publicPlacesDto;
            if (publicPlacesDto == null) return;

            PublicPlaceDto dto = publicPlacesDto;
            
            if (dto.Type == 1 || dto.Type == 2 || dto.Type == 3)
            {
                Item2Name.text = dto.Name;
                var meter = MapService.Instance.DistanceLocation(1, this.publicPlacesDto.PosInUnityMapUI);
                // -1 is treated as no known distance, and then only the address is shown. A
                // distance of 250 gives "250米|" followed by the address.
                if (meter != -1)
                {
                    Item2Introduction.text = string.Format("{0}米|{1}",meter, dto.Address);
                }
                else
                {
                    Item2Introduction.text = string.Format("{0}",dto.Address);
                }
            }
            else
            {
                Item1Name.text = dto.Name;
                Item1Introduction.SetTextomit(dto.Introduction);
                ShowIcon(Item1Image, dto.ImageName);
                return;
            }
        }

        /// <summary>
        /// 获取图鉴并显示
        /// </summary>
        /// <param name="exploreDto"></param>

        public async void SetExploreItemData(ExploreDto exploreDto)
        {
            // Fills the Item3 card for an explore point: name, introduction, distance (blank when
            // it is -1) and the explored state, then loads its figures.
            this.exploreDto = exploreDto;
            figurDto = new List<FigureDto>();
            if (FigureService == null)
            {
                FigureService = uFrameKernel.Container.Resolve<FigureService>();
            }
            Item3Name.text = exploreDto.Name;
            Item3Introduction.text = string.Format("{0}", exploreDto.Introduction);
            var distance = MapService.Instance.DistanceLocation(1, exploreDto.PosInUnityMapUI);
            if (distance != -1)
            {
                Item3Distance.text = string.Format("{0}米", distance);
            }
            else
            {
                Item3Distance.text = "";
            }
            Item3Complete.text = exploreDto.isComplete ? "已探索" : "未探索";
            // figurDto was just reset to an empty list, so this clears the rows of the previous
            // point before the await.
            figurList.Reset(figurDto.Count);
            figurDto = await FigureService.GetFigureByExploreId(exploreDto.Id);
            if (figurDto == null) return;
            // Rows sit at index*136 (see CreateFigurIcon), so shifting the list left by
            // (count-1)*136 makes the last row end at the origin. With 3 figures the list sits at
            // -272 and the rows at 0, 136 and 272.
            figurList.transform.localPosition = new Vector3((figurDto.Count - 1) * -136, 0, 0);
            // The list is hidden when the explore point has no figures.
            figurList.gameObject.SetActive(figurDto.Count > 0);
            for (int i = 0; i < figurDto.Count; i++)
            {
                figurList.Refresh(i, i, CreateFigurIcon);
            }
        }

        /// <summary>
        /// Sets the material on a fixed set of Image components under Item3's first three children,
        /// chosen by child index, so the prefab hierarchy has to match. It does nothing while Item3
        /// is inactive.
        /// </summary>
        private void SetItemGray(Material material)
        {
            if (Item3 == null)
                return;
            if (!Item3.activeSelf) return;
            Item3.transform.GetChild(0).GetComponent<Image>().material = material;
            Item3.transform.GetChild(0).GetChild(0).GetComponent<Image>().material = material;
            Item3.transform.GetChild(0).GetChild(1).GetComponent<Image>().material = material;
            Item3.transform.GetChild(1).GetComponent<Image>().material = material;
            Item3.transform.GetChild(1).GetChild(0).GetComponent<Image>().material = material;
            Item3.transform.GetChild(2).GetComponent<Image>().material = material;
            Item3.transform.GetChild(2).GetChild(0).GetComponent<Image>().material = material;
        }

        /// <summary>
        /// Needs SetData to have run, because it reads mPlaceDto. The event is published only for a
        /// logged-in user on a completed place; otherwise a toast is shown.
        /// </summary>
        private void Figure_OnClick1(GameObject obj)
        {
            if (UserService.Instance.IsLogin() && mPlaceDto.IsComplete)
            {
                Debug.Log("跳转图鉴详情");
                Publish(new OpenFigureEvent()
                {
                    ExploreId = mPlaceDto.Id,
                    FigureId = _figureId1
                });
            }
            else
            {
                Toast.Instance.ShowMessage("靠近探索后可得");
            }
        }

        /// <summary>
        /// Filled by GetFigures; each stays 0 until the first lookup returns ids.
        /// </summary>
        int _figureId1;
        int _figureId2;
        private void Figure_OnClick2(GameObject obj)
        {
            if (UserService.Instance.IsLogin() && mPlaceDto.IsComplete)
            {
                Debug.Log("跳转图鉴详情");
                Publish(new OpenFigureEvent()
                {
                    ExploreId = mPlaceDto.Id,
                    FigureId = _figureId2
                });
            }
            else
            {
                Toast.Instance.ShowMessage("靠近探索后可得");
            }
        }

        /// <summary>
        /// Called by figurList.Refresh for each row; index selects the figure in figurDto. The row
        /// must have children named "Image" and "Name". An obtained figure loads its picture from
        /// the server, and any other figure goes to SetFigureDefaultIcon.
        /// </summary>
        private void CreateFigurIcon(int index, GameObject obj)
        {
            var dto = figurDto[index];

            obj.transform.localPosition = new Vector3(index * 136, 0, 0);
            Image image = obj.transform.Find("Image").GetComponent<Image>();
            Text nameTxt = obj.transform.Find("Name").GetComponent<Text>();
            nameTxt.text = dto.Name;
            if (exploreDto.Type == ExploreType.ImType)
            {
                string picture = dto.FigurePicture;
                if (dto.IsObtain)
                {
                    ShowIcon(image, picture);
                }
                else
                {
                    SetFigureDefaultIcon(image, dto.FigureType);
                }
            }
            else
            {
                string picture = dto.FigurePicture;
                if (dto.IsObtain)
                {
                    ShowIcon(image, picture);
                }
                else
                {
                    SetFigureDefaultIcon(image, dto.FigureType);
                }
            }

            // Figures open only after the explore point is completed. Rows are reused, so each
            // refresh replaces the row's one settable handler.
            EventTriggerListener.Get(obj).OnClickCallback = null;
            // The lambda captures this row's dto, so each reused row publishes its own figure id.
            if (exploreDto.isComplete)
            {
                EventTriggerListener.Get(obj).OnClickCallback = (GameObject p) =>
                {
                    this.Publish<OpenFigureEvent>(new OpenFigureEvent() { ExploreId = exploreDto.Id, FigureId = dto.Id });
                };
            }
        }

        /// <summary>
        /// Loads the texture through ImageCacheService and sets it on the image when the load
        /// finishes, after the caller has moved on.
        /// </summary>
        private async void ShowIcon(Image image, string imageName)
        {
            var tex = await ImageCacheService.Instance.LoadTexture2DFromServer(imageName);
            image.ChangeImageSprite(tex);
        }

        /// <summary>
        /// Does the same as ShowIcon but is public.
        /// </summary>
        public async void SetABIcon(Image image, string icon)
        {
            var tex = await ImageCacheService.Instance.LoadTexture2DFromServer(icon);
            image.ChangeImageSprite(tex);
        }

        private void SetFigureDefaultIcon(Image image, FigureType type)
        {
            if (FigureDefaultIcon == null) return;
        }

        /// <summary>
        /// Adds -10 on z after mapping into GoMap space, which moves the popup along the z axis
        /// relative to the map. For example, MapPos (100,50), MapCof 2 and Scale 0.5 give the local
        /// point (100,50).
        /// </summary>
        void Update()
        {
            if (!MapPos.HasValue) return;
            transform.position = GoMap.transform.TransformPoint(MapPos.Value * MapCof * Scale) + Vector3.forward * -10;
        }
        
        /// <summary>
        /// Only hides the popup; the cached data and subscriptions stay until the next SetType or
        /// OnDestroy.
        /// </summary>
        private void Close_OnClick(GameObject obj)
        {
            gameObject.SetActive(false);
        }

        private void OnHitOutTarget(bool active)
        {
            if (active)
            {
                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Hides the popup first. Normal opens the place detail, Find awaits the place linked to
        /// the explore point and opens it if one is found, and Traffic opens the public place
        /// detail. Any other type only hides.
        /// </summary>
        private async void Place_OnClick(GameObject obj)
        {
            if (noneClick) return;
            gameObject.SetActive(false);
            if (type == PlaceType.Normal && mPlaceDto != null)
            {
                Common.GuiManager.Instance.Open<PlaceDetailGui>(mPlaceDto.Id);
                RemoveClickHandler();
            }
            else if (type == PlaceType.Find)
            {
                if (exploreDto != null)
                {
                    var dto = await PlaceService.GetPlaceExploreByExploreId(exploreDto.Id);
                    if (dto != null)
                    {
                        Common.GuiManager.Instance.Open<PlaceDetailGui>(dto.PlaceId);
                        RemoveClickHandler();
                    }
                }
            }
            else if (type == PlaceType.Traffic)
            {
                Common.GuiManager.Instance.Open<PublicPlaceDetailGui>(publicPlacesDto.Id);
                RemoveClickHandler();
            }
        }

        /// <summary>
        /// Unhooks the current detector so a later outside click no longer reaches this popup.
        /// </summary>
        private void RemoveClickHandler()
        {
            if (etCheckClickTarget.OnHitTarget != null)
            {
                etCheckClickTarget.OnHitTarget -= OnCheckClickTarget;
                gameObject.SetActive(false);
            }
        }
    }
}

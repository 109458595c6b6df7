/*
 * Loads, pages and adds the notes left on a scenic area, and turns each note into an item view
 * model. InitializeScenicNote resets the paging and the list, then loads the first batch. A
 * RefreshScenicNoteViewEvent loads the next batch, and an AddScenicNoteEvent posts a new note.
 * Both paths update the note-count text and publish a RefreshScenicNoteEvent carrying a copy of
 * the whole list. CurPage grows by the number of notes received, not by one per request, and by
 * one for each added note.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DG.Tweening;
using TaldeTec.SimpleClasses;
using TaldeTecApi;
using TaldeTecApi.DTO;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;


namespace TaldeTec
{
    public class ScenicNoteController : ScenicNoteControllerBase
    {
        /// <summary>
        /// The number of notes requested in each load.
        /// </summary>
        private const int CommentCount = 10;
        private ScenicNoteViewModel _viewModel;
        [Inject] public UserService UserService { get; set; }
        [Inject] public PlaceService PlaceService { get; set; }
        [Inject] public ScenicAreaService ScenicAreaService { get; set; }
        [Inject] public ImageCacheService ImageCacheService { get; set; }

        public override void Setup()
        {
            base.Setup();
            // Both handlers are async void, so the publisher does not wait for them. Two quick
            // refresh events can therefore run at once.
            OnEvent<RefreshScenicNoteViewEvent>().Subscribe(RefreshViewData);
            OnEvent<AddScenicNoteEvent>().Subscribe(AddNote);
        }

        public override void InitializeScenicNote(ScenicNoteViewModel viewModel)
        {
            base.InitializeScenicNote(viewModel);
            _viewModel = viewModel;
            // Reset before the first load, so a re-initialized view model starts again from the
            // top instead of appending.
            _viewModel.CurPage = 0;
            _viewModel.ScenicNoteItems.Clear();
            // This event names scenic id 1, but RefreshViewData does not read the id.
            RefreshViewData(new RefreshScenicNoteViewEvent()
            {
                ScenicId = 1,
            });
        }

        private async void RefreshViewData(RefreshScenicNoteViewEvent evt)
        {
            // An event that arrives before any view model is initialized loads nothing and
            // publishes nothing.
            if (_viewModel == null)
            {
                return;
            }
            // The count text is rebuilt on each load; a count of 25 gives "25条便签".
            _viewModel.Note = string.Format("{0}条便签", await ScenicAreaService.GetScenicNoteNum());
            List<CommentDto> notes = await ScenicAreaService.GetNotePage(_viewModel.CurPage, CommentCount);
            if (notes != null)
            {
                // Each note is built and awaited in turn, so the items keep the order the server
                // returned.
                foreach (CommentDto comment in notes)
                {
                    _viewModel.ScenicNoteItems.Add(await Create(comment));
                }
                // With 10 notes received CurPage goes from 0 to 10, and the next request passes
                // 10.
                _viewModel.CurPage += notes.Count;
                _viewModel.IsAdd = false;
            }

            // ToList publishes a copy, so subscribers do not hold the live collection.
            this.Publish(new RefreshScenicNoteEvent()
            {
                Notes = _viewModel.ScenicNoteItems.ToList()
            });
        }

        private async void AddNote(AddScenicNoteEvent evt)
        {
            // The note is posted as an area comment on TypeId 1 under the current user's name. A
            // null result adds nothing and publishes nothing.
            CommentDto comment = await PlaceService.SetPlaceComment(new CommentDto()
            {
                UserName = UserService.UserName,
                TypeId = 1,
                Content = evt.Content,
                CommentType = CommentType.Area
            });
            if (comment != null)
            {
                // New notes go on top, and CurPage grows by one to count the extra item now in the
                // list.
                _viewModel.ScenicNoteItems.Insert(0, await Create(comment));
                _viewModel.CurPage++;
                _viewModel.Note = string.Format("{0}条便签", await ScenicAreaService.GetScenicNoteNum());
                this.Publish(new RefreshScenicNoteEvent()
                {
                    IsAddNew = true,
                    Notes = _viewModel.ScenicNoteItems.ToList()
                });
            }
        }

        /// <summary>
        /// Texts chosen by GetTimeStr, ordered from the shortest elapsed time to the longest. Index
        /// 0 and index 6 take no number.
        /// </summary>
        private readonly string[] _timeStrFormat = new string[]
        {
            "刚刚",
            "{0}分钟前",
            "{0}小时前",
            "{0}天前",
            "{0}周前",
            "{0}月前",
            "半年前",
            "{0}年前"
        };

        private async Task<ScenicNoteItemViewModel> Create(CommentDto n)
        {
            // The icon, the like state and the place name each cost an awaited call, so every note
            // in a page makes several requests.
            ScenicNoteItemViewModel vm = this.CreateViewModel<ScenicNoteItemViewModel>();
            vm.Name = n.UserName;
            vm.Icon = await ImageCacheService.GetUserIcon(n.UserId);
            vm.Time = GetTimeStr(DateTime.Now, n.DateTime);
            vm.Content = n.Content;
            vm.LoveCount = n.LikeNums.ToString();
            vm.IsLove = await PlaceService.GetLike(PointStateType.Commnents, n.TypeId);
            // 是否是碑文
            vm.IsPlace = n.CommentType == CommentType.Place;
            if (vm.IsPlace)
            {
                vm.PlaceId = n.TypeId;
                // The ?. operator leaves PlaceLable null when the place lookup returns nothing.
                vm.PlaceLable = (await PlaceService.GetPlacesByPlaceId(n.TypeId, false))?.Name;
            }

            return vm;
        }

        private string GetTimeStr(DateTime curTime, DateTime time)
        {
            string timeStr = "";
            // Ticks are 100 ns, so dividing by 10,000,000 gives whole seconds. A time in the
            // future gives a negative value and falls into the first case.
            long unTime = (curTime.Ticks - time.Ticks) / 10000000;

            // The thresholds are 60 s, an hour, a day, a week, 30 days, 180 days and 360 days. For
            // example, 9000 s falls in the hours case and gives 9000 / 3600 = 2. Similarly, 864000
            // s gives 864000 / 604800 = 1 week.
            if (unTime < 60)
            {
                timeStr = _timeStrFormat[0];
            }
            else if (unTime < 3600)
            {
                timeStr = string.Format(_timeStrFormat[1], (int) (unTime / 60));
            }
            else if (unTime < 86400)
            {
                timeStr = string.Format(_timeStrFormat[2], (int) (unTime / 3600));
            }
            else if (unTime < 604800)
            {
                timeStr = string.Format(_timeStrFormat[3], (int) (unTime / 86400));
            }
            else if (unTime < 2592000)
            {
                timeStr = string.Format(_timeStrFormat[4], (int) (unTime / 604800));
            }
            else if (unTime < 15552000)
            {
                timeStr = string.Format(_timeStrFormat[5], (int) (unTime / 2592000));
            }
            else if (unTime < 31104000)
            {
                timeStr = _timeStrFormat[6];
            }
            else
            {
                // Past 360 days the figure is the difference in calendar years, not elapsed time.
                // So 400 days that cross two year boundaries show 2.
                timeStr = string.Format(_timeStrFormat[7], (curTime.Year - time.Year));
            }

            return timeStr;
        }
    }
}

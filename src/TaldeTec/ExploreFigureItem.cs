/*
 * Click handler for a figure icon. A completed entry publishes events that open its figure and
 * close the explore list; otherwise a hint is shown.
 */
using UnityEngine;
using FensaBex.TaldeTec.View;
using FensaBex.Common;
using UniRx;
using uFrame.Kernel;

namespace TaldeTec
{
    public class ExploreFigureItem : uFrameComponent
    {
        public UnityEngine.UI.Image Icon;

        public bool IsComplete;
        public int ExploreId;
        public int FigureId;
        RouteService RouteService
		{
			get;
			set;
		}

        void Awake()
        {
            RouteService = uFrameKernel.Container.Resolve<RouteService>();
            EventTriggerListener.Get(gameObject).OnClick += (o) =>
                {
                    // IsComplete, ExploreId and FigureId are read at click time, so they can be
                    // set after Awake.
                    if (IsComplete)
                    {
                        Publish(new OpenFigureEvent() { ExploreId=ExploreId,FigureId=FigureId});
                        Publish(new EnableExploreLisClosetEvent() {  UnEnable=true});
                    }
                    else
                    {
                         Publish(new SimpleClasses.ShowHintCommand("靠近探索后可得"));
                    }
                };
        }
    }
}

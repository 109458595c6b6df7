/*
 * Sets runtime options, crash reporting and tweening at startup, then moves to the Main scene when
 * a startup event arrives.
 */
using UnityEngine;
using System.Collections;
using System;
using UniRx;

namespace TaldeTec
{
	public class InitService : InitServiceBase
	{
		public void Awake()
		{
			// Caps the frame rate at 40, and -1 (SleepTimeout.NeverSleep) keeps the screen from
			// dimming.
			Application.targetFrameRate = 40;
			Screen.sleepTimeout = -1;
		}

		public override void Setup()
		{
			base.Setup();
			// Either completion event leads to the same Main transition.
			OnEvent<StartupCompleteEvent>().Subscribe(_=> {ToMainScene();});
			OnEvent<CheckForUpdatesCompleteEvent>().Subscribe(_=> {ToMainScene();});
		}

		public override void Loaded()
		{
			base.Loaded();


			StartCoroutine (Init ());
		}

		IEnumerator Init()
		{
			InitBugly ();
			yield return null;
			// Runs one frame after crash reporting is set up and makes linear the default ease.
			DG.Tweening.DOTween.Init ().SetDefaultEase(DG.Tweening.Ease.Linear);
		}

		private void InitBugly()
		{
			BuglyAgent.ConfigDebugMode (false);
			BuglyAgent.InitWithAppId ("YOUR_BUGLY_APP_ID");
			BuglyAgent.EnableExceptionHandler ();
		}

		private void ToCheckForUpdatesScene()
		{
			Publish (new uFrame.Kernel.UnloadSceneCommand (){ SceneName = "Startup" });
			Publish (new uFrame.Kernel.LoadSceneCommand (){ SceneName = "CheckForUpdates" });
		}

		private void ToMainScene()
		{
			Publish (new uFrame.Kernel.UnloadSceneCommand (){ SceneName = "CheckForUpdates" });
			ResourceService.Instance.LoadSceneAsync ("Main");
		}
	}
}

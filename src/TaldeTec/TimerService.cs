/*
 * Pools Timer components on one host GameObject created in Awake. Instance lazily finds or creates
 * a GameObject named TimerService and gets or adds this component on it. BorrowTimer reuses a free
 * timer or adds a new one, and ReturnTimer resets a timer and puts it back. OnDestroy disposes
 * everything once, and returns after that are ignored.
 */
using UnityEngine;
using FensaBex.Common;
using System.Collections.Generic;
using System;

namespace TaldeTec
{
    public class TimerService : TimerServiceBase {

        private static GameObject monoSingle;
        private static TimerService instance;
        private const string MonoSingleName = "TimerService";

        GameObject timerGO;
        List<FensaBex.Common.Timer> freeTimers;

        public override void Setup()
        {
            base.Setup();
        }

        private bool destroyed { get; set; }

        /// <summary>
        /// True only once Instance has resolved a component; Awake alone does not set the static
        /// field.
        /// </summary>
        public static bool HasInstance { get { return (instance != null);} }


        public static TimerService InitInstance()
        {
            return Instance;
        }

        /// <summary>
        /// Both lookups are cached in static fields. Because Unity's null check treats destroyed
        /// objects as null, a destroyed cache is looked up again.
        /// </summary>
        public static TimerService Instance {
            get {
                if (monoSingle == null) {
                    monoSingle = GameObject.Find(MonoSingleName);
                    if (monoSingle == null) {
                        monoSingle = new GameObject();
                        monoSingle.name = MonoSingleName;
                    }
                }

                if (instance == null) {
                    instance = monoSingle.GetComponent<TimerService> ();
                    if (instance == null) {
                        instance = monoSingle.AddComponent<TimerService> ();
                    }
                }
                return instance;
            }
        }

        protected void Awake()
        {
            timerGO = new GameObject();
            timerGO.name = ("TimerCpts");
            freeTimers = new List<FensaBex.Common.Timer>();
        }

        internal void Dispose()
        {
            if (timerGO != null)
            {
                foreach (var timer in timerGO.GetComponents<FensaBex.Common.Timer>())
                {
                    timer.Dispose();
                }
                GameObject.Destroy(timerGO);
                timerGO = null;
            }
            freeTimers = null;
        }


        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (destroyed == false)
            {
                this.Dispose();
                destroyed = true;
            }
        }


        FensaBex.Common.Timer CreateTimer(float interval, int repeatCount)
        {
            FensaBex.Common.Timer timer = timerGO.AddComponent<FensaBex.Common.Timer>();
            timer.interval = interval;
            timer.repeatCount = (int)repeatCount;
            return timer;
        }

        /// <summary>
        /// Takes the oldest free timer first, since returned timers go to the end of the list.
        /// </summary>
        public FensaBex.Common.Timer BorrowTimer(float interval, int repeatCount)
        {
            FensaBex.Common.Timer timer;
            if (freeTimers.Count > 0)
            {
                timer = freeTimers[0];
                freeTimers.RemoveAt(0);

                timer.enabled = true;
                timer.interval = interval;
                timer.repeatCount = (int)repeatCount;
            }
            else {
                timer = CreateTimer(interval,repeatCount);
            }
            return timer;
        }

        public void ReturnTimer(FensaBex.Common.Timer timer)
        {
            if (destroyed) {
                return;
            }

            // A timer already in the free list is refused with an error log, so no timer is handed
            // to two borrowers.
            if (freeTimers.IndexOf(timer) != -1)
            {
                Debug.LogError("TimeMgr.ReturnTimer:freeTimers.IndexOf(timer) != -1,退还逻辑出错，请检查逻辑，同一个Timer被多次退还");
                return;
            }

            // Stopping, clearing notifiers and resetting first means the next borrower gets a
            // timer with no old listeners.
            timer.Stop();
            timer.ClearNotifiers();
            timer.Reset();
            timer.enabled = false;
            freeTimers.Add(timer);
        }
    }
}

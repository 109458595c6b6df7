/*
 * TreasureBoxAniCtr plays an Animator at random intervals by switching the animator's enabled
 * flag. Setting IsPlay to true borrows a timer from TimerService; when that timer fires, it
 * enables the animator. Setting it to false disables the animator. PlayEnd disables the animator
 * again and rearms the same timer with a fresh random delay, so each PlayEnd call schedules the
 * next play. The random generator is seeded from RNGCryptoServiceProvider, so instances created at
 * the same moment do not share a time-based seed.
 */
using System;
using System.Security.Cryptography;
using FensaBex.Common;
using UnityEngine;

namespace TaldeTec
{
    public class TreasureBoxAniCtr : MonoBehaviour
    {
        float _delayPlayTime = 0;

        /// <summary>
        /// The getter reads the animator's enabled flag, so IsPlay is false while the delay is
        /// still running.
        /// </summary>
        public bool IsPlay
        {
            get { return _self.enabled; }
            set { Play(value); }
        }
        protected Timer _timer;
        Animator _self;
        private System.Random _random;

        void Awake()
        {
            _self = GetComponent<Animator>();
            _random = new System.Random(GetRandomSeed());
        }

        private int GetRandomSeed()
        {
            byte[] bytes = new byte[4];
            RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
            rng.GetBytes(bytes);
            return BitConverter.ToInt32(bytes, 0);
        }

        void Play(bool isPlay)
        {
            if (!isPlay)
            {
                _self.enabled = false;
                Stop();
                return;
            }
            // Any previous timer is returned before a new one is borrowed, so only one timer
            // callback is pending at a time.
            if (_timer != null)
            {
                TimerService.Instance.ReturnTimer(_timer);
                _timer = null;
            }

            _timer = TimerService.Instance.BorrowTimer(GetDelayPlayTime(), 1);
            _timer.onTimer += OnTimer;
            _timer.Play();
        }

        void Stop()
        {
            if (_timer != null)
            {
                if (gameObject.activeSelf)
                {
                    TimerService.Instance.ReturnTimer(_timer);
                    _timer = null;
                }
            }
        }

        private float GetDelayPlayTime()
        {
            // Next's upper bound is exclusive, so the delay is a whole number from 2 to 5.
            return _random.Next(2, 6);
        }

        void OnTimer()
        {
            if (_self != null)
            {
                _self.enabled = true;

            }

        }

        /// <summary>
        /// Does nothing unless a timer is held. Otherwise it restarts that timer with a new delay
        /// rather than borrowing another.
        /// </summary>
        public void PlayEnd()
        {
            if (_timer != null)
            {
                _timer.Reset();
                _self.enabled = false;
                _timer.interval = GetDelayPlayTime();
                _timer.Play();
            }
        }
    }

}

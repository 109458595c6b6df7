using System;
using System.Collections;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// Timed calls on the frame loop, run by one hidden object that lives across scenes.
    /// </summary>
    public static class Tools
    {
        private static Runner _runner;

        /// <summary>
        /// Calls callback once, seconds from now.
        /// </summary>
        public static void Delay(float seconds, Action callback)
        {
            Host.StartCoroutine(Run(seconds, callback, false));
        }

        /// <summary>
        /// Calls callback every seconds, for as long as the app runs.
        /// </summary>
        public static void Interval(int seconds, Action callback)
        {
            Host.StartCoroutine(Run(seconds, callback, true));
        }

        private static Runner Host
        {
            get
            {
                if (_runner == null)
                {
                    var go = new GameObject("Tools");
                    UnityEngine.Object.DontDestroyOnLoad(go);
                    _runner = go.AddComponent<Runner>();
                }

                return _runner;
            }
        }

        private static IEnumerator Run(float seconds, Action callback, bool repeat)
        {
            do
            {
                yield return new WaitForSeconds(seconds);
                callback();
            }
            while (repeat);
        }

        private class Runner : MonoBehaviour
        {
        }
    }
}

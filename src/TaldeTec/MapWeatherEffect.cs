/*
 * Shows weather and time-of-day effects on the map. Once the kernel is loaded, it creates seven
 * effect objects from prefabs named in a GameObjectRef and hides them all. It then fetches the
 * current weather and uses the first live entry to pick a light-rain, heavy-rain or no-rain
 * effect. A day/night flag, refreshed on a repeating timer, decides whether the bird shows. The
 * bird is shown only while IsFull is true, and setting IsFull re-applies or hides it. Every effect
 * method relies on InitEffect having run first.
 */
using DG.Tweening;
using FensaBex.TaldeTec.View;
using TaldeTec.Dto;
using System;
using System.Collections.Generic;
using uFrame.Kernel;
using UnityEngine;

namespace TaldeTec
{
    public class MapWeatherEffect : uFrameComponent
    {
        /// <summary> 实况 </summary>
        private Live live;

        private GameObject sun;

        private GameObject moon;

        private GameObject lightRain;

        private GameObject heavyRain;

        private GameObject bird;

        private GameObject boat;

        private GameObject fish;

        private enum RainWeatherType
        {
            Light,  // 小雨
            Heavy,  // 大雨
            Other   // 其他
        }

        /// <summary> 小船和小鱼的位置点 </summary>
        private List<Vector3> fishPoss = new List<Vector3>()
        {
            new Vector3(0,417,-1),
            new Vector3(-203,-336,-1),
            new Vector3(299,62,-1),
        };

        /// <summary>
        /// Resolved from the uFrame container in KernelLoaded and null before that.
        /// </summary>
        private WeatherService WeatherService { get; set; }

        /// <summary>
        /// Setting true re-shows the bird after a short random delay, and setting false hides it at
        /// once.
        /// </summary>
        public bool IsFull
        {
            get { return isFull; }
            set
            {
                isFull = value;
                if (value)
                {
                    // This is the integer overload, whose upper bound is exclusive, so the delay
                    // argument is 3 or 4.
                    Tools.Delay(UnityEngine.Random.Range(3, 5), SetFullMapEffectEnable);
                }
                else
                {
                    SetFullMapEffectDisEnable();
                }
            }
        }
        /// <summary>
        /// Stays false until SetTimeIcon first runs, so the bird stays hidden until then.
        /// </summary>
        private bool isDay;

        /// <summary>
        /// Starts true, so the first InitWeather can show the bird without IsFull ever being set.
        /// </summary>
        private bool isFull = true;

        /// <summary>
        /// Keys must match live.Weather exactly; any text not listed, including other rain wording,
        /// falls to RainWeatherType.Other.
        /// </summary>
        private readonly Dictionary<string, RainWeatherType> rainWeathers = new Dictionary<string, RainWeatherType>
        {
            //小雨
            { "雨",  RainWeatherType.Light },
            { "阵雨",  RainWeatherType.Light },
            { "小雨",  RainWeatherType.Light },
            { "中雨",  RainWeatherType.Light },
            //大雨
            { "大雨",  RainWeatherType.Heavy },
            { "暴雨", RainWeatherType.Heavy },
            { "大暴雨",  RainWeatherType.Heavy },
            { "强阵雨",  RainWeatherType.Heavy },
            { "雷阵雨",  RainWeatherType.Heavy },
            { "强雷阵雨",  RainWeatherType.Heavy },
            { "极端降雨",  RainWeatherType.Heavy },
            { "特大暴雨",  RainWeatherType.Heavy },
            { "小雨-中雨",  RainWeatherType.Light },
            { "中雨-大雨",  RainWeatherType.Heavy },
            { "大雨-暴雨",  RainWeatherType.Heavy },
            { "暴雨-大暴雨",  RainWeatherType.Heavy },
            { "毛毛雨/细雨",  RainWeatherType.Light },
            { "大暴雨-特大暴雨",  RainWeatherType.Heavy },
            { "雷阵雨并伴有冰雹",  RainWeatherType.Heavy },
        };

        /// <summary>
        /// The effects must exist before GetWeatherInfo runs, because its result handlers call
        /// SetActive on them.
        /// </summary>
        public override void KernelLoaded()
        {
            base.KernelLoaded();
            WeatherService = uFrameKernel.Container.Resolve<WeatherService>();
            InitEffect();
            GetWeatherInfo();
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        private void Update()
        {
        }

        private void InitEffect()
        {
            // Each of the seven names looked up below must be present in the GameObjectRef for the
            // effects to be created.
            GameObjectRef effect = gameObject.GetComponent<GameObjectRef>();

            sun = InstantiateObj(effect["Sun"]);
            moon = InstantiateObj(effect["Moon"]);
            lightRain = InstantiateObj(effect["xiaoyu"]);
            heavyRain = InstantiateObj(effect["dayu"]);
            bird = InstantiateObj(effect["niao"]);
            boat = InstantiateObj(effect["chuan_1"]);
            fish = InstantiateObj(effect["yu"]);
            // Runs right after creation so that no prefab starts visible before the weather
            // arrives.
            Reset();

            // Repeating refresh of isDay with an interval argument of 60; it only updates the flag
            // and does not toggle any object.
            Tools.Interval(60, SetTimeIcon);
        }

        /// <summary>
        /// 获取当前位置的实时天气与预报天气
        /// </summary>
        public async void GetWeatherInfo()
        {
            WeatherDto weatherDto = await WeatherService.GetWeather();
            // When there is no response or no live entries, every effect stays hidden and isDay is
            // left unchanged.
            if (weatherDto == null || weatherDto.Lives.Count <= 0)
            {
                Reset();
                return;
            }

            // Only the first live entry is used, and it is kept for later SetRainWeather calls.
            live = weatherDto.Lives[0];
            if (live != null)
            {
                InitWeather();
            }
        }

        /// <summary>
        /// SetTimeIcon has to run before SetFullMapEffectEnable, because the latter reads isDay to
        /// decide on the bird.
        /// </summary>
        public void InitWeather()
        {
            //设置日/月
            SetTimeIcon();
            //设置小雨/大雨
            SetRainWeather();

            SetFullMapEffectEnable();
        }

        public void SetRainWeather()
        {
            //小雨
            if (GetRainType(live) == RainWeatherType.Light)
            {
                lightRain.SetActive(true);
                heavyRain.SetActive(false);
            }
            //大雨
            else if (GetRainType(live) == RainWeatherType.Heavy)
            {
                lightRain.SetActive(false);
                heavyRain.SetActive(true);
            }
            else
            {
                lightRain.SetActive(false);
                heavyRain.SetActive(false);
            }
        }

        /// <summary>
        /// Refreshes only the isDay flag; the sun and moon objects are left untouched.
        /// </summary>
        private void SetTimeIcon()
        {
            isDay = IsDay();
        }
        private void SetFullMapEffectEnable()
        {
            // Returns quietly if any of the three full-map objects was never created.
            if (bird == null || boat == null || fish == null)
            {
                return;
            }

            // The bird follows isDay, shown by day and hidden by night, but only while full mode
            // is on.
            if (isFull)
            {
                bird.SetActive(isDay);
            }
        }
        /// <summary>
        /// Starts the boat at a fixed point and tweens it with DOTween to a second point over 3
        /// seconds; this only happens when the boat is already active.
        /// </summary>
        private void SetBoatPos()
        {
            if (boat != null && boat.activeSelf)
            {
                boat.transform.localPosition = new Vector3(169, 300, -1);
                boat.transform.DOLocalMove(new Vector3(196, 45, -1), 3);
            }
        }

        private void SetFishPos()
        {
            if (fish != null && fish.activeSelf)
            {
                // Range(0, 3) on ints yields 0, 1 or 2, so fishPoss must keep at least three
                // entries.
                fish.transform.localPosition = fishPoss[UnityEngine.Random.Range(0, 3)];
                // Turning the object off and back on reruns OnDisable/OnEnable on its components
                // at the new spot.
                fish.SetActive(false);
                fish.SetActive(true);
            }
        }
        private void SetFullMapEffectDisEnable()
        {
            if (bird == null || boat == null || fish == null)
            {
                return;
            }
            bird.SetActive(false);
        }

        /// <summary>
        /// The result is day for local times from 06:00 to 18:00 inclusive. For example, 18:00
        /// gives 1080, which is not greater than sunset, so it counts as day. 18:01 gives 1081 and
        /// counts as night.
        /// </summary>
        private bool IsDay()
        {
            DateTime nowTime = DateTime.Now;

            int hour = nowTime.Hour;
            int minute = nowTime.Minute;
            int time = hour * 60 + minute;

            //06:00
            int sunrise = 360;
            //18:00
            int sunset = 1080;

            // Both bounds count as day.
            if (time < sunrise || time > sunset)
            {
                return false;
            }
            return true;
        }

        private RainWeatherType GetRainType(Live live)
        {
            // The string must equal a dictionary key exactly.
            if (rainWeathers.ContainsKey(live.Weather))
            {
                return rainWeathers[live.Weather];
            }
            return RainWeatherType.Other;
        }

        /// <summary>
        /// 创建特效对象
        /// </summary>
        /// <param name="go"></param>
        /// <returns></returns>
        private GameObject InstantiateObj(GameObject go)
        {
            GameObject instance = Instantiate(go);
            // Passing false keeps the prefab's local position, rotation and scale under this
            // object instead of preserving its world placement.
            instance.transform.SetParent(transform, false);
            return instance;
        }

        /// <summary>
        /// Needs all seven objects to exist, so it must not run before InitEffect has created them.
        /// </summary>
        private void Reset()
        {
            sun.SetActive(false);
            moon.SetActive(false);
            lightRain.SetActive(false);
            heavyRain.SetActive(false);
            bird.SetActive(false);
            boat.SetActive(false);
            fish.SetActive(false);
        }

    }
}

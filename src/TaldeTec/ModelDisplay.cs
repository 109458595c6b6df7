/*
 * Wraps a model's Animator. Awake lists the animations it knows, takes the Animator on the same
 * object and adds a box collider. Callers get display names from GetAniName and play an animation
 * by firing a trigger named after the enum member.
 */
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.TaldeTec;
using FensaBex.TaldeTec.View;
using UnityEngine;

namespace TaldeTec
{
    public class ModelDisplay : MonoBehaviour
    {
        [SerializeField]
        private Animator _animator;
        [SerializeField]
        private GameObject[] _injections;

        private readonly Dictionary<AniNameDefine, string> AniNames = new Dictionary<AniNameDefine, string>
        {
            {AniNameDefine.Stand, "站立"},
            {AniNameDefine.ScissorsHand, "剪刀手"},
            {AniNameDefine.StandAtAttention, "立正"},
        };

        public bool HasAnimation
        {
            get { return _animator != null; }
        }

        public List<AniNameDefine> AniList { get; private set; }

        /// <summary>
        /// AniList holds one entry per key in AniNames.
        /// </summary>
        private void Awake()
        {
            AniList = new List<AniNameDefine>();
            foreach (var item in AniNames)
            {
                AniList.Add(item.Key);
            }

            // Replaces the serialized _animator with the Animator on this object, or null if it
            // has none, which HasAnimation then reports.
            _animator = this.GetComponent<Animator>();
            var c = gameObject.AddComponent<BoxCollider>();
            // The collider is 7 by 17 by 2 local units.
            c.size = new Vector3(7f, 17f, 2f);
        }

        public string GetAniName(AniNameDefine define)
        {
            // Throws KeyNotFoundException for a define that has no entry in AniNames.
            return AniNames[define];
        }

        public void PlayAni(AniNameDefine aniName)
        {
            if (_animator!=null)
            {
                // The trigger is the enum member's name, such as "Stand", not the display name in
                // AniNames; it must match a trigger parameter in the Animator.
                _animator.SetTrigger(aniName.ToString());
            }
        }

        public void StopAni(AniNameDefine aniName)
        {
        }
    }
}

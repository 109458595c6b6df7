/*
 * Declares the state for a panel that shows a model with animation buttons. It holds animation
 * textures, the model display, the button prefab and parent, the AR camera, screenshot and share
 * textures, and maps from ids to prefab names and model objects, and from animations to textures.
 */
using System.Collections.Generic;
using System.Security.Policy;
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TaldeTec
{
    public class ModelDisplayGui : BaseGui
    {
        [SerializeField]
        private Texture2D[] _aniTexs;

        ModelDisplay _modleDisplay;
        GameObject _aniChooseBtnPrefab;
        RectTransform _tableViewRect;
        Transform _aniBtnsParent;
        GameObject _modelParentGo;
        GameObject _curModelDisplayGo;
        GameObject _helpViewGo;
        Camera _arCamera;
        bool _isFrontCamera;
        Vector2 _screenShotSize;
        Texture2D _cameraTexture;
        Texture2D _shareTexture;
        GameObject _shareView;
        readonly List<ModelAniPlayItem> _aniBtns = new List<ModelAniPlayItem>();
        /// <summary>
        /// -1 lies outside every index of _aniBtns.
        /// </summary>
        int _curPlayAniIndex = -1;
        /// <summary>
        /// Holds a prefab name, kept apart from the per-id names in _modelPrefabs.
        /// </summary>
        string _modelDefaultPrefab = "linqiaozhi";
        readonly Dictionary<int, string> _modelPrefabs = new Dictionary<int, string>();
        readonly Dictionary<int, GameObject> _modelGos = new Dictionary<int, GameObject>();
        readonly Dictionary<AniNameDefine, Texture2D> _aniTexDics = new Dictionary<AniNameDefine, Texture2D>();
    }
}

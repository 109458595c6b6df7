using System.Collections.Generic;
using UnityEngine;

namespace FensaBex.TaldeTec.View
{
    /// <summary>
    /// Named GameObjects of a prefab, filled in the inspector as two parallel lists. A name not in
    /// the lists falls back to the first child of that name under this transform, at any depth;
    /// with neither, the indexer gives null.
    /// </summary>
    public class GameObjectRef : MonoBehaviour
    {
        [SerializeField]
        private List<string> _names = new List<string>();

        [SerializeField]
        private List<GameObject> _gameObjects = new List<GameObject>();

        public GameObject this[string name]
        {
            get
            {
                var i = _names.IndexOf(name);
                if (i >= 0 && i < _gameObjects.Count && _gameObjects[i] != null)
                {
                    return _gameObjects[i];
                }

                var child = FindChild(transform, name);
                return child == null ? null : child.gameObject;
            }
        }

        private static Transform FindChild(Transform parent, string name)
        {
            for (var i = 0; i < parent.childCount; i++)
            {
                var child = parent.GetChild(i);
                if (child.name == name)
                {
                    return child;
                }

                var found = FindChild(child, name);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }
    }
}

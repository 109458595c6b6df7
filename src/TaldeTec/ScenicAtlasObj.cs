using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// The item template of the atlas grid (an AtlasItemView), cloned for each picture.
    /// </summary>
    public class ScenicAtlasObj : MonoBehaviour
    {
    }
}

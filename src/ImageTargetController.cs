using System;
using UnityEngine;

/// <summary>
/// One AR image target: reports the target's transform and image name when tracking finds or loses it.
/// </summary>
public class ImageTargetController : MonoBehaviour
{
    public event Action<Transform, string> TrackFound;
    public event Action<Transform, string> TrackLost;
}

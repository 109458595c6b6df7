// Stand-in for EasyAR's image target: there is no camera picture here, so a target is found or lost when
// Track is called (a test raises it).
using System;
using UnityEngine;

/// <summary>
/// One AR image target: reports the target's transform and image name when tracking finds or loses it.
/// </summary>
public class ImageTargetController : MonoBehaviour
{
    /// <summary>
    /// The name of the target's image.
    /// </summary>
    public string ImageName;

    public event Action<Transform, string> TrackFound;
    public event Action<Transform, string> TrackLost;

    /// <summary>
    /// The tracker has found the target in the camera picture, or lost it.
    /// </summary>
    public void Track(bool found)
    {
        (found ? TrackFound : TrackLost)?.Invoke(transform, ImageName);
    }
}

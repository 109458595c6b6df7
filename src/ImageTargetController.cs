using System;
using UnityEngine;

/// <summary>
/// One AR image target: reports the target's transform and image name when tracking finds or loses it. The tracker
/// is a device: Track stands in for it.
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
    /// Stand-in for the tracker, which has no camera picture here: the target is found in it, or lost.
    /// </summary>
    public void Track(bool found)
    {
        (found ? TrackFound : TrackLost)?.Invoke(transform, ImageName);
    }
}

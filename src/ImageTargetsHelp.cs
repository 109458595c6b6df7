/*
 * Relays found and lost events from two groups of ImageTargetController components into the
 * callbacks OnChange1 and OnChange2, each passing the target transform, a found flag and the image
 * name. Awake publishes the instance through a static field, and Start subscribes handlers on
 * every controller in both arrays, so the arrays must be filled before Start runs. Destroy removes
 * the same handlers, checking each array for null.
 */
using Newtonsoft.Json;
using System;
using UnityEngine;
/// <summary>
/// 识鼻追踪
/// </summary>
public class ImageTargetsHelp : MonoBehaviour
{

    public MeshRenderer VideoCanvas1;
    public MeshRenderer VideoCanvas2;
    public ImageTargetController[] arController1;
    public ImageTargetController[] arController2;
    /// <summary>
    /// Set in Awake, so a later instance replaces an earlier one.
    /// </summary>
    public static ImageTargetsHelp Instance;
    /// <summary>
    /// Group one gets true on found and false on lost, with the same transform and image name the
    /// controller reported.
    /// </summary>
    public Action<Transform, bool, string> OnChange1;
    public Action<Transform, bool, string> OnChange2;


    void Awake()
    {
        Instance = this;
    }

    private void Start()
    {

        // An unassigned array or element throws here, since Start has no null check.
        for (int i = 0; i < arController1.Length; i++)
        {

            arController1[i].TrackFound += OnTrackFound1;
            arController1[i].TrackLost += OnTrackLost1;
        }
        for (int i = 0; i < arController2.Length; i++)
        {
            arController2[i].TrackFound += OnTrackFound2;
            arController2[i].TrackLost += OnTrackLost2;
        }
    }

    void Destroy()
    {
        if (arController1 != null)
        {
            for (int i = 0; i < arController1.Length; i++)
            {
                arController1[i].TrackFound -= OnTrackFound1;
                arController1[i].TrackLost -= OnTrackLost1;
            }
        }
        if (arController2 != null)
        {
            for (int i = 0; i < arController2.Length; i++)
            {
                arController2[i].TrackFound -= OnTrackFound2;
                arController2[i].TrackLost -= OnTrackLost2;
            }
        }



    }


    void OnTrackFound1(Transform pos, string imageName)
    {
        // With no listener attached, the event is dropped.
        OnChange1?.Invoke(pos, true, imageName);
    }
    void OnTrackLost1(Transform pos, string imageName)
    {
        OnChange1?.Invoke(pos, false, imageName);
    }
    void OnTrackFound2(Transform pos, string imageName)
    {
        OnChange2?.Invoke(pos, true, imageName);
    }
    void OnTrackLost2(Transform pos, string imageName)
    {
        OnChange2?.Invoke(pos, false, imageName);
    }
}

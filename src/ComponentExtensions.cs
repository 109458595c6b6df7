/*
 * Extension helpers that cast a component's transform to RectTransform and linearly remap a float
 * between ranges.
 */
using UnityEngine;
using UnityEngine.UI;

public static class ComponentExtensions
{
    public static RectTransform rectTransform(this Component cp)
    {
        // The as cast yields null when the transform is a plain Transform.
        return cp.transform as RectTransform;
    }
    public static float Remap(this float value, float from1, float to1, float from2, float to2)
    {
        // Example: 5 from 0..10 to 0..100 gives 50.
        return (value - from1) / (to1 - from1) * (to2 - from2) + from2;
    }
}

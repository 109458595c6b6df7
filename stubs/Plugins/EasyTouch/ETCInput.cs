// Stand-in for EasyTouch Controls' ETCInput: there are no on-screen joysticks, so binding a transform to an axis does nothing.
using UnityEngine;

public static class ETCInput
{
    public static void SetAxisDirecTransform(string axisName, Transform directTransform)
    {
    }
}

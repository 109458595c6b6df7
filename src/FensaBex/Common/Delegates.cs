/*
 * Callback shapes for the common components: none, a bool, a string, an object with an index, a
 * path with a texture.
 */
using UnityEngine;

namespace FensaBex.Common.Delegates
{
    public delegate void Notifier();

    public delegate void NotifierBool(bool value);

    public delegate void NotifierString(string value);

    public delegate void NotifierGoInt(GameObject go, int index);

    public delegate void NotifierStrTexture2D(string path, Texture2D texture);
}

// Stand-in for the NativeGallery plug-in: the "picked" picture is the file that HostSettings.GalleryImage names
// (TALDETEC_GALLERY_IMAGE); with none set, the user cancels (the callback gets null).
using System.IO;
using UnityEngine;

public static class NativeGallery
{
    public delegate void MediaPickCallback(string path);

    public enum Permission { Granted = 1 }

    public static Permission GetImageFromGallery(MediaPickCallback callback, string title = "", string mime = "image/*")
    {
        var path = HostSettings.GalleryImage;
        callback(string.IsNullOrEmpty(path) ? null : path);
        return Permission.Granted;
    }

    /// <summary>The image file as a texture, or null if it cannot be read as one; maxSize is not applied.</summary>
    public static Texture2D LoadImageAtPath(string imagePath, int maxSize = -1, bool markTextureNonReadable = true,
        bool generateMipmaps = true)
    {
        if (!File.Exists(imagePath)) return null;
        var texture = new Texture2D(2, 2);
        return texture.LoadImage(File.ReadAllBytes(imagePath), markTextureNonReadable) ? texture : null;
    }
}

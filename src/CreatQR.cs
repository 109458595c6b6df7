/*
 * Produces QR code images in two ways. CreateClQRCode asks a web QR service for an HTML page,
 * extracts the first image address from it, downloads that image, and sets it as a sprite on a UI
 * Image. CreateQRCode renders the code locally with ZXing into a Texture2D. The web path runs as a
 * coroutine wrapped by Observable.FromCoroutine, and it either emits the Image once and completes,
 * or reports an error through OnError.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using ZXing;
using ZXing.Common;

public static class CreatQR
{
	public static IObservable<Image> CreateClQRCode(Image img,string textForEncoding, int width, int height)
	{
		// Subscribing starts the coroutine below, which reports through the given observer.
		return Observable.FromCoroutine<Image>((observer)=> CreateClQRCode(img,textForEncoding,width,height,observer));
	}

	public static IEnumerator CreateClQRCode(Image img,string textForEncoding, int width, int height,IObserver<Image> observer)
	{
		var str = "https://cli.im/api/qrcode/code?text="+WWW.EscapeURL(textForEncoding)+"&mhid=YOUR_MHID";
		var www = new WWW(str);
		yield return www;
		// A request error sets start to -1, so the check below fails before the text is parsed.
		var start = string.IsNullOrEmpty(www.error) ? www.text.IndexOf("<img src=") : -1;
		if (start < 0 || start + 12 > www.text.Length)
		{
			observer.OnError(new Exception("QR code image not found in reply: " + www.error));
			yield break;
		}
		// Text is taken from 12 characters past the match; the bounds test above keeps this
		// Substring in range.
		var tempS = www.text.Substring(start+12,www.text.Length-(start+12));
		var end = tempS.IndexOf("\"");
		if (end < 0)
		{
			observer.OnError(new Exception("QR code image url not found in reply"));
			yield break;
		}
		// The image address runs up to the first double quote after that point.
		var url =tempS.Substring(0,end);
		var qrWww = new WWW(url);
        
		yield return qrWww;
		
		if (!string.IsNullOrEmpty(qrWww.error))
		{
			Debug.LogError("URL = " + qrWww.url + "\nError = " + qrWww.error);
			observer.OnError(new Exception(qrWww.error));
			yield break;
		}
		// In a Unity coroutine, yielding the texture or null just waits one frame.
		if(qrWww.texture != null)
			yield return qrWww.texture;

		yield return null;
		
		// The sprite covers the whole downloaded texture with its pivot at the centre.
		var sprite = Sprite.Create(qrWww.texture, new Rect(0, 0, 
			qrWww.texture.width, 
			qrWww.texture.height), new Vector2(0.5f, 0.5f));
		img.sprite = sprite;
		observer.OnNext(img);
		observer.OnCompleted();
		
	}
	
	public static Texture2D CreateQRCode(string textForEncoding, int width, int height,bool issave = false)
	{
		// Only warns, and only when both sides exceed 512: 600×400 logs nothing, and a texture is
		// still built either way.
		if (width>512 && height>512)
		{
	
			Debug.LogError("Do not save too big, it will consume cpu performance so much!! ");
		}
		var tex = new Texture2D(width, height);
        Color32[] pix = Encode2(textForEncoding, width, height);
        tex.SetPixels32(pix);
        tex.Apply();
		
		return tex;

	}
	

	private static Texture2D GetAlreadySavePng(string fullpath, int width, int height)
	{
		Texture2D tex = null;    
		byte[] timeData;		
		if (System.IO.File.Exists(fullpath))
		{
			timeData = System.IO.File.ReadAllBytes(fullpath);
			if (timeData != null)
			{
				tex = new Texture2D(width, height);
				tex.LoadImage(timeData, true);
			}
		}
		return tex;
	}

	private static Color32[] Encode2(string textForEncoding, int width, int height)
	{
		BitMatrix bitMatrix = new MultiFormatWriter().encode(textForEncoding, BarcodeFormat.QR_CODE, width, height);
		Color32[] pixs = new Color32[width * height];
		Color32 black = new Color32(255, 255, 255, 255);
		Color32 white = new Color32(0, 0, 0, 255);
		for (int y = 0; y < height; y++)
		{
			for (int x = 0; x < width; x++)
			{
				// Pixels are written row by row at y*width+x. Set modules become opaque RGB(0,0,0)
				// and clear ones RGB(255,255,255), whatever the local names say.
				if (bitMatrix[x, y]==true)
				{
					pixs[y * width + x] = white;
				}
				else
				{
					pixs[y * width + x] = black;

				}
			}
		}
		return pixs;
	}
}

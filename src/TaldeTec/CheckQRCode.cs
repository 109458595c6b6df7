/*
 * Lets the user pick a gallery image, decodes any QR code in it with ZXing, and passes the text,
 * or null, to the CheckQRCode command. Awake hooks up the click handler, and the gallery callback
 * loads the chosen file. Check reads the code and dispatches the command, and ReadQRCode does the
 * decoding. SetAdministor shows the control when passed true and hides it otherwise.
 */
using FensaBex.Common;
using UnityEngine;
using ZXing;

namespace TaldeTec
{
    public class CheckQRCode : CheckQRCodeBase
    {
        public override void Awake()
        {
            base.Awake();
            // When the picker hands back a null path, nothing is loaded or checked.
            EventTriggerListener.Get(gameObject).OnClick += o => NativeGallery.GetImageFromGallery(path =>
            {
                if (path != null)
                {
                    Check(NativeGallery.LoadImageAtPath(path, -1, false, false));
                }
            });
        }

        public void SetAdministor(bool isAdministor)
        {
            gameObject.SetActive(isAdministor);
        }

        /// <summary>
        /// Reads the QR code in the picture (the text is null when there is none) and has it checked.
        /// </summary>
        public void Check(Texture2D picture)
        {
            ExecuteCheckQRCode(new CheckQRCodeCommand { Argument = ReadQRCode(picture) });
        }

        public static string ReadQRCode(Texture2D picture)
        {
            if (picture == null)
            {
                return null;
            }

            // The raw bytes are read as RGBA32, so the decoding relies on the texture being stored
            // in that layout.
            var source = new RGBLuminanceSource(picture.GetRawTextureData(), picture.width, picture.height, RGBLuminanceSource.BitmapFormat.RGBA32);
            // TryHarder makes the search more thorough at some cost in speed, and Decode yields
            // null when no code is found.
            var result = new BarcodeReaderGeneric { Options = { TryHarder = true } }.Decode(source);
            return result == null ? null : result.Text;
        }
    }
}

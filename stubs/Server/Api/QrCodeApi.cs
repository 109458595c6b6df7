// Part of the server stand-in: the QR web API at cli.im that CreatQR calls: a page whose img is a QR image of the
// text, served from qr.example (a host that the host map routes here), made with ZXing.Net.
using System;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using StbImageWriteSharp;
using ZXing;
using ZXing.QrCode;

namespace Server.Api
{
    public static class QrCodeApi
    {
        const int Size = 256;

        public static void Map(WebApplication app, ServerState state)
        {
            // CreatQR reads the address 12 characters after "<img src=", so it must be protocol-relative.
            app.MapGet("/api/qrcode/code", (string text) => Results.Content(
                "<html><body><div class=\"qr\"><img src=\"//qr.example/api/qrcode/png?text=" + Uri.EscapeDataString(text ?? "")
                + "\"></div></body></html>", "text/html"));
            app.MapGet("/api/qrcode/png", (string text) => Results.Bytes(Png(text ?? ""), "image/png"));
        }

        /// <summary>The QR code of text as a grey PNG, black modules on white.</summary>
        static byte[] Png(string text)
        {
            var matrix = new QRCodeWriter().encode(text, BarcodeFormat.QR_CODE, Size, Size);
            var pixels = new byte[Size * Size];
            for (var y = 0; y < Size; y++)
            {
                for (var x = 0; x < Size; x++) pixels[y * Size + x] = matrix[x, y] ? (byte)0 : (byte)255;
            }
            using var png = new MemoryStream();
            new ImageWriter().WritePng(pixels, Size, Size, ColorComponents.Grey, png);
            return png.ToArray();
        }
    }
}

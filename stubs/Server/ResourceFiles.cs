// Part of the server stand-in: the resource server: data/files/ under /files/, the bundle manifest, and placeholder art.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.FileProviders;

namespace Server
{
    public static class ResourceFiles
    {
        /// <summary>A 1x1 transparent PNG: the answer for any image that data/files/ lacks.</summary>
        public static readonly byte[] BlankPng = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR4nGP4//8/AwAI/AL+p5qgoAAAAABJRU5ErkJggg==");

        /// <summary>One second of silence (8 kHz, 8-bit mono WAV): the answer for any audio that data/files/ lacks.</summary>
        public static readonly byte[] SilentWav = Wav(8000);

        /// <summary>Serves the files that exist; runs before routing so that a real file wins.</summary>
        public static void UseFiles(WebApplication app, string filesDir)
        {
            Directory.CreateDirectory(filesDir);
            app.UseStaticFiles(new StaticFileOptions
            {
                FileProvider = new PhysicalFileProvider(filesDir),
                RequestPath = "/files",
                ServeUnknownFileTypes = true,
                DefaultContentType = "application/octet-stream"
            });
        }

        /// <summary>The manifest, made now from AssetBundles/, and the placeholder for missing images.</summary>
        public static void Map(WebApplication app, string filesDir)
        {
            var manifest = Manifest(Path.Combine(filesDir, "AssetBundles"));
            app.MapGet("/files/AssetBundles/AbInfo.json", () => Results.Text(manifest, "application/json"));
            app.MapGet("/files/{**path}", (string path) =>
            {
                var top = path.TrimStart('/').Split('/')[0];
                if (top == "Audio") return Results.Bytes(SilentWav, "audio/wav");
                if (top == "Videos") return Results.Bytes(Array.Empty<byte>(), "video/mp4");
                return IsImage(path) ? Results.Bytes(BlankPng, "image/png") : Results.NotFound();
            });
        }

        /// <summary>A RIFF/WAVE file of that many silent 8-bit samples at 8 kHz, mono.</summary>
        static byte[] Wav(int samples)
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            writer.Write("RIFF"u8.ToArray());
            writer.Write(36 + samples);
            writer.Write("WAVEfmt "u8.ToArray());
            writer.Write(16);
            writer.Write((short)1);
            writer.Write((short)1);
            writer.Write(8000);
            writer.Write(8000);
            writer.Write((short)1);
            writer.Write((short)8);
            writer.Write("data"u8.ToArray());
            writer.Write(samples);
            for (var i = 0; i < samples; i++) writer.Write((byte)128);
            return stream.ToArray();
        }

        /// <summary>The app's AbInfo format (FensaBex.Common.AbFileInfoGenerator): the files directly in the folder.</summary>
        static string Manifest(string folder)
        {
            var files = Directory.Exists(folder)
                ? new DirectoryInfo(folder).GetFiles().Where(f => f.Name != "AbInfo.json").OrderBy(f => f.Name, StringComparer.Ordinal).ToList()
                : new System.Collections.Generic.List<FileInfo>();
            var infos = files.Select(f => new
            {
                FileName = f.Name,
                FileSize = f.Length,
                MD5 = Convert.ToHexString(MD5.HashData(File.ReadAllBytes(f.FullName)))
            }).ToList();
            return JsonSerializer.Serialize(new { TotalSize = infos.Sum(i => i.FileSize), CreateTimestamp = DateTime.Now.Ticks, AbFileInfos = infos });
        }

        /// <summary>An image name: .png/.jpg/.jpeg, or a short name without extension outside the audio, video and bundle folders.</summary>
        static bool IsImage(string path)
        {
            var ext = Path.GetExtension(path).ToLowerInvariant();
            if (ext == ".png" || ext == ".jpg" || ext == ".jpeg") return true;
            var top = path.Split('/')[0];
            return ext == "" && top != "Audio" && top != "Videos" && top != "AssetBundles";
        }
    }
}

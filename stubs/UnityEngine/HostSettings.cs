// Stand-in only, the host's part: every setting of the engine stand-in, read once from the environment here.
// The README lists them. Tests may set the properties before they boot the kernel.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class HostSettings
    {
        /// <summary>TALDETEC_DATA_DIR: the folder behind Application.persistentDataPath and PlayerPrefs.</summary>
        public static string DataPath = Environment.GetEnvironmentVariable("TALDETEC_DATA_DIR")
            ?? Path.Combine(Path.GetTempPath(), "taldetec", "data");

        /// <summary>TALDETEC_HOST_MAP: "host=http://base;..." routes a host that the code names to this machine.
        /// A key "*.example" matches every host under example.</summary>
        public static Dictionary<string, string> HostMap = ParseHostMap(Environment.GetEnvironmentVariable("TALDETEC_HOST_MAP")
            ?? "*.example=http://127.0.0.1:5080;cli.im=http://127.0.0.1:5080");

        /// <summary>TALDETEC_GPS: "latitude,longitude" that Input.location reports; by default a point inside the seed's
        /// scenic area, near its entrance.</summary>
        public static double[] Gps = ParseGps(Environment.GetEnvironmentVariable("TALDETEC_GPS") ?? "24.4446389,118.0662042");

        /// <summary>TALDETEC_GALLERY_IMAGE: the image file that the photo gallery hands back; none when unset.</summary>
        public static string GalleryImage = Environment.GetEnvironmentVariable("TALDETEC_GALLERY_IMAGE");

        public static Dictionary<string, string> ParseHostMap(string text)
        {
            var map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var pair in text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var i = pair.IndexOf('=');
                if (i > 0) map[pair.Substring(0, i).Trim()] = pair.Substring(i + 1).Trim().TrimEnd('/');
            }
            return map;
        }

        static double[] ParseGps(string text)
        {
            var parts = text.Split(',');
            return new[] { double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture) };
        }

        /// <summary>The address a request for url really goes to: the mapped base for a mapped host, else url itself.</summary>
        public static string MapUrl(string url)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri)) return url;
            string target = null;
            foreach (var entry in HostMap)
            {
                var key = entry.Key;
                if (string.Equals(key, uri.Host, StringComparison.OrdinalIgnoreCase)
                    || key.StartsWith("*.") && uri.Host.EndsWith(key.Substring(1), StringComparison.OrdinalIgnoreCase))
                { target = entry.Value; break; }
            }
            return target == null ? url : target + uri.PathAndQuery;
        }
    }
}

/*
 * Builds a JSON manifest of the files sitting directly in one folder (GetFiles does not recurse
 * into subfolders). Generate records each file's name, byte size and MD5 hex string, adds the
 * sizes into TotalSize, then serializes the AbInfo with Newtonsoft and writes it into the same
 * folder under exportFileName.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Text;

namespace FensaBex.Common
{
    public class AbFileInfoGenerator
    {
        public static void Generate(string abFileRootPath, string exportFileName)
        {
            List<AbFileInfo> abFileInfos = new List<AbFileInfo>();

            AbInfo info = new AbInfo();
            // DateTime.Now.Ticks is local time counted in 100-nanosecond ticks, not Unix seconds.
            info.CreateTimestamp = DateTime.Now.Ticks;
            info.AbFileInfos = abFileInfos;

            DirectoryInfo DInfo = new DirectoryInfo(abFileRootPath);
            FileInfo[] fileInfos = DInfo.GetFiles();
            foreach (var tmpFileInfo in fileInfos)
            {
                // Skips the manifest file itself, so an earlier manifest is neither hashed nor
                // counted in TotalSize.
                if (tmpFileInfo.Name == exportFileName)
                {
                    continue;
                }

                var abFileInfo = new AbFileInfo
                {
                    FileName = tmpFileInfo.Name,
                    FileSize = tmpFileInfo.Length,
                    MD5 = GetMD5HashFromFile(tmpFileInfo.FullName)
                };
                abFileInfos.Add(abFileInfo);
                // TotalSize starts at 0, so it ends as the sum of every listed FileSize.
                info.TotalSize += abFileInfo.FileSize;
            }

            string jsonStr = JsonConvert.SerializeObject(info);
            File.WriteAllText(Path.Combine(abFileRootPath, exportFileName), jsonStr);
        }

        private static string GetMD5HashFromFile(string fileName)
        {
            try
            {
                FileStream file = new FileStream(fileName, System.IO.FileMode.Open);
                System.Security.Cryptography.MD5 md5 = new MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(file);
                file.Close();
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < retVal.Length; i++)
                {
                    // "X2" gives two uppercase hex digits per byte, so the 16-byte MD5 hash
                    // becomes a 32-character string.
                    sb.Append(retVal[i].ToString("X2"));
                }

                return sb.ToString();
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing or locked file, is rethrown as a plain Exception
                // that carries only the original message text.
                throw new Exception("GetMD5HashFromFile() fail,error:" + ex.Message);
            }
        }
    }
}

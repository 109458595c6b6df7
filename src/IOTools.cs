/*
 * Static file helpers for reading and writing text, saving XML, copying directory trees with or
 * without a path filter, and emptying a directory. Text goes through Encoding.Default in both
 * directions, while XML is written as UTF-8 without a byte order mark. The copy methods recurse
 * into subfolders, creating each one under the destination before copying into it.
 */
using System.IO;
using UnityEngine;
using System;
using System.Linq;
using System.Text;
using System.Xml;

/// <summary>
/// IO操作类
/// </summary>
public static class IOTools
{

    /// <summary>
    /// 读取Txt文本所有内容
    /// </summary>
    /// <param name="fileName"></param>
    /// <returns></returns>
    public static string ReadTxt(string fileName)
    {
        // Reads with Encoding.Default, matching how SaveTxt writes, so text saved by one reads
        // back through the other.
        return File.ReadAllText(fileName, Encoding.Default);
    }

    /// <summary>
    /// 将所有内容保存到指定Txt文本
    /// </summary>
    /// <param name="fileName"></param>
    public static void SaveTxt(string fileName, string content)
    {
        // FileMode.Create makes a new file or truncates an existing one, so earlier content is
        // replaced, not appended to.
        FileStream fs = new FileStream(fileName, FileMode.Create);
        byte[] datas = System.Text.Encoding.Default.GetBytes(content);
        fs.Write(datas, 0, datas.Length);
        fs.Flush();
        fs.Close();
    }

    /// <summary>
    /// 保存XML
    /// </summary>
    /// <param name="fileName"></param>
    /// <param name="xmlDocument"></param>
    public static void SaveXml(string fileName, XmlDocument xmlDocument)
    {
        FileInfo fileInfo = new FileInfo(fileName);
        // The parent folder is created first because XmlWriter.Create cannot write into a missing
        // directory.
        if (!fileInfo.Directory.Exists)
        {
            Directory.CreateDirectory(fileInfo.DirectoryName);
        }
        System.Xml.XmlWriterSettings set = new XmlWriterSettings();
        // Passing false to UTF8Encoding leaves out the byte order mark. NewLineHandling.Replace
        // makes line breaks inside text use the writer's newline sequence.
        set.Encoding = new UTF8Encoding(false);
        set.Indent = true;
        set.IndentChars = ("\t");
        set.NewLineHandling = System.Xml.NewLineHandling.Replace;
        XmlWriter xmlWriter = XmlWriter.Create(fileName, set);
        xmlDocument.Save(xmlWriter);
        xmlWriter.Close();
    }

    /// <summary>
    /// 拷贝文件夹
    /// </summary>
    /// <param name="sourcePath"></param>
    /// <param name="destinationPath"></param>
    public static void CopyDirectory(string sourcePath, string destinationPath)
    {
        // sourcePath must exist, since listing a missing directory throws. File.Copy does not
        // overwrite, so an existing file at the destination also throws.
        DirectoryInfo info = new DirectoryInfo(sourcePath);
        Directory.CreateDirectory(destinationPath);
        foreach (FileSystemInfo fsi in info.GetFileSystemInfos())
        {
            string destName = Path.Combine(destinationPath, fsi.Name);

            if (fsi is System.IO.FileInfo)          //如果是文件，复制文件
                File.Copy(fsi.FullName, destName);
            else                                                   //如果是文件夹，新建文件夹，递归
            {
                Directory.CreateDirectory(destName);
                // Each subfolder is created and then copied into by the same method, so the entire
                // depth of the tree is reproduced.
                CopyDirectory(fsi.FullName, destName);
            }
        }
    }

    /// <summary>
    /// 拷贝指定文件夹  忽略一定包含特定字段的文件
    /// </summary>
    /// <param name="sourcePath"></param>
    /// <param name="destinationPath"></param>
    public static void CopyDirectory(string sourcePath, string destinationPath, string[] ignores)
    {
        if (!Directory.Exists(sourcePath))
        {
            // A missing source is skipped without creating the destination.
            return;
        }
        DirectoryInfo info = new DirectoryInfo(sourcePath);
        Directory.CreateDirectory(destinationPath);
        foreach (FileSystemInfo fsi in info.GetFileSystemInfos())
        {
            bool ignore = false;
            for(int i=0;i< ignores.Length;i++)
            {
                // Matches any substring of the full path, not just the name. An entry "a.png.meta"
                // is skipped for ".meta", and if the source path itself contains a pattern, every
                // entry is skipped and only the empty destination is made.
                if (fsi.FullName.Contains(ignores[i]))
                {
                    ignore = true;
                    break;
                }
            }

            if (ignore == false)
            {
                string destName = Path.Combine(destinationPath, fsi.Name);

                if (fsi is System.IO.FileInfo)          //如果是文件，复制文件
                    File.Copy(fsi.FullName, destName);
                else                                                   //如果是文件夹，新建文件夹，递归
                {
                    Directory.CreateDirectory(destName);
                    // The same ignore list is passed down, so the filter applies at every level.
                    CopyDirectory(fsi.FullName, destName, ignores);
                }
            }
        }
    }

    /// <summary>
    /// 清理文件夹
    /// </summary>
    /// <param name="sourcePath"></param>
    public static void ClearDirectory(string sourcePath)
    {
        // A missing folder is left alone and no error is raised.
        if (!Directory.Exists(sourcePath))
        {
            return;
        }
        DirectoryInfo info = new DirectoryInfo(sourcePath);
        // Removes only the folder's contents and keeps the folder itself; subfolders are deleted
        // with everything inside them.
        foreach (FileSystemInfo fsi in info.GetFileSystemInfos())
        {
           
            if (fsi is System.IO.FileInfo)          //如果是文件，删除文件
                File.Delete(fsi.FullName);
            else                                                   //如果是文件夹，删除文件夹
            {
                Directory.Delete(fsi.FullName, true);
            }
        }
    }
}

using System.Collections.Generic;

namespace FensaBex.Common
{
    /// <summary>
    /// One entry per file: the name without a path, the size in bytes, and the MD5 as 32 uppercase
    /// hex characters.
    /// </summary>
    public class AbFileInfo
    {
        /// <summary>
        /// 文件名称
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 文件大小（字节）
        /// </summary>
        public long FileSize { get; set; }

        /// <summary>
        /// 对应MD5值
        /// </summary>
        public string MD5 { get; set; }
    }

    /// <summary>
    /// Manifest written by AbFileInfoGenerator. TotalSize is the sum of every FileSize in
    /// AbFileInfos, and CreateTimestamp holds DateTime.Now.Ticks.
    /// </summary>
    public class AbInfo
    {
        /// <summary>
        /// 文件总共大小（字节）
        /// </summary>
        public long TotalSize { get; set; }

        /// <summary>
        /// 创建时间戳
        /// </summary>
        /// <value>The create timestamp.</value>
        public long CreateTimestamp { get; set; }

        /// <summary>
        /// AB文件信息
        /// </summary>
        /// <value>The ab file infos.</value>
        public List<AbFileInfo> AbFileInfos { get; set; }
    }
}

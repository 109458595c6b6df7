using System;

namespace TaldeTec
{
    /// <summary>
    /// One in-app notice. Type decides how Parameter is read, and ReadState tracks whether the user
    /// has opened it.
    /// </summary>
    public class NewsDto
    {
        /// <summary>
        /// 消息id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 消息类型
        /// </summary>
        public MessageType Type { get; set; }

        /// <summary>
        /// 消息参数
        /// </summary>
        public string Parameter { get; set; }

        /// <summary>
        /// 获得消息的时间
        /// </summary>
        public DateTime GetTime { get; set; }

        /// <summary>
        /// 消息内容
        /// </summary>
        public string MessageContent { get; set; }

        /// <summary>
        /// 是否已读
        /// </summary>
        public bool ReadState { get; set; }
    }
}

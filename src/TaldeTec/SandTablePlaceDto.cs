namespace TaldeTec
{
    /// <summary>
    /// Record for one scenic area on the sand-table model; the image and audio fields hold names or
    /// links used to load assets, not the assets themselves.
    /// </summary>
    public class SandTablePlaceDto
    {
        /// <summary>
        /// 景区id
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// 景区name
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 景区指南图片url
        /// </summary>
        public string ImageName { get; set; }
        /// <summary>
        /// 景区识别图片url
        /// </summary>
        public string TargetImageName { get; set; }
        /// <summary>
        /// 景区介绍
        /// </summary>
        public string Introduction { get; set; }
        /// <summary>
        /// 景区播放音频url
        /// </summary>
        public string Audio { get; set; }
    }
}

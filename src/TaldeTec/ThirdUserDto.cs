namespace TaldeTec
{
    /// <summary>
    /// The user bound to a third-party account, with the token kept for each platform.
    /// </summary>
    public class ThirdUserDto
    {
        public string UserName { get; set; }
        public string WeChatToken { get; set; }
        public string QQToken { get; set; }
        public string SinaWeiboToken { get; set; }
    }
}

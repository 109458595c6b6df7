namespace TaldeTec
{
    /// <summary>
    /// The servers the app calls, named by host (the engine's host map routes each host).
    /// </summary>
    public static class UrlHelper
    {
        /// <summary>
        /// The app server's API; REST paths such as "/services/app/Route/GetAllRoutes" are appended.
        /// </summary>
        public static string GetSeverUrl()
        {
            return "http://api.taldetec.example/api";
        }

        /// <summary>
        /// The resource server's files; a resource name such as "Audio/x.wav" is appended.
        /// </summary>
        public static string GetResourceSeverUrl()
        {
            return "http://res.taldetec.example/files/";
        }
    }
}

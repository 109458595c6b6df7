namespace TaldeTec
{
    /// <summary>
    /// Switches that the server sets for every client.
    /// </summary>
    public class CommonDataDto
    {
        /// <summary>
        /// Shows the third-party sign-in.
        /// </summary>
        public bool IOSFunction { get; set; }
    }
}

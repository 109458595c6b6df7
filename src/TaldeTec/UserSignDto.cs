namespace TaldeTec
{
    public class UserSignDto
    {
        /// <summary>
        /// Signed in today.
        /// </summary>
        public bool IsSigned { get; set; }
        /// <summary>
        /// Days signed in in a row, up to today or yesterday.
        /// </summary>
        public int Days { get; set; }
    }
}

namespace TaldeTec
{
    /// <summary>
    /// The answer of a sign-in: the token that later requests carry, and the phone number signed in.
    /// </summary>
    public class LoginResultDto
    {
        public bool IsSuccess { get; set; }
        public string Token { get; set; }
        public string UserName { get; set; }
    }
}

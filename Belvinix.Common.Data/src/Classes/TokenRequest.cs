/*
 * Carries the username and password sent to obtain a token.
 */
namespace Belvinix.Common.Data.Classes
{
    public class TokenRequest
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }
}

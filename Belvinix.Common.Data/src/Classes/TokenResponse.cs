/*
 * Returns an issued token string together with the time it expires.
 */
using System;

namespace Belvinix.Common.Data.Classes
{
    public class TokenResponse
    {
        public string Token { get; set; }
        public DateTime Expires { get; set; }
    }
}

/*
 * Declares a token manager that Initialize sets up with a key and an IV, and that creates and
 * validates TokenInfo tokens.
 */
using Belvinix.Common.Classes;
using TrackR.Common;

namespace Belvinix.Common.Interfaces.Services
{
    public interface ITokenManager
    {
        void Initialize(string key, string iv);
        string CreateToken(TokenInfo token);
        TokenInfo ValidateToken(string token);
    }
}

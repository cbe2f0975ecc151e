/*
 * Declares hashing a password and checking a password against a hash.
 */
namespace Belvinix.Common.Interfaces.Services
{
    public interface IHashService
    {
        string Newhash(string password);

        bool ComparePasswordToHash(string password, string hash);
    }
}

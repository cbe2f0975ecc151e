/*
 * Declares an empty internal class Rt2100In with no members.
 */
namespace Belvinix.Client.Libs.DeviceOpht.Protocols.Opht.Nidek
{
    class Rt2100In
    {
    }
}

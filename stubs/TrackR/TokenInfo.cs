// Stand-in for TrackR's token description; Belvinix only passes it on, no member is called.
namespace TrackR.Common
{
    public class TokenInfo
    {
    }
}

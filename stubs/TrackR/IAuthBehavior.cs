// Stand-in for TrackR's authentication behaviour; Belvinix only passes it on, no member is called.
namespace TrackR.Common.Interfaces
{
    public interface IAuthBehavior
    {
    }
}

/*
 * Wraps a settable consultation repository reference so it can be passed as one object.
 */
using Belvinix.Common.Interfaces.Repositories;

namespace Belvinix.Client.Modules.ConsultationOphtModule.Tools
{
    public class FileCommit
    {
        public IConsultationRepository Repository { get; set; }
    }
}

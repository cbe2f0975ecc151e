using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
    /// <summary>
    /// A staff member who is not a doctor. It adds no members: in the Users table it differs from
    /// Staff only by its discriminator value.
    /// </summary>
    public class Assistant : Staff, IAssistant
    {
    }
}

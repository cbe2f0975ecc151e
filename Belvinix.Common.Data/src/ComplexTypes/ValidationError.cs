/*
 * Validation message with a position string and a flag saying whether it is fatal.
 */
using Belvinix.Common.Interfaces.ComplexTypes;

namespace Belvinix.Common.Data.ComplexTypes
{
    public class ValidationError : IValidationError
    {
        public string Message { get; set; }
        public string Position { get; set; }
        public bool IsFatal{ get; set; }
    }
}

/*
 * Warning with an optional type code, text and title.
 */
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Enumerations;

namespace Belvinix.Common.Data.ComplexTypes
{
    public class Warning : IWarning
    {
        public int? WarningType { get; set; }
        public string Text { get; set; }
        public string Title { get; set; }

        /// <summary>
        /// The parameterless constructor lets serializers create the object before they set its
        /// properties.
        /// </summary>
        public Warning() { }

        public Warning(WarningType type, string text, string title = null)
        {
            WarningType = type;
            Text = text;
            Title = title;
        }

        /// <summary>
        /// Shallow clone; all fields are strings or a nullable int.
        /// </summary>
        public Warning Copy()
        {
            return (Warning)this.MemberwiseClone();
        }
    }
}

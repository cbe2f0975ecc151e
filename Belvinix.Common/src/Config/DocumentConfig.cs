/*
 * Stores the document format as its display-name string for XML. The ignored typed property
 * converts that string through Enumeration.FromDisplayName, and when set to null it writes
 * Undefined's display name.
 */
using System.Xml.Serialization;
using Belvinix.Common.Enumerations;

namespace Belvinix.Common.Config
{
    public class DocumentConfig
    {
        public string DocumentFormat { get; set; }
        [XmlIgnore]
        public DocumentFormatType DocumentFormatType
        {
            get { return Enumeration.FromDisplayName<DocumentFormatType>(DocumentFormat); }
            set { DocumentFormat = value?.DisplayName ?? DocumentFormatType.Undefined.DisplayName; }
        }
    }
}

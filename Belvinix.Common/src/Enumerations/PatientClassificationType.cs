/*
 * Holds the PatientClassificationType instances, whose display names are three-letter codes such
 * as CAT for Cataract. Each instance also keeps a selection flag that reports its changes.
 */
namespace Belvinix.Common.Enumerations
{
    public class PatientClassificationType : Enumeration
    {
        /// <summary>
        /// The flag belongs to the instance, so setting IsSelected on a static field such as
        /// Cataract is seen by every holder of that same object.
        /// </summary>
        private bool m_isSelected;

        public static PatientClassificationType Undefined = new PatientClassificationType(null, "Undefined");
        public static PatientClassificationType Cataract = new PatientClassificationType(0, "CAT");
        public static PatientClassificationType Glaucoma = new PatientClassificationType(1, "GLA");
        public static PatientClassificationType Retina = new PatientClassificationType(2, "RET");
        public static PatientClassificationType Cornea = new PatientClassificationType(3, "COR");
        public static PatientClassificationType Strabismus = new PatientClassificationType(4, "STB");

        public bool IsSelected
        {
            get => m_isSelected;
            set
            {
                // Returns early on an unchanged value, so the inherited OnPropertyChanged runs
                // only on a real change, e.g. false to true, and never for true to true.
                if (m_isSelected == value) return;
                m_isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        public PatientClassificationType() { }

        private PatientClassificationType(int? value, string displayName) : base(value, displayName) { }
    }
}

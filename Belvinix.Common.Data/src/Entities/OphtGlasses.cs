/*
 * Records one pair of glasses with a lens value for each eye, pupillary distance and remarks, plus
 * an optional link to the owning consultation. Each navigation property sits beside its key
 * property (ODId, OSId, ConsultationId), and the setters change state only on a differing value,
 * then mark IsChanged and raise notifications under both the class and the interface member names.
 * The explicit interface members take interface types and narrow them to the concrete classes, and
 * Title is a transient label kept out of storage and JSON.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Belvinix.Common.Interfaces.Entities;
using Newtonsoft.Json;

namespace Belvinix.Common.Data.Entities
{
    public class OphtGlasses : Entity, IOphtGlasses
    {
        private int _id;
        private decimal _pupillaryDistance;
        private string _remarks;
        private OphtGlassesValue _od;
        private int _odId;
        private OphtGlassesValue _os;
        private int _osId;
        private OphtConsultation _consultation;
        private int? _consultationId;

        public override int Id
        {
            get
            { return _id; }
            set
            { if (_id != value) { _id = value; IsChanged = true; OnPropertyChanged("Id"); } }
        }

        public decimal PupillaryDistance
        {
            get
            { return _pupillaryDistance; }
            set
            { if (_pupillaryDistance != value) { _pupillaryDistance = value; IsChanged = true; OnPropertyChanged("PupillaryDistance"); } }
        }

        /// <summary>
        /// StringLength caps Remarks at 2000 characters for validation and any schema built from
        /// the annotations; the setter itself does not check the length.
        /// </summary>
        [StringLength(2000)]
        public string Remarks
        {
            get
            { return _remarks; }
            set
            { if (_remarks != value) { _remarks = value; IsChanged = true; OnPropertyChanged("Remarks"); } }
        }

        public virtual OphtGlassesValue OD
        {
            get
            { return _od; }
            set
            { if (_od != value) { _od = value; IsChanged = true; OnPropertyChanged("OD"); OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtGlasses.OD"); } }
        }

        public int ODId
        {
            get
            { return _odId; }
            set
            { if (_odId != value) { _odId = value; IsChanged = true; OnPropertyChanged("ODId"); } }
        }

        public virtual OphtGlassesValue OS
        {
            get
            { return _os; }
            set
            { if (_os != value) { _os = value; IsChanged = true; OnPropertyChanged("OS"); OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtGlasses.OS"); } }
        }

        public int OSId
        {
            get
            { return _osId; }
            set
            { if (_osId != value) { _osId = value; IsChanged = true; OnPropertyChanged("OSId"); } }
        }

        public virtual OphtConsultation Consultation
        {
            get
            { return _consultation; }
            set
            { if (_consultation != value) { _consultation = value; IsChanged = true; OnPropertyChanged("Consultation"); OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtGlasses.Consultation"); } }
        }

        /// <summary>
        /// Nullable, so glasses can exist without a consultation, while ODId and OSId are plain
        /// ints.
        /// </summary>
        public int? ConsultationId
        {
            get
            { return _consultationId; }
            set
            { if (_consultationId != value) { _consultationId = value; IsChanged = true; OnPropertyChanged("ConsultationId"); } }
        }

        IOphtGlassesValue IOphtGlasses.OD
        {
            get { return OD; }
            set
            {
                // as turns an implementation other than OphtGlassesValue into null, clearing OD;
                // the OD setter has already raised the interface-name notification, so it is
                // raised twice.
                if (OD != value) { OD = value as OphtGlassesValue; IsChanged = true;
                    OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtGlasses.OD");
                }
            }
        }

        IOphtGlassesValue IOphtGlasses.OS
        {
            get { return OS; }
            set
            {
                if (OS != value)
                {
                    OS = value as OphtGlassesValue; IsChanged = true; OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtGlasses.OS");
                }
            }
        }

        IOphtConsultation IOphtGlasses.Consultation
        {
            get { return Consultation; }
            set
            {
                // Same narrowing for the consultation: a value that is not an OphtConsultation
                // becomes null and detaches the glasses.
                if (Consultation != value) { Consultation = value as OphtConsultation; IsChanged = true; OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtGlasses.Consultation"); }
            }
        }

        /// <summary>
        /// Json.NET skips Title when serialising and it is not mapped to a column; as an
        /// auto-property it sets no IsChanged and raises no notification.
        /// </summary>
        [JsonIgnore, NotMapped]
        public string Title { get; set; }
    }
}

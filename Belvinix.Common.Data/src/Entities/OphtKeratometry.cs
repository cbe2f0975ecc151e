/*
 * Records one keratometry measurement with a keratometry value for each eye, a nullable Conv
 * figure, remarks, and an optional link to the owning consultation. Navigation properties stand
 * beside their key properties, and each setter changes state only on a differing value, then marks
 * IsChanged and raises notifications under the class and interface names. The explicit interface
 * members narrow interface arguments to the concrete classes; Title is a transient label kept out
 * of storage and JSON.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Belvinix.Common.Interfaces.Entities;
using Newtonsoft.Json;

namespace Belvinix.Common.Data.Entities
{
    public class OphtKeratometry : Entity, IOphtKeratometry
    {
        private int _id;
        private string _remarks;
        private decimal? _conv;
        private OphtKeratometryValue _od;
        private int _odId;
        private OphtKeratometryValue _os;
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

        /// <summary>
        /// StringLength limits Remarks to 200 characters for validation and any schema built from
        /// the annotations; the setter does not check the length.
        /// </summary>
        [StringLength(200)]
        public string Remarks
        {
            get
            { return _remarks; }
            set
            { if (_remarks != value) { _remarks = value; IsChanged = true; OnPropertyChanged("Remarks"); } }
        }

        public decimal? Conv
        {
            get
            { return _conv; }
            set
            { if (_conv != value) { _conv = value; IsChanged = true; OnPropertyChanged("Conv"); } }
        }

        public virtual OphtKeratometryValue OD
        {
            get
            { return _od; }
            set
            { if (_od != value) { _od = value; IsChanged = true; OnPropertyChanged("OD"); OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtKeratometry.OD"); } }
        }

        public int ODId
        {
            get
            { return _odId; }
            set
            { if (_odId != value) { _odId = value; IsChanged = true; OnPropertyChanged("ODId"); } }
        }

        public virtual OphtKeratometryValue OS
        {
            get
            { return _os; }
            set
            { if (_os != value) { _os = value; IsChanged = true; OnPropertyChanged("OS"); OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtKeratometry.OS"); } }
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
            { if (_consultation != value) { _consultation = value; IsChanged = true; OnPropertyChanged("Consultation"); OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtKeratometry.Consultation"); } }
        }

        /// <summary>
        /// Nullable, so a measurement need not belong to a consultation.
        /// </summary>
        public int? ConsultationId
        {
            get
            { return _consultationId; }
            set
            { if (_consultationId != value) { _consultationId = value; IsChanged = true; OnPropertyChanged("ConsultationId"); } }
        }

        IOphtKeratometryValue IOphtKeratometry.OD
        {
            get { return OD; }
            set
            {
                // as turns an implementation other than OphtKeratometryValue into null and clears
                // OD; because the OD setter already raises "OD" and the interface name, each is
                // raised a second time here.
                if (OD != value) { OD = value as OphtKeratometryValue; IsChanged = true; OnPropertyChanged("OD"); OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtKeratometry.OD"); }
            }
        }

        IOphtKeratometryValue IOphtKeratometry.OS
        {
            get { return OS; }
            set
            {
                // Same narrowing and repeated notifications for OS.
                if (OS != value) { OS = value as OphtKeratometryValue; IsChanged = true; OnPropertyChanged("OS"); OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtKeratometry.OS"); }
            }
        }

        IOphtConsultation IOphtKeratometry.Consultation
        {
            get { return Consultation; }
            set
            {
                // A value that is not an OphtConsultation becomes null and detaches the
                // measurement from its consultation.
                if (Consultation != value) { Consultation = value as OphtConsultation; IsChanged = true; OnPropertyChanged("Consultation"); OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtKeratometry.Consultation"); }
            }
        }

        /// <summary>
        /// Excluded from Json.NET output and from mapping; the plain auto-property sets no
        /// IsChanged and raises no notification.
        /// </summary>
        [JsonIgnore, NotMapped]
        public string Title { get; set; }
    }
}

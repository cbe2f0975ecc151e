/*
 * Stores one text of a Service in one language, together with the owning service as both object
 * and key. Service.Text picks among these entries by matching Language against the current UI
 * culture. Setters use the base Entity change pattern: return when equal, otherwise store, set
 * IsChanged, then raise OnPropertyChanged.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Belvinix.Common.Interfaces;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
    public class ServiceText : Entity, IServiceText
    {
        #region Properties

        private int _id;
        public override int Id
        {
            get { return _id; }
            set
            {
                if (_id == value) return;
                _id = value;
                IsChanged = true;
                OnPropertyChanged(nameof(Id));
            }
        }
        
        private string _text;
        /// <summary>
        /// The 1000-character limit is a validation attribute, and the setter does not enforce it.
        /// </summary>
        [StringLength(1000)]
        public string Text
        {
            get { return _text; }
            set
            {
                if (string.Equals(_text, value, StringComparison.Ordinal)) return;
                _text = value;
                IsChanged = true;
                OnPropertyChanged(nameof(Text));
            }
        }

        private string _language;
        public string Language
        {
            get { return _language; }
            set
            {
                // The comparison is ordinal, so "DE" and "de" differ. Service.Text compares
                // against a lowercased two-letter name, so only lowercase codes such as "de" are
                // found by its language match. Other codes are reached only through its first-text
                // fallback.
                if (string.Equals(_language, value, StringComparison.Ordinal)) return;
                _language = value;
                IsChanged = true;
                OnPropertyChanged(nameof(Language));
            }
        }

        private Service _service;
        public Service Service
        {
            get { return _service; }
            set
            {
                // Assigning Service sets neither ServiceId nor this text's place in ServiceTexts.
                // Service.AddText adds to the list but does not set this back reference.
                if (ReferenceEquals(_service, value)) return;
                _service = value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IServiceText.Service");
                OnPropertyChanged(nameof(Service));
            }
        }

        private int _serviceId;
        public int ServiceId
        {
            get { return _serviceId; }
            set
            {
                if (_serviceId == value) return;
                _serviceId = value;
                IsChanged = true;
                OnPropertyChanged(nameof(ServiceId));
            }
        }

        /// <summary>
        /// Only a Service instance is kept, and any other IService becomes null. The qualified name
        /// is then raised a second time.
        /// </summary>
        IService IServiceText.Service
        {
            get { return Service; }
            set
            {
                if (ReferenceEquals(Service, value)) return;
                Service = value as Service;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IServiceText.Service");
            }
        }
        #endregion
    }
}

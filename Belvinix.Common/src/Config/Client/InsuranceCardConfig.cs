/*
 * Holds the insurance-card reader's retry settings. Validate checks the Range limits through
 * DataAnnotations. Of the INotifyDataErrorInfo members, GetErrors throws and HasErrors has no
 * setter, so it stays false.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Belvinix.Common.Config.Client
{
    public class InsuranceCardConfig : INotifyDataErrorInfo
    {
        [Range(1, 10000)]
        public int MaxRetries { get; set; }

        [Range(10, 2000)]
        public int RetryInterval { get; set; }

        public string Reader { get; set; }

        /// <summary>
        /// With validateAllProperties set to true, every Range attribute is checked. For example,
        /// MaxRetries = 0 with RetryInterval = 50 yields one result for MaxRetries. An empty list
        /// means both ranges are met. Reader has no attribute, so it is never checked.
        /// </summary>
        public IEnumerable<ValidationResult> Validate()
        {
            var validationContext = new ValidationContext(this);
            var errors = new List<ValidationResult>();
            Validator.TryValidateObject(this, validationContext, errors, true);
            return errors;
        }

        public IEnumerable GetErrors(string propertyName)
        {
            throw new System.NotSupportedException();
        }

        [XmlIgnore]
        public bool HasErrors { get; }
        public event System.EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;
    }
}

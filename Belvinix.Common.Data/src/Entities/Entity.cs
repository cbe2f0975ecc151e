/*
 * Base class for persisted entities that raises change notifications and reports errors found by
 * data annotation attributes. Raising a property change runs whole-object validation through
 * GetErrors, which updates HasErrors, and then raises ErrorsChanged for that property. When
 * HasErrors flips, it marks the entity changed and raises its own notification. That notification
 * validates again but stops because the value no longer differs. Validate runs the same check on
 * demand and notifies each member named in a failure.
 */
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace Belvinix.Common.Data.Entities
{
    public abstract class Entity : IEntity, INotifyPropertyChanged, INotifyDataErrorInfo
    {

        public abstract int Id { get; set; }
        /// <summary>
        /// Excluded from database mapping and from JSON. In this class it is set only by the
        /// constructor and by HasErrors changes.
        /// </summary>
        [NotMapped, JsonIgnore]
        public bool IsChanged { get; set; }

        #region Constructors

        protected Entity()
        {
            IsChanged = false;
        }

        #endregion

        #region Implement INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            // GetErrors validates the whole object, so HasErrors can change here and start a
            // nested notification for HasErrors.
            var errors = GetErrors(propertyName);
            if (errors != null)
            {
                // One event per failing result for this property, so two failed attributes give
                // two ErrorsChanged events.
                foreach (var error in errors)
                {
                    HasErrors = true;
                    ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
                }
                // With no errors on the property, one event lets bound views clear any earlier
                // error display.
                if (!errors.Cast<object>().Any())
                    ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
            }
        }

        protected virtual void OnPropertyChanged<T>(Expression<Func<T>> expr)
        {
            // The lambda body must be a plain member access such as () => Name. Any other body
            // makes this cast throw InvalidCastException.
            OnPropertyChanged(((MemberExpression)expr.Body).Member.Name);
        }

        #endregion

        #region Implement INotifyDataErrorInfo

        #region Backing Values

        private bool _hasErrors;

        #endregion

        #region Properties

        [NotMapped]
        public bool HasErrors
        {
            get { return _hasErrors; }
            private set
            {
                // This check ends the recursion through OnPropertyChanged and GetErrors, which
                // assigns this property again with the same value.
                if (_hasErrors == value) return;
                _hasErrors = value;
                IsChanged = true;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Events

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        #endregion
        #endregion

        public IEntity Copy()
        {
            // Shallow copy: reference-type fields and event subscribers are shared with the
            // original.
            return (IEntity)MemberwiseClone();
        }

        #region Validation

        public virtual bool Validate(IChildWindowService childWindowService)
        {
            var ctx = new ValidationContext(this);
            var validationResults = new List<ValidationResult>();
            // Passing true checks every validation attribute, not only Required.
            var validated = Validator.TryValidateObject(this, ctx, validationResults, true);
            HasErrors = !validated;
            foreach (var result in validationResults)
            {
                if (result.MemberNames == null) continue;
                // A member named by several results is notified once per result.
                foreach (var name in result.MemberNames)
                    ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(name));
            }
            return validated;
        }

        #endregion

        #region Entity Specific

        public void RevertToOriginal(IRepository repository)
        {
            repository.Revert(this);
        }

        public IEnumerable GetErrors(string propertyName)
        {
            var ctx = new ValidationContext(this);
            var validationResults = new List<ValidationResult>();
            var validated = Validator.TryValidateObject(this, ctx, validationResults, true);
            HasErrors = !validated;

            // The filter is deferred until the caller enumerates. Results with no member names are
            // never returned.
            return validationResults.Where(x => (x.MemberNames != null && x.MemberNames.Contains(propertyName)));
        }
        #endregion
    }
}

/*
 * Links one User to one Service and keeps both the objects and their integer keys. Every setter
 * follows the base Entity change pattern: skip when equal, otherwise store, set IsChanged, then
 * raise OnPropertyChanged. The two navigation properties are virtual, and the explicit
 * IPinnedService members call through them, so an override in a derived class is also used when
 * the entity is reached through the interface. Assigning User or Service leaves UserId and
 * ServiceId untouched.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Belvinix.Common.Interfaces;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
    public class PinnedService : Entity, IPinnedService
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
        
        private User _user;
        public virtual User User
        {
            get { return _user; }
            set
            {
                // This is a reference comparison, so a distinct User object with equal data counts
                // as a change. Both the interface-qualified and the plain property name are
                // raised, for listeners of either view.
                if (ReferenceEquals(_user, value)) return;
                _user = value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IPinnedService.User");
                OnPropertyChanged(nameof(User));
            }
        }

        private int _userId;
        public int UserId
        {
            get { return _userId; }
            set
            {
                if (_userId == value) return;
                _userId = value;
                IsChanged = true;
                OnPropertyChanged(nameof(UserId));
            }
        }

        private Service _service;
        public virtual Service Service
        {
            get { return _service; }
            set
            {
                if (ReferenceEquals(_service, value)) return;
                _service = value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IPinnedService.Service");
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
        /// The `as` cast turns an IUser that is not a User into null, which clears User. IsChanged
        /// and the qualified notification run after the class setter even when it made no change,
        /// so that name can be raised twice for one assignment.
        /// </summary>
        IUser IPinnedService.User
        {
            get { return User; }
            set
            {
                if (ReferenceEquals(User, value)) return;
                User = value as User;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IPinnedService.User");
            }
        }

        /// <summary>
        /// The same conversion rule applies for IService: only a Service instance is kept, and
        /// anything else becomes null.
        /// </summary>
        IService IPinnedService.Service
        {
            get { return Service; }
            set
            {
                if (ReferenceEquals(Service, value)) return;
                Service = value as Service;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IPinnedService.Service");
            }
        }
        #endregion
    }
}

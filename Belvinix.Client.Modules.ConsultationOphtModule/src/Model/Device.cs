/*
 * Models one device type: given a Type that carries a DeviceAttribute, it exposes that attribute's
 * Model as DisplayName and the subset of a shared protocol list whose Manufacturer matches the
 * attribute's. Setting Type recomputes both, and every property raises PropertyChanged when its
 * value changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Belvinix.Client.Libs.DeviceOpht.Attributes;

namespace Belvinix.Client.Modules.ConsultationOphtModule.Model
{
    public class Device : INotifyPropertyChanged
    {
        private string _displayName;
        private IEnumerable<Protocol> _protocols;
        private Type _type;
        /// <summary>
        /// Full protocol list handed in by the caller; it is filtered on each Type change and never
        /// changed here.
        /// </summary>
        private readonly List<Protocol> _allProtocols;

        public event PropertyChangedEventHandler PropertyChanged;

        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                if (string.Equals(_displayName, value))
                    return;

                _displayName = value;
                OnPropertyChanged("DisplayName");
            }
        }

        public IEnumerable<Protocol> Protocols
        {
            get { return _protocols; }
            private set
            {
                // ReadAttributeData always assigns a new list, so this check never suppresses a
                // recomputed value.
                if (_protocols == value)
                    return;

                _protocols = value;
                OnPropertyChanged("Protocols");
            }
        }

        public Type Type
        {
            get { return _type; }
            set
            {
                if (_type == value)
                    return;

                _type = value;
                OnPropertyChanged("Type");
            }
        }

        public Device(Type type, List<Protocol> allProtocols)
        {
            // Must be assigned before Type, because setting Type reads this list straight away.
            _allProtocols = allProtocols;
            Type = type;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            // A Type change also recomputes Protocols and DisplayName.
            if (propertyName == "Type")
                ReadAttributeData();

            // The recomputation above runs first, so Protocols and DisplayName notify before Type
            // does, and Type listeners see updated values.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        private void ReadAttributeData()
        {
            // Single throws unless the type carries exactly one DeviceAttribute.
            var attribute = Type.GetCustomAttributes().OfType<DeviceAttribute>().Single();
            Protocols = _allProtocols.Where(x => x.Manufacturer == attribute.Manufacturer).ToList();
            DisplayName = attribute.Model;
        }
    }
}

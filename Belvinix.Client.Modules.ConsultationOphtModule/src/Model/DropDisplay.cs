/*
 * Wraps a treatment entry for display with a name and a Continued flag that selects a green or
 * grey Color. Changes raise PropertyChanged so bound views refresh.
 */
using System.ComponentModel;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Client.Modules.ConsultationOphtModule.Model
{
    public class DropDisplay : INotifyPropertyChanged
    {
        #region Fields

        private ITreatmentEntry _treatment;
        private string _name;
        private bool _continued;

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Constructor

        /// <summary>
        /// Leaves every field at its default, so Continued is false and Color is Grey.
        /// </summary>
        public DropDisplay()
        {
        }

        /// <summary>
        /// Reads entry.Name, so entry must not be null; Continued is set first, and with the
        /// default true it differs from the field's initial false and raises its events.
        /// </summary>
        public DropDisplay(ITreatmentEntry entry, bool continued = true)
        {
            Continued = continued;
            Treatment = entry;
            Name = entry.Name;
        }

        #endregion

        public ITreatmentEntry Treatment
        {
            get { return _treatment; }
            set
            {
                if (_treatment == value)
                    return;

                _treatment = value;
                OnPropertyChanged("Treatment");
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                if (string.Equals(_name, value))
                    return;

                _name = value;
                OnPropertyChanged("Name");
            }
        }

        public bool Continued
        {
            get { return _continued; }
            set
            {
                if (_continued == value)
                    return;

                _continued = value;
                // Color has no setter and is computed from Continued, so its change has to be
                // announced here.
                OnPropertyChanged("Color");
                OnPropertyChanged("Continued");
            }
        }

        public Libs.Controls.ColoredItem.ItemColor Color => Continued ? Libs.Controls.ColoredItem.ItemColor.Green : Libs.Controls.ColoredItem.ItemColor.Grey;

        public virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the handler first means a subscriber removed on another thread between the
            // check and the call cannot leave a null delegate.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

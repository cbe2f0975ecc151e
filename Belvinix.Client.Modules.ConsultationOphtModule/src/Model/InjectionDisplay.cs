/*
 * Holds one eye's injection as a bindable object: the intervention entry, the name shown and a
 * placeholder flag. Each property raises PropertyChanged only when its value actually changes. The
 * entry constructor derives all three from the entry, while the parameterless one leaves them null
 * and false for the view to fill.
 */
using System.ComponentModel;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Client.Modules.ConsultationOphtModule.Model
{
    /// <summary>
    /// The injection of one eye at a consultation as displayed; without an injection it is a
    /// placeholder the user can fill.
    /// </summary>
    public class InjectionDisplay : INotifyPropertyChanged
    {
        private IInterventionEntry _intervention;
        private string _name;
        private bool _placeHolder;

        public event PropertyChangedEventHandler PropertyChanged;

        public InjectionDisplay()
        {
        }

        /// <summary>
        /// A null entry gives a placeholder.
        /// </summary>
        public InjectionDisplay(IInterventionEntry entry)
        {
            Intervention = entry;
            Name = entry?.Name;
            // PlaceHolder is set only here; later changes to Intervention or Name do not update
            // it.
            PlaceHolder = entry == null;
        }

        public IInterventionEntry Intervention
        {
            get { return _intervention; }
            set
            {
                // Compares references, so assigning the same entry again raises no event.
                if (_intervention == value)
                    return;

                _intervention = value;
                OnPropertyChanged("Intervention");
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                // string.Equals compares content, so an equal but separate string raises nothing,
                // and null against null counts as equal.
                if (string.Equals(_name, value))
                    return;

                _name = value;
                OnPropertyChanged("Name");
            }
        }

        public bool PlaceHolder
        {
            get { return _placeHolder; }
            set
            {
                if (_placeHolder == value)
                    return;

                _placeHolder = value;
                OnPropertyChanged("PlaceHolder");
            }
        }

        /// <summary>
        /// A subclass can override this to hook every change; the null-conditional call skips
        /// raising when no handler is attached.
        /// </summary>
        public virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

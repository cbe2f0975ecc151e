using System.Collections.Generic;
using System.ComponentModel;
using Belvinix.Common.Enumerations;

namespace Belvinix.Client.Modules.Reporting.Tools
{
    /// <summary>
    /// One variable of a document template: its name, its data type, the entities that can fill it
    /// and the chosen one.
    /// </summary>
    public class DataSourcePresenter : INotifyPropertyChanged
    {
        private object _value;

        public event PropertyChangedEventHandler PropertyChanged;

        public DocumentDataType Type { get; set; }

        public string Key { get; set; }

        public List<object> Choices { get; set; }

        /// <summary>
        /// The chosen entity. It is set after the view has the presenters (the defaults), so it
        /// notifies.
        /// </summary>
        public object Value
        {
            get { return _value; }
            set
            {
                if (_value == value) return;
                _value = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
            }
        }
    }
}

/*
 * Holds two integer values, ValueOD and ValueOS, alongside the Id. Assigning the current value
 * returns at once; any other value is stored, sets IsChanged and calls OnPropertyChanged with the
 * property name.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
    public class TargetPressure : Entity, ITargetPressure
    {
        public override int Id
        {
            get { return _id; }
            set
            {
                if (_id == value)
                    return;
                _id = value;
                IsChanged = true;
                OnPropertyChanged("Id");
            }
        }

        private int _id;

        /// <summary>
        /// A plain integer with no range check, zero until assigned.
        /// </summary>
        public int ValueOD
        {
            get { return _valueOD; }
            set
            {
                if (_valueOD == value)
                    return;
                _valueOD = value;
                IsChanged = true;
                OnPropertyChanged("ValueOD");
            }
        }

        private int _valueOD;

        public int ValueOS
        {
            get { return _valueOS; }
            set
            {
                if (_valueOS == value)
                    return;
                _valueOS = value;
                IsChanged = true;
                OnPropertyChanged("ValueOS");
            }
        }

        private int _valueOS;
    }
}

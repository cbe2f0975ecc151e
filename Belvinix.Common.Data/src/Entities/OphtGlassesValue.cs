/*
 * Holds one lens prescription: sphere, cylinder, axis, addition, and horizontal and vertical prism
 * with a base character each. Every setter, on a new value, marks IsChanged and raises its own
 * name and "Text", since Text is rebuilt from all eight fields on each read.
 */
using System.Globalization;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
    public class OphtGlassesValue : Entity, IOphtGlassesValue
    {
        private int _id;
        private decimal? _sphere;
        private decimal? _cylinder;
        private decimal? _axis;
        private decimal? _addition;
        private decimal? _prH;
        private char? _prismHBase;
        private decimal? _prV;
        private char? _prismVBase;

        public override int Id
        {
            get
            { return _id; }
            set
            { if (_id != value) { _id = value; IsChanged = true; OnPropertyChanged("Id"); } }
        }

        public decimal? Sphere
        {
            get
            { return _sphere; }
            set
            { if (_sphere != value) { _sphere = value; IsChanged = true; OnPropertyChanged("Sphere"); OnPropertyChanged("Text"); } }
        }

        public decimal? Cylinder
        {
            get
            { return _cylinder; }
            set
            { if (_cylinder != value) { _cylinder = value; IsChanged = true; OnPropertyChanged("Cylinder"); OnPropertyChanged("Text"); } }
        }

        public decimal? Axis
        {
            get
            { return _axis; }
            set
            { if (_axis != value) { _axis = value; IsChanged = true; OnPropertyChanged("Axis"); OnPropertyChanged("Text"); } }
        }

        public decimal? Addition
        {
            get
            { return _addition; }
            set
            { if (_addition != value) { _addition = value; IsChanged = true; OnPropertyChanged("Addition"); OnPropertyChanged("Text"); } }
        }

        public decimal? PrismH
        {
            get
            { return _prH; }
            set
            { if (_prH != value) { _prH = value; IsChanged = true; OnPropertyChanged("PrismH"); OnPropertyChanged("Text"); } }
        }

        public char? PrismHBase
        {
            get
            { return _prismHBase; }
            set
            { if (_prismHBase != value) { _prismHBase = value; IsChanged = true; OnPropertyChanged("PrismHBase"); OnPropertyChanged("Text"); } }
        }

        public decimal? PrismV
        {
            get
            { return _prV; }
            set
            { if (_prV != value) { _prV = value; IsChanged = true; OnPropertyChanged("PrismV"); OnPropertyChanged("Text"); } }
        }

        public char? PrismVBase
        {
            get { return _prismVBase; }
            set
            { if (_prismVBase != value) { _prismVBase = value; IsChanged = true; OnPropertyChanged("PrismVBase"); OnPropertyChanged("Text"); } }
        }

        public string Text
        {
            get
            {
                // The sections "+0.00;-0.00" print an explicit sign, zero taking the plus section,
                // while prism amounts print negatives with their default sign and Axis rounds to a
                // whole number under "0"; each prism value, {5} and {7}, comes before its base
                // character, {4} and {6}. A null argument prints as empty text, so Sphere -1.25,
                // Cylinder 0.5, Axis 90, Addition 2 and no prisms give "-1.25 +0.50 @ 90° add 2.00
                // / Δ Δ". CurrentCulture picks the decimal separator, so a comma-decimal culture
                // prints "-1,25".
                return string.Format(CultureInfo.CurrentCulture, "{0:+0.00;-0.00} {1:+0.00;-0.00} @ {2:0}° add {3:0.00;-0.00} / Δ{5:0.00}{4} Δ{7:0.00}{6}", 
                    Sphere, Cylinder, Axis, Addition, PrismHBase, PrismH, PrismVBase, PrismV);
            }
        }
    }
}

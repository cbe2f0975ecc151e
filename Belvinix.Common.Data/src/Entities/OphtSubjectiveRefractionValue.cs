/*
 * Stores the per-eye values of a subjective refraction, including two prisms each made of an
 * amount and a base character, and composes them into Text. Setters compare with the lifted ==
 * operator, so two nulls are equal, a null and a value are not, and assigning null to an empty
 * field does nothing. On a real change a setter sets IsChanged, then calls OnPropertyChanged for
 * Text before its own name, because every stored field except Id appears in Text.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
    /// <summary>
    /// Refraction record: sphere, cylinder and axis for one eye from subjective testing, with addition,
    /// visual acuity and prisms. Each setter raises "Text" too, and returns early on an equal value, so
    /// IsChanged and change events fire only on a real change.
    /// </summary>
    public class OphtSubjectiveRefractionValue : Entity, IOphtSubjectiveRefractionValue
    {
        /// <summary>
        /// Id is not part of Text, so only its own name is raised.
        /// </summary>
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
        ///  Sphere
        /// </summary>
        public decimal? Sphere
        {
            get { return _sphere; }
            set
            {
                // Lifted decimal comparison: 1.5 and 1.50 are equal, so reassigning with a
                // different scale raises nothing.
                if (_sphere == value)
                    return;
                _sphere = value;
                IsChanged = true;
                OnPropertyChanged("Text");
                OnPropertyChanged("Sphere");
            }
        }

        private decimal? _sphere;

        /// <summary>
        ///  Cylinder
        /// </summary>
        public decimal? Cylinder
        {
            get { return _cylinder; }
            set
            {
                if (_cylinder == value)
                    return;
                _cylinder = value;
                IsChanged = true;
                OnPropertyChanged("Text");
                OnPropertyChanged("Cylinder");
            }
        }

        private decimal? _cylinder;

        /// <summary>
        ///  Axis
        /// </summary>
        public decimal? Axis
        {
            get { return _axis; }
            set
            {
                if (_axis == value)
                    return;
                _axis = value;
                IsChanged = true;
                OnPropertyChanged("Text");
                OnPropertyChanged("Axis");
            }
        }

        private decimal? _axis;

        public decimal? Addition
        {
            get { return _addition; }
            set
            {
                // Addition prints with two decimals when zero or positive and three when negative.
                if (_addition == value)
                    return;
                _addition = value;
                IsChanged = true;
                OnPropertyChanged("Text");
                OnPropertyChanged("Addition");
            }
        }

        private decimal? _addition;

        public decimal? VisualAcuity
        {
            get { return _visualAcuity; }
            set
            {
                // Printed in Text with three decimals, as argument index 8.
                if (_visualAcuity == value)
                    return;
                _visualAcuity = value;
                IsChanged = true;
                OnPropertyChanged("Text");
                OnPropertyChanged("VisualAcuity");
            }
        }

        private decimal? _visualAcuity;

        public decimal? PrismH
        {
            get { return _prismH; }
            set
            {
                if (_prismH == value)
                    return;
                _prismH = value;
                IsChanged = true;
                OnPropertyChanged("Text");
                OnPropertyChanged("PrismH");
            }
        }

        private decimal? _prismH;

        /// <summary>
        /// A single nullable character printed directly after the horizontal prism amount; null
        /// prints nothing.
        /// </summary>
        public char? PrismHBase
        {
            get { return _prismHBase; }
            set
            {
                // Lifted char comparison: the same character or two nulls return early.
                if (_prismHBase == value)
                    return;
                _prismHBase = value;
                IsChanged = true;
                OnPropertyChanged("Text");
                OnPropertyChanged("PrismHBase");
            }
        }

        private char? _prismHBase;

        public decimal? PrismV
        {
            get { return _prismV; }
            set
            {
                if (_prismV == value)
                    return;
                _prismV = value;
                IsChanged = true;
                OnPropertyChanged("Text");
                OnPropertyChanged("PrismV");
            }
        }

        private decimal? _prismV;

        /// <summary>
        /// Printed directly after the vertical prism amount, in the same way as PrismHBase.
        /// </summary>
        public char? PrismVBase
        {
            get { return _prismVBase; }
            set
            {
                if (_prismVBase == value)
                    return;
                _prismVBase = value;
                IsChanged = true;
                OnPropertyChanged("Text");
                OnPropertyChanged("PrismVBase");
            }
        }

        private char? _prismVBase;

        /// <summary>
        /// Arguments are chosen by index, not by order: each prism prints its amount ({5}, {7})
        /// before its base ({4}, {6}), and VisualAcuity is {8}.
        /// </summary>
        public string Text
        {
            get
            {
                // Example: sphere 1.5, cylinder -0.75, axis 180, addition 2, acuity 0.8, PrismH 1
                // with base X, PrismV 0.5 with base Y gives "+1.50 -0.75 @ 180° add 2.00 / 0.800 /
                // Δ1.00X Δ0.50Y". An addition of -1.25 prints "-1.250", and a null PrismH leaves
                // only "Δ" followed by its base.
                return string.Format("{0:+0.00;-0.00} {1:+0.00;-0.00} @ {2:0}° add {3:0.00;-0.000} / {8:0.000} / " +
                                     "Δ{5:0.00}{4} Δ{7:0.00}{6}", Sphere, Cylinder, Axis, Addition, PrismHBase,
                    PrismH, PrismVBase, PrismV, VisualAcuity);
            }
        }
    }
}

/*
 * Holds a shortcut and the text it expands to, along with a collection of
 * TextAutocompleteAssociation links. The constructor seeds Associations with an
 * ObservableCollection, so AddAssociation and RemoveAssociation work on a new instance. Both
 * change that collection in place and leave IsChanged alone, and ITextAutocomplete sees the same
 * collection as a plain sequence.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
    public class TextAutocomplete : Entity, ITextAutocomplete
    {
        public TextAutocomplete()
        {
            Associations = new ObservableCollection<TextAutocompleteAssociation>();
        }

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
        /// Required, up to 50 characters, and compared ordinally, so case matters.
        /// </summary>
        [Required]
        [StringLength(50)]
        public string Shortcut
        {
            get { return _shortcut; }
            set
            {
                if (String.Equals(_shortcut, value, StringComparison.Ordinal))
                    return;
                _shortcut = value;
                IsChanged = true;
                OnPropertyChanged("Shortcut");
            }
        }

        private string _shortcut;

        [Required]
        public string Text
        {
            get { return _text; }
            set
            {
                if (String.Equals(_text, value, StringComparison.Ordinal))
                    return;
                _text = value;
                IsChanged = true;
                OnPropertyChanged("Text");
            }
        }

        private string _text;

        public virtual ICollection<TextAutocompleteAssociation> Associations
        {
            get { return _associations; }
            set
            {
                // Replacing the whole collection sets IsChanged, unlike adding or removing items.
                // Assigning null here makes later Add and Remove calls throw.
                if (ReferenceEquals(_associations, value))
                    return;
                _associations = value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.ITextAutocomplete.Associations");
                OnPropertyChanged("Associations");
            }
        }

        private ICollection<TextAutocompleteAssociation> _associations;

        IEnumerable<ITextAutocompleteAssociation> ITextAutocomplete.Associations
        {
            get { return Associations; }
        }

        public void AddAssociation(ITextAutocompleteAssociation association)
        {
            if (association == null)
                throw new ArgumentNullException("association");

            // The cast throws InvalidCastException for other ITextAutocompleteAssociation
            // implementations. The association's own TextAutocomplete is not set here, and adding
            // the same item twice keeps two entries in the default collection.
            Associations.Add((TextAutocompleteAssociation) association);
        }

        public void RemoveAssociation(ITextAutocompleteAssociation association)
        {
            if (association == null)
                throw new ArgumentNullException("association");

            // Removing an item that is not present changes nothing, and the bool from Remove is
            // discarded.
            Associations.Remove((TextAutocompleteAssociation) association);
        }
    }
}

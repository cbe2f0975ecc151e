/*
 * Links a TextAutocomplete entry to a User, each through a navigation property paired with an
 * integer key. Setters return early on an equal value and otherwise store it, set IsChanged and
 * call OnPropertyChanged. Navigation setters also raise the interface-qualified name, so bindings
 * through ITextAutocompleteAssociation are notified. Navigation and key fields are independent:
 * assigning User leaves UserId as it was, and the reverse also holds. The explicit interface
 * members convert with as before forwarding.
 */
using System.ComponentModel.DataAnnotations;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
    public class TextAutocompleteAssociation : Entity, ITextAutocompleteAssociation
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
        /// Compared by reference, so a different instance holding equal data still counts as a
        /// change.
        /// </summary>
        public virtual TextAutocomplete TextAutocomplete
        {
            get { return _textAutocomplete; }
            set
            {
                if (ReferenceEquals(_textAutocomplete, value))
                    return;
                _textAutocomplete = value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.ITextAutocompleteAssociation.TextAutocomplete");
                OnPropertyChanged("TextAutocomplete");
            }
        }

        private TextAutocomplete _textAutocomplete;

        public int TextAutocompleteId
        {
            get { return _textAutocompleteId; }
            set
            {
                if (_textAutocompleteId == value)
                    return;
                _textAutocompleteId = value;
                IsChanged = true;
                OnPropertyChanged("TextAutocompleteId");
            }
        }

        private int _textAutocompleteId;

        public virtual User User
        {
            get { return _user; }
            set
            {
                if (ReferenceEquals(_user, value))
                    return;
                _user = value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.ITextAutocompleteAssociation.User");
                OnPropertyChanged("User");
            }
        }

        private User _user;

        public int UserId
        {
            get { return _userId; }
            set
            {
                if (_userId == value)
                    return;
                _userId = value;
                IsChanged = true;
                OnPropertyChanged("UserId");
            }
        }

        private int _userId;

        /// <summary>
        /// An ITextAutocomplete that is not a TextAutocomplete converts to null and clears the link
        /// instead of throwing.
        /// </summary>
        ITextAutocomplete ITextAutocompleteAssociation.TextAutocomplete
        {
            get { return TextAutocomplete; }
            set
            {
                if (ReferenceEquals(TextAutocomplete, value))
                    return;
                // The public setter already sets IsChanged and raises both notifications before
                // the lines below run.
                TextAutocomplete = value as TextAutocomplete;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.ITextAutocompleteAssociation.TextAutocomplete");
            }
        }

        /// <summary>
        /// Same conversion as above: an IUser that is not a User leaves User null.
        /// </summary>
        IUser ITextAutocompleteAssociation.User
        {
            get { return User; }
            set
            {
                if (ReferenceEquals(User, value))
                    return;
                User = value as User;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.ITextAutocompleteAssociation.User");
            }
        }
    }
}

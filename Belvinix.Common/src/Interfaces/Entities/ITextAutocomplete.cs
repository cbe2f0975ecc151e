/*
 * Maps a shortcut to a text and keeps read-only associations with users, which change only through
 * AddAssociation and RemoveAssociation.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface ITextAutocomplete : IEntity, INotifyPropertyChanged
  {
    string Shortcut { get; set; }
    string Text { get; set; }

    IEnumerable<ITextAutocompleteAssociation> Associations { get; }

    void AddAssociation(ITextAutocompleteAssociation association);
    void RemoveAssociation(ITextAutocompleteAssociation association);
  }
}

/*
 * Links an autocomplete entry to a user, both required and held as navigation property plus id.
 */
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface ITextAutocompleteAssociation :IEntity, INotifyPropertyChanged
  {
    ITextAutocomplete TextAutocomplete { get; set; }
    int TextAutocompleteId { get; set; }

    IUser User { get; set; }
    int UserId { get; set; }
  }
}

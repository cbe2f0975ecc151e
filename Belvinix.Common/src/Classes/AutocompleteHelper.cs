using System.Collections.Generic;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Classes
{
    /// <summary>
    /// The text shortcuts of the signed-in user, which the autocomplete plugin expands.
    /// </summary>
    public static class AutocompleteHelper
    {
        public static IList<ITextAutocomplete> Entries { get; set; } = new List<ITextAutocomplete>();
    }
}

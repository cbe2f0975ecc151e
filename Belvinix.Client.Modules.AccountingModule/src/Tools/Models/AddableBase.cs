/*
 * Base for addable entries that wrap a service, start with SuggestionSource.Pinned, and leave
 * TypeIndex and DisplayText to subclasses.
 */
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Client.Modules.AccountingModule.Tools.Models
{
    public abstract class AddableBase
    {
        public IService Service { get; private set; }
        public SuggestionSource Source { get; set; }
        public abstract int TypeIndex { get; }
        public abstract string DisplayText { get; }

        protected AddableBase(IService service)
        {
            this.Service = service;
            this.Source = SuggestionSource.Pinned;
        }

        public virtual bool Filter(string pattern)
        {
            // Case-insensitive substring match; blank display text never matches, and an empty
            // pattern matches any non-blank text.
            return !string.IsNullOrWhiteSpace(this.DisplayText) && this.DisplayText.ToLower().Contains(pattern.ToLower());
        }
    }
}

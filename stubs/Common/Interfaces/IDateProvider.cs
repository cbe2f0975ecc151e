// Stand-in for the maker's date source, injected where "today" must be replaceable.
using System;

namespace Common.Interfaces
{
    public interface IDateProvider
    {
        DateTime Today { get; }
    }
}

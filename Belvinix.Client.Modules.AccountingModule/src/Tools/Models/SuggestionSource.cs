/*
 * Tags a suggestion's origin; None uses -1, the rest number from 0.
 */
namespace Belvinix.Client.Modules.AccountingModule.Tools.Models
{
    public enum SuggestionSource
    {
        None = -1,
        Patient = 0,
        FrequentlyUsed = 1,
        Pinned = 2,
        Favourite = 3,
        Search = 4
    }
}

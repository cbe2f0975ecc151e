using Belvinix.Common.Enumerations;

namespace Belvinix.Common.Classes
{
    /// <summary>
    /// The side picked in the side selection: one side, or both.
    /// </summary>
    public class SideTypeResult
    {
        public bool IsBoth { get; set; }

        public SideType Side { get; set; }
    }
}

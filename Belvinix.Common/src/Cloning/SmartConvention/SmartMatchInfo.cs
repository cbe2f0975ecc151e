/*
 * Bundles one source object and one target object with a reflected property of each, so the four
 * travel together as one value.
 */
using System.Reflection;

namespace Belvinix.Common.Cloning.SmartConvention
{
    public class SmartMatchInfo
    {
        public PropertyInfo SourceProp { get; set; }
        public PropertyInfo TargetProp { get; set; }
        public object Source { get; set; }
        public object Target { get; set; }
    }
}

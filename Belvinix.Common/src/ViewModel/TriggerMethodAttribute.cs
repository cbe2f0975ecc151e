using System;

namespace Belvinix.Common.ViewModel
{
    /// <summary>
    /// On a view model property: the named method runs whenever the property announces a change,
    /// with the new value as argument when PassValueToMethod is set.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class TriggerMethodAttribute : Attribute
    {
        public TriggerMethodAttribute(string methodName)
        {
            MethodName = methodName;
        }

        public string MethodName { get; }

        public bool PassValueToMethod { get; set; }
    }
}

/*
 * String-keyed bag of argument values of any type.
 */
using System.Collections.Generic;

namespace Belvinix.Common.Data.ComplexTypes
{
    // ReSharper disable once UnusedMember.Global
    public class ActionArguments
    {
        public Dictionary<string, object> Arguments { get; }

        /// <summary>
        /// The property is get-only, so the dictionary is created here and callers can only add
        /// entries to it.
        /// </summary>
        public ActionArguments()
        {
            Arguments = new Dictionary<string, object>();
        }
    }
}

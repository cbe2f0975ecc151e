/*
 * Marks the mode a form runs in, New (0), Edit (1) or Show (2), as Enumeration instances.
 * Undefined holds a null value when no mode is set.
 */
using System;

namespace Belvinix.Common.Enumerations
{
    public class FormModeType : Enumeration
    {
        public FormModeType()
        {
        }

        private FormModeType(int? value, String displayName) : base(value, displayName)
        {
        }

        public static FormModeType Undefined = new FormModeType(null, "Undefined");
        public static FormModeType New = new FormModeType(0, "New");
        public static FormModeType Edit = new FormModeType(1, "Edit");
        public static FormModeType Show = new FormModeType(2, "Show");
    }
}

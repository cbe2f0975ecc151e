/*
 * Names the drug catalog identifiers Pharmacode (0), Swissmedic (1) and EAN (2) as Enumeration
 * instances. Unknown carries a null value, and only the private constructor sets values.
 */
using System;

namespace Belvinix.Common.Enumerations
{
    public class DrugCatalogType : Enumeration
    {
        private DrugCatalogType(int? value, String displayName) : base(value, displayName)
        {
        }

        public DrugCatalogType()
        {
        }

        public static DrugCatalogType Unknown = new DrugCatalogType(null, "Unknown");
        public static DrugCatalogType Pharmacode = new DrugCatalogType(0, "Pharmacode");
        public static DrugCatalogType Swissmedic = new DrugCatalogType(1, "Swissmedic");
        public static DrugCatalogType Ean = new DrugCatalogType(2, "EAN");
    }
}

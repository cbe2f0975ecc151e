using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Services;

namespace Belvinix.DataAccess
{
    /// <summary>
    /// The town of a Swiss postal code, from the table SwissZips.csv shipped in this assembly
    /// ("zip;town" a line). The table is small: the cantons' capitals and a few more towns,
    /// not the whole postal register; a code it lacks leaves the address as it is.
    /// </summary>
    public class ZipLookupService : IZipLookupService
    {
        private static readonly Lazy<Dictionary<string, string>> Towns = new Lazy<Dictionary<string, string>>(() =>
        {
            using (var reader = new StreamReader(typeof(ZipLookupService).Assembly.GetManifestResourceStream("Belvinix.DataAccess.SwissZips.csv"), Encoding.UTF8))
                return reader.ReadToEnd().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(line => line.Split(';')).ToDictionary(parts => parts[0], parts => parts[1]);
        });

        public void ApplyToAddress(string zip, IAddress address)
        {
            string town;
            if (zip != null && Towns.Value.TryGetValue(zip.Trim(), out town))
                address.City = town;
        }
    }
}

/*
 * Pairs a category name with its document templates as a plain, settable data holder.
 */
using System.Collections.Generic;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Client.Modules.Reporting.Tools
{
    public class CategoryWithTemplates
    {
        public string Category { get; set; }
        public IEnumerable<IDocumentTemplate> Templates { get; set; }
    }
}

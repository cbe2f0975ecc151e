/*
 * Builds a DocumentTemplateCategory for tests with only its name set.
 */
using Belvinix.Common.Data.Entities;

namespace TestData.Builders
{
    public class DocumentTemplateCategoryBuilder : BuilderBase<DocumentTemplateCategory, DocumentTemplateCategoryBuilder>
    {
        public DocumentTemplateCategoryBuilder()
        {
            Entity = new DocumentTemplateCategory
            {
                Name = "Category"
            };
        }
    }
}

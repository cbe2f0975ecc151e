/*
 * Builds a FileCategory test entity with only its category name preset to "Common"; other fields
 * keep their defaults.
 */
using Belvinix.Common.Data.Entities;

namespace TestData.Builders
{
    public class FileCategoryBuilder : BuilderBase<FileCategory, FileCategoryBuilder>
    {
        public FileCategoryBuilder()
        {
            Entity = new FileCategory
            {
                CategoryName = "Common"
            };
        }
    }
}

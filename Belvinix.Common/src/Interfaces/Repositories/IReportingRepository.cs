using System.Collections.Generic;
using System.Threading.Tasks;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Interfaces.Repositories
{
    /// <summary>
    /// Interface representing the set of methods to handle report related data (ui, logic and db of <see cref="IDocumentTemplate"/>.
    /// </summary>
    public interface IReportingRepository: IRepository
    {
        /// <summary>
        /// Gets a document template for edit.
        /// </summary>
        /// <param name="id">The id of the document template to be edited.</param>
        Task<IDocumentTemplate> GetTemplateForEdit(int id);

        /// <summary>
        /// Creates a new document and returns the destination file name.
        /// </summary>
        /// <param name="templateId">Unique identifier of the document template.</param>
        /// <param name="patientId">Unique identifier of the patient.</param>
        /// <param name="types">Collection of the types of entities.</param>
        /// <param name="ids">Collection of the entity ids.</param>
        /// <param name="language">The language code.</param>
        Task<int> CreateDocument(int templateId, int patientId, int?[] types, int[] ids, string language);

        /// <summary>
        /// Gets the document templates for the list including the categories.
        /// </summary>
        Task<IEnumerable<IDocumentTemplate>> GetTemplatesForList();

        /// <summary>
        /// Gets the document templates for the list including their templates.
        /// </summary>
        Task<IEnumerable<IDocumentTemplateCategory>> GetTemplateCategoriesForList();

        /// <summary>
        /// Gets all the contacts in the database.
        /// </summary>
        Task<IEnumerable<IContact>> GetAllContacts();

        /// <summary>
        /// Deletes a contact from the database.
        /// </summary>
        /// <param name="contact">The contact to delete.</param>
        Task DeleteContact(IContact contact);

        /// <summary>
        /// Gets the patient insurances for a patient.
        /// </summary>
        /// <param name="patientId">The patient whos insurances are to be retrieved.</param>
        Task<IEnumerable<IPatientInsurance>> GetPatientInsurancesForPatient(int patientId);

        /// <summary>
        /// Creates a template with the given name in the given category and returns the id of the
        /// new template.
        /// </summary>
        Task<int> CreateTemplate(string name, int categoryId);

        /// <summary>
        /// Copies the template with the given id, using the given language code, and returns the id
        /// of the copy.
        /// </summary>
        Task<int> CopyTemplate(int id, string lang);

        /// <summary>
        /// Removes the template. Unlike DeleteContact, this takes the entity itself, so pass an
        /// instance this repository has loaded.
        /// </summary>
        Task RemoveTemplate(IDocumentTemplate template);

        /// <summary>
        /// Builds a document from a named file, filling each variable with the entity id mapped to
        /// its name, and returns a string result. CreateDocument, in contrast, returns an int.
        /// </summary>
        Task<string> CreateSpecialDocument(string filename, Dictionary<string, int> variables, string language);
    }
}

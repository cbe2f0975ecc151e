/*
 * Describes the report named "OpAgenda" for one operation day and asks the reporting repository to
 * render it. The constructor stores the day's Id under the key "OperationDay:Day".
 * CreateSpecialDocument then passes the file name, these variables and the current ISO language
 * string to the repository, and returns the string it yields.
 */
namespace Belvinix.Client.Modules.AgendaModule.Tools
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using Belvinix.Common.Interfaces.ComplexTypes;
    using Belvinix.Common.Interfaces.Entities;
    using Belvinix.Common.Interfaces.Repositories;
    using Belvinix.Common.Interfaces.Services;

    public class OpAgendaDocument : ISpecialDocument
    {
        public string FileName { get; set; }

        public Dictionary<string, int> Variables { get; set; }

        public OpAgendaDocument(IOperationDay od)
        {
            this.Variables = new Dictionary<string, int>
            {
                { "OperationDay:Day", od.Id }
            };
            this.FileName = "OpAgenda";
        }

        public async Task<string> CreateSpecialDocument(IReportingRepository reportingRepository, ILanguageService languageService)
        {
            return await reportingRepository.CreateSpecialDocument(this.FileName, this.Variables, languageService.CurrentLanguageStringIso);
        }
    }
}

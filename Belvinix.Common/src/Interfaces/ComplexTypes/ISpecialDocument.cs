using System.Collections.Generic;
using System.Threading.Tasks;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;

namespace Belvinix.Common.Interfaces.ComplexTypes
{
  /// <summary>
  /// A document that the reporting server renders from a fixed template and variables.
  /// </summary>
  public interface ISpecialDocument
  {
    string FileName { get; set; }
    Dictionary<string, int> Variables { get; set; }

    Task<string> CreateSpecialDocument(IReportingRepository reportingRepository, ILanguageService languageService);
  }
}

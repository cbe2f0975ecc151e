/*
 * Declares the dialogs that the ophthalmology consultation screens can await: keratometry editing,
 * consultation editing, data import and export, and drug selection for injections or drops.
 */
using System.Threading.Tasks;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Services;

namespace Belvinix.Client.Modules.ConsultationOphtModule.ChildWindowService
{
    public interface IOphtChildWindowService
    {
        /// <summary>
        /// Returns the measurement from the dialog; the implementation yields null unless the user
        /// confirms.
        /// </summary>
        Task<IOphtKeratometry> DisplayKeratometryDetail(FormModeType formMode, IOphtKeratometry edit,
            IConsultationRepository repository);

        Task EditConsultation(IOphtConsultation consultation, IAuthService authService);
        Task<bool> ImportData();
        Task<IDeviceInfo> ExportData();
        Task<IService> SelectInjection();
        Task<IService> SelectDrop();
    }
}

/*
 * Shows the signed-in user's undone to-dos, ordered by Date, and offers commands that change them.
 * LoadData and Refresh both load the to-dos through GetTodos, which replaces AllItems with a new
 * sorted list. Adding, editing and ticking a to-do all await their dialog or repository call and
 * then call Refresh, so the list is reloaded after each action. Clicking a to-do puts its patient
 * id into the shared patient repository and then navigates to the patient editor.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using Belvinix.Client.Modules.UserModule.ChildWindowService;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Ninject;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.ViewModel;
using TestData.Builders;

namespace Belvinix.Client.Modules.UserModule.ViewModels
{
    /// <summary>
    /// Lists the signed-in user's open to-dos, ordered by date, with shortcuts to tick one, add one,
    /// edit one or open its patient.
    /// </summary>
    public class HomeTodoPanelVM : ViewModelBase
    {
        private readonly IUserRepository _userRepository;
        private readonly IAuthService _authService;
        private readonly IPatientRepository _patientRepository;
        private readonly IUserChildWindowService _userChildWindowService;
        /// <summary>
        /// Always replaced as a whole, never changed in place.
        /// </summary>
        private IEnumerable<ITodo> allItems;
        private RelayCommand<ITodo> tickTodoCommand;
        private RelayCommand newTodoCommand;
        private RelayCommand<ITodo> clickCommand;
        private RelayCommand<ITodo> editTodoCommand;

        public IEnumerable<ITodo> AllItems
        {
            get { return allItems; }
            set
            {
                // Reference comparison: each call to GetTodos builds a new list, so every reload
                // raises the notification even when the contents are the same.
                if (allItems == value)
                {
                    return;
                }

                allItems = value;
                OnPropertyChanged(nameof(AllItems));
            }
        }

        public RelayCommand<ITodo> TickTodoCommand
        {
            get { return tickTodoCommand; }
            set
            {
                if (Equals(tickTodoCommand, value))
                {
                    return;
                }

                tickTodoCommand = value;
                OnPropertyChanged(nameof(TickTodoCommand));
            }
        }

        public RelayCommand NewTodoCommand
        {
            get { return newTodoCommand; }
            set
            {
                if (Equals(newTodoCommand, value))
                {
                    return;
                }

                newTodoCommand = value;
                OnPropertyChanged(nameof(NewTodoCommand));
            }
        }

        public RelayCommand<ITodo> ClickCommand
        {
            get { return clickCommand; }
            set
            {
                if (Equals(clickCommand, value))
                {
                    return;
                }

                clickCommand = value;
                OnPropertyChanged(nameof(ClickCommand));
            }
        }

        public RelayCommand<ITodo> EditTodoCommand
        {
            get { return editTodoCommand; }
            set
            {
                if (Equals(editTodoCommand, value))
                {
                    return;
                }

                editTodoCommand = value;
                OnPropertyChanged(nameof(EditTodoCommand));
            }
        }

        public HomeTodoPanelVM(IUserRepository userRepository, IAuthService authService, IPatientRepository patientRepository, IUserChildWindowService userChildWindowService)
        {
            _userRepository = userRepository;
            _authService = authService;
            _patientRepository = patientRepository;
            _userChildWindowService = userChildWindowService;
            NewTodoCommand = new RelayCommand(NewTodo);
            TickTodoCommand = new RelayCommand<ITodo>(TickTodo);
            ClickCommand = new RelayCommand<ITodo>(SelectPatient);
            EditTodoCommand = new RelayCommand<ITodo>(EditTodo);
            RegisterHomePanelEvents();
        }

        public HomeTodoPanelVM()
        {
            // Fills AllItems with fixed items only in design mode; at run time this constructor
            // sets nothing.
            if (IsInDesignMode)
            {
                GenerateTestData();
            }
        }

        /// <summary>
        /// When no user is signed in, nothing is loaded and AllItems keeps its previous value
        /// without an error.
        /// </summary>
        public override async Task LoadData()
        {
            try
            {
                IsBusy = true;
                if (_authService.AuthenticatedUser != null)
                {
                    var userId = _authService.AuthenticatedUser.Id;
                    await GetTodos(userId);
                }
            }
            catch (System.Exception e)
            {

                ChildWindowService.ShowLoadingErrorWindow(e);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Async void, so the command handlers can start it without awaiting; load errors are shown
        /// here and do not reach the caller.
        /// </summary>
        private async void Refresh()
        {
            try
            {
                IsBusy = true;
                var userId = _authService.AuthenticatedUser.Id;
                await GetTodos(userId);
            }
            catch (System.Exception e)
            {

                ChildWindowService.ShowLoadingErrorWindow(e);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task GetTodos(int userId)
        {
            // OrderBy is a stable sort, so to-dos with equal dates keep the repository's order.
            // Dates of the 3rd, 1st and 2nd become 1st, 2nd, 3rd. ToList gives the view a fixed
            // list to iterate.
            var alltodos = (await _userRepository.GetUndoneTodosForUser(userId));
            AllItems =
                alltodos
                    .OrderBy(x => x.Date)
                    .ToList();
        }

        /// <summary>
        /// The list is reloaded once the dialog has closed, whether the todo was saved or not.
        /// </summary>
        private async void NewTodo()
        {
            await NavigationService.ToNewTodo();
            Refresh();
        }

        /// <summary>
        /// Reloads once the edit dialog has closed, whatever the outcome.
        /// </summary>
        private async void EditTodo(ITodo todo)
        {
            await _userChildWindowService.EditTodo(todo.Id);
            Refresh();
        }

        /// <summary>
        /// Errors from the confirmation or from TickTodo are shown as saving errors; errors in the
        /// reload that follows are handled inside Refresh.
        /// </summary>
        private async void TickTodo(ITodo todo)
        {
            try
            {
                // Declining the confirmation leaves the to-do and the list unchanged.
                if (await ChildWindowService.ShowYesNoWindowAsync(Strings.TickTodoWarning, Strings.TickTodoWarningMessage))
                {
                    await _userRepository.TickTodo(todo.Id);
                    Refresh();
                }
            }
            catch (System.Exception e)
            {

                ChildWindowService.ShowSavingErrorWindow(e);
            }
        }

        private void SelectPatient(ITodo todo)
        {
            // Does nothing for a null to-do, a null PatientId or a PatientId of 0; the
            // null-conditional operator makes a null to-do yield a null PatientId.
            if (todo?.PatientId == null || todo.PatientId == 0)
            {
                return;
            }
            // The id must be set before navigation, because the patient editor reads it from this
            // shared repository.
            _patientRepository.SelectedPatientId= todo.PatientId.Value;
            NavigationService.ToEditPatient();
        }

        private void GenerateTestData()
        {
            AllItems = new TodoBuilder().Get(3);
        }
    }
}

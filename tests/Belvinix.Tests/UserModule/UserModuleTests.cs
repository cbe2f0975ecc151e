using System;
using System.Linq;
using System.Threading.Tasks;
using Belvinix.Client.Modules.UserModule.ChildWindowService;
using Belvinix.Client.Modules.UserModule.ViewModels;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Events;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Tests.Common;
using Microsoft.Practices.Prism.PubSubEvents;
using Moq;
using Ninject;
using Xunit;

namespace Belvinix.Tests.UserModule
{
    /// <summary>
    /// The paths that ask a question or show an error first (ticking a todo, a new user's save, the
    /// password dialog's empty and mismatch checks) open a dialog before their work: they are read,
    /// not tested, since the window service has a WPF type, which Mono cannot load.
    /// </summary>
    [Collection(KernelCollection.Name)]
    public class UserModuleTests
    {
        /// <summary>
        /// xUnit builds a fresh class instance per test, so these mocks and their setups never
        /// carry over between tests.
        /// </summary>
        private readonly Mock<IUserRepository> _users = new Mock<IUserRepository>();
        private readonly Mock<IAuthService> _auth = new Mock<IAuthService>();
        private readonly IUser _me = Mock.Of<IUser>(u => u.Id == 3);

        public UserModuleTests()
        {
            _auth.Setup(a => a.AuthenticatedUser).Returns(_me);
        }

        [Fact]
        public void TheFooterShowsTheUserAndSwitchesTheLanguage()
        {
            using (new KernelScope())
            {
                var language = new Mock<ILanguageService>();
                language.Setup(l => l.CurrentLanguageString).Returns("de-CH");
                // The callback re-stubs CurrentLanguageString, so after ChangeLanguage("fr-CH")
                // the mock reports the new language; the later IsFrench check relies on the view
                // model reading it again.
                language.Setup(l => l.ChangeLanguage("fr-CH")).Callback(() => language.Setup(l => l.CurrentLanguageString).Returns("fr-CH"));
                var vm = new FooterVM(language.Object, _auth.Object);

                // Passing null shows the footer takes its state from the services, not from the
                // navigation context.
                vm.OnNavigatedTo(null);
                Assert.True(vm.IsGerman);
                Assert.Same(_me, vm.User);

                vm.ChangeLanguageCommand.Execute("fr-CH");
                Assert.Equal((false, true), (vm.IsGerman, vm.IsFrench));
            }
        }

        [Fact]
        public void TheTodoPanelListsTheUsersOpenTodosByDateAndOpensATodosPatient()
        {
            using (var scope = new KernelScope())
            {
                var navigation = new Mock<INavigationService>();
                // The constructor takes no navigation service, so rebinding it in the scope's
                // kernel is how the view model's navigation reaches this mock.
                scope.Kernel.Rebind<INavigationService>().ToConstant(navigation.Object);
                var later = new Todo { Id = 1, Date = new DateTime(2024, 5, 2), PatientId = 8 };
                var earlier = new Todo { Id = 2, Date = new DateTime(2024, 5, 1) };
                _users.Setup(u => u.GetUndoneTodosForUser(3)).ReturnsAsync(new ITodo[] { later, earlier });
                var patients = new Mock<IPatientRepository>();
                var vm = new HomeTodoPanelVM(_users.Object, _auth.Object, patients.Object, null);

                // The panel fills its list in response to this event, published through the scope
                // kernel's aggregator.
                scope.Kernel.Get<IEventAggregator>().GetEvent<HomeScreenLoadedEvent>().Publish(null);
                vm.ClickCommand.Execute(earlier);
                vm.ClickCommand.Execute(later);

                // AllItems comes out in ascending Date order, the reverse of the repository's
                // order.
                Assert.Equal(new ITodo[] { earlier, later }, vm.AllItems);
                patients.VerifySet(p => p.SelectedPatientId = 8, Times.Once);
                navigation.Verify(n => n.ToEditPatient(null), Times.Once);
            }
        }

        [Fact]
        public void TheTodoListReloadsOnceTheDialogOfANewOrAnEditedTodoHasClosed()
        {
            using (var scope = new KernelScope())
            {
                // Unfinished task sources keep both dialogs open, so the test decides when each
                // counts as closed.
                var newTodo = new TaskCompletionSource<object>();
                var editedTodo = new TaskCompletionSource<object>();
                scope.Navigation.Setup(n => n.ToNewTodo()).Returns(newTodo.Task);
                var dialogs = new Mock<IUserChildWindowService>();
                dialogs.Setup(d => d.EditTodo(2)).Returns(editedTodo.Task);
                _users.Setup(u => u.GetUndoneTodosForUser(3)).ReturnsAsync(new ITodo[0]);
                var vm = new HomeTodoPanelVM(_users.Object, _auth.Object, null, dialogs.Object);

                vm.NewTodoCommand.Execute(null);
                vm.EditTodoCommand.Execute(new Todo { Id = 2 });
                // Opening the dialogs alone must not reload the list.
                _users.Verify(u => u.GetUndoneTodosForUser(3), Times.Never);
                newTodo.SetResult(null);
                editedTodo.SetResult(null);

                // One reload per closed dialog gives exactly two calls.
                _users.Verify(u => u.GetUndoneTodosForUser(3), Times.Exactly(2));
            }
        }

        [Fact]
        public async Task ANewTodoIsDatedTodayByTheUserAddedAndSaved()
        {
            using (new KernelScope())
            {
                var todo = new Todo { PatientId = 8 };
                var factory = new Mock<IEntityFactory>();
                factory.Setup(f => f.Create<ITodo>()).Returns(todo);
                _users.Setup(u => u.GetAllActive<IUser>()).ReturnsAsync(new[] { _me });
                var vm = new TodoDetailVM(_users.Object, _auth.Object, factory.Object, null, null);
                // Holds the DialogResult of the close request and stays null if no close is
                // requested.
                bool? closed = null;
                vm.CloseRequested += (s, e) => closed = e.DialogResult;

                await vm.OnNavigatedToAsync(null);
                vm.ClearPatientCommand.Execute(null);
                todo.Text = "Befund nachfragen";
                vm.SaveCommand.Execute(null);

                // The view model fills these, not the test: today's date, the authenticated user's
                // Id 3, and null after clearing the patient.
                Assert.Equal((DateTime.Today, 3, (int?)null), (todo.Date, todo.CreatorId, todo.PatientId));
                _users.Verify(u => u.Add<ITodo>(todo), Times.Once);
                _users.Verify(u => u.Save(), Times.Once);
                Assert.True(closed);
            }
        }

        [Fact]
        public async Task AnEditedUserGetsItsNewPasswordsAndIsSavedWithoutBeingAdded()
        {
            using (new KernelScope())
            {
                var user = new User { Id = 4, Username = "anna", Token = "AN", Password = "alt" };
                var doctor = new Doctor { Id = 6 };
                _users.Setup(u => u.GetUsersForEdit()).ReturnsAsync(new IUser[] { user, doctor });
                _users.Setup(u => u.GetDignitySectionsForEdit()).ReturnsAsync(new IDignitySection[0]);
                var dialogs = new Mock<IUserChildWindowService>();
                // Setups match only these exact arguments, so the assertions prove the statistics
                // command passes true and the ordinary one false, each with the selected user's
                // Id.
                dialogs.Setup(d => d.ShowPasswordWindow(4, false, false)).ReturnsAsync("neu");
                dialogs.Setup(d => d.ShowPasswordWindow(6, true, false)).ReturnsAsync("statistik");
                var cache = new Mock<ICacheRepository>();
                var vm = new UserAdminVM(_users.Object, new Mock<IEntityFactory>().Object, dialogs.Object, cache.Object);
                await vm.OnNavigatedToAsync(null);

                // Both password commands act on SelectedUser, so the selection is switched before
                // each one.
                vm.SelectedUser = doctor;
                vm.ChangeStatisticsPasswordCommand.Execute(null);
                vm.SelectedUser = user;
                vm.ChangePasswordCommand.Execute(null);
                vm.SaveCommand.Execute(null);

                Assert.Equal(("statistik", "neu"), (doctor.StatisticsPassword, user.Password));
                _users.Verify(u => u.Add<IUser>(It.IsAny<IUser>()), Times.Never);
                _users.Verify(u => u.Save(), Times.Once);
                // Two loads: one on navigation and one after Save, which also leaves the selection
                // cleared, as checked below.
                _users.Verify(u => u.GetUsersForEdit(), Times.Exactly(2));
                cache.Verify(c => c.UpdateCache(), Times.Once);
                Assert.Null(vm.SelectedUser);
            }
        }

        [Fact]
        public void ThePasswordDialogHashesTheNewPasswordOnceTheOldOneIsConfirmed()
        {
            using (new KernelScope())
            {
                _users.Setup(u => u.Hash("neu")).ReturnsAsync("hash");
                _users.Setup(u => u.CheckStatisticsPassowrd(6, "alt")).ReturnsAsync(true);
                // The first dialog has no old password to confirm, while the second must pass
                // CheckStatisticsPassowrd for user 6 before hashing.
                var newUser = new AskPasswordVM(0, false, true, _users.Object) { NewPassword1 = "neu", NewPassword2 = "neu" };
                var statistics = new AskPasswordVM(6, true, false, _users.Object) { OldPassword = "alt", NewPassword1 = "neu", NewPassword2 = "neu" };
                var closed = 0;
                // Only closes with DialogResult true are counted, so a total of 2 means both
                // dialogs succeeded.
                newUser.CloseRequested += (s, e) => closed += e.DialogResult == true ? 1 : 0;
                statistics.CloseRequested += (s, e) => closed += e.DialogResult == true ? 1 : 0;

                newUser.ChangeCommand.Execute(null);
                statistics.ChangeCommand.Execute(null);

                Assert.Equal(("hash", "hash", 2), (newUser.Hash, statistics.Hash, closed));
                // Neither dialog may use the ordinary password check: one has no old password, and
                // the other uses the statistics check.
                _users.Verify(u => u.CheckPassword(It.IsAny<int>(), It.IsAny<string>()), Times.Never);
            }
        }
    }
}

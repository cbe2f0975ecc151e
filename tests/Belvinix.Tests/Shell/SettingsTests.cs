/*
 * Tests SettingsConfirmation.ConfirmInTurn, which asks the settings view models in a list one
 * after another and reports a single answer. A UserAdminVM with no pending changes agrees to
 * leave, a null entry is passed over, and the first view model that keeps its edits ends the round
 * with false, so view models after it are never asked.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belvinix.Client.Modules.UserModule.ChildWindowService;
using Belvinix.Client.Modules.UserModule.ViewModels;
using Belvinix.Client.Views;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Tests.Common;
using Microsoft.Practices.Prism.Regions;
using Moq;
using Xunit;

namespace Belvinix.Tests.Shell
{
    /// <summary>
    /// A view model with pending edits asks through a dialog, which cannot open here (the window
    /// service has a WPF type, which Mono cannot load):
    /// the one that keeps its edits answers as that dialog's cancel does.
    /// </summary>
    [Collection(KernelCollection.Name)]
    public class SettingsTests
    {
        /// <summary>
        /// The two calls give one answer each: false when a view model keeps its edits, true when
        /// all agree.
        /// </summary>
        [Fact]
        public async Task LeavingTheSettingsAsksEachSettingsViewModelInTurnUntilOneKeepsItsEdits()
        {
            using (new KernelScope())
            {
                var users = new Mock<IUserRepository>();
                // Empty lists give the view model nothing to edit, and the mock reports no pending
                // changes.
                users.Setup(u => u.GetUsersForEdit()).ReturnsAsync(new IUser[0]);
                users.Setup(u => u.GetDignitySectionsForEdit()).ReturnsAsync(new IDignitySection[0]);
                var userAdmin = new UserAdminVM(users.Object, null, new Mock<IUserChildWindowService>().Object, null);
                // Loads the view model's lists; it does not read the navigation context.
                await userAdmin.OnNavigatedToAsync(null);
                var keepsEdits = new Mock<IConfirmNavigationRequest>();
                // Answers false through the callback, as the cancel of a dialog would.
                keepsEdits.Setup(v => v.ConfirmNavigationRequest(null, It.IsAny<Action<bool>>())).Callback<NavigationContext, Action<bool>>((c, answer) => answer(false));
                var after = new Mock<IConfirmNavigationRequest>();
                var answers = new List<bool>();

                // userAdmin agrees, null is passed over and keepsEdits answers false, so after is
                // never reached.
                SettingsConfirmation.ConfirmInTurn(new object[] { userAdmin, null, keepsEdits.Object, after.Object }, null, answers.Add);
                SettingsConfirmation.ConfirmInTurn(new object[] { userAdmin }, null, answers.Add);

                Assert.Equal(new[] { false, true }, answers);
                // HasChanges is asked once per round, each time userAdmin is reached.
                users.Verify(u => u.HasChanges(), Times.Exactly(2));
                after.Verify(v => v.ConfirmNavigationRequest(It.IsAny<NavigationContext>(), It.IsAny<Action<bool>>()), Times.Never);
            }
        }
    }
}

using System;
using System.Threading.Tasks;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using TrackR.Common.Interfaces;

namespace Belvinix.Common.Services
{
    /// <summary>
    /// Signs a user in against the user repository. The repository is taken from the kernel at each
    /// call, so it uses the server address saved just before the login.
    /// </summary>
    public class AuthService : IAuthService
    {
        public IUser AuthenticatedUser { get; private set; }

        /// <summary>
        /// No outside sign-in service is used, so there is no behaviour to hand on.
        /// </summary>
        public IAuthBehavior AuthBehavior => null;

        public bool IsAuthenticated => AuthenticatedUser != null;

        public event EventHandler<AuthenticationChangedEventArgs> AuthenticationChanged;

        /// <summary>
        /// An unknown user or a wrong password fails.
        /// </summary>
        public async Task<bool> Login(string username, string password)
        {
            var users = BelvinixInject.Get<IUserRepository>();
            var user = await users.Get(username);
            if (user == null || !await users.CheckPassword(user.Id, password))
                return false;
            SetUser(user);
            return true;
        }

        public Task Logout()
        {
            SetUser(null);
            return Task.CompletedTask;
        }

        /// <summary>
        /// The user is loaded off the calling (UI) thread, so waiting for it cannot deadlock.
        /// </summary>
        public void InjectToken(string token, int authenticatedUserId = 1)
        {
            var users = BelvinixInject.Get<IUserRepository>();
            SetUser(Task.Run(() => users.Get<IUser>(authenticatedUserId)).GetAwaiter().GetResult());
        }

        private void SetUser(IUser user)
        {
            AuthenticatedUser = user;
            AuthenticationChanged?.Invoke(this, new AuthenticationChangedEventArgs(AuthBehavior));
        }
    }
}

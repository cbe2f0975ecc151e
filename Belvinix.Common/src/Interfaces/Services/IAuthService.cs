using System;
using System.Threading.Tasks;
using Belvinix.Common.Interfaces.Entities;
using TrackR.Common.Interfaces;

namespace Belvinix.Common.Interfaces.Services
{
    /// <summary>
    /// Interface for the authentication service.
    /// </summary>
    public interface IAuthService
    {
        /// <summary>
        /// Gets the user that is currently authenticated.
        /// </summary>
        IUser AuthenticatedUser { get; }

        /// <summary>
        /// Gets the behavior of the authentication service.
        /// </summary>
        IAuthBehavior AuthBehavior { get; }

        /// <summary>
        /// Gets whether the service is authenticated.
        /// </summary>
        bool IsAuthenticated { get; }

        #region Events

        /// <summary>
        /// If changed, occurs when the authentication of this service changes.
        /// </summary>
        event EventHandler<AuthenticationChangedEventArgs> AuthenticationChanged;
        #endregion

        #region Methods

        /// <summary>
        /// Logs the user into the service.
        /// </summary>
        /// <param name="username">The username that should be validated on the server.</param>
        /// <param name="password">The password in plain text that should be validated on the server.</param>
        /// <returns>An awaitable task for requesting the login to the server with true or false depending on success.</returns>
        Task<bool> Login(string username, string password);

        /// <summary>
        /// Logs the currently authenticated user out of the service.
        /// </summary>
        /// <returns>An awaitable task for requesting the logout on the client and server.</returns>
        Task Logout();

        /// <summary>
        /// Injects the given token as authenticated and informs server (auto-login feature of tomedo).
        /// Used when tomedo is starting the application by itself and logs in the user.
        /// </summary>
        /// <param name="token">The token that has been passed by tomedo.</param>
        /// <param name="authenticatedUserId">The database id of the user sent from tomedo.</param>
        void InjectToken(string token, int authenticatedUserId = 1);
        #endregion
    }
}

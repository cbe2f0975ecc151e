/*
 * Wraps an IUser as a .NET IIdentity, so principal-based code can read the user's name and
 * authentication state from it.
 */
using System;
using System.Security.Principal;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Classes
{
    public class BelvinixIdentity:IIdentity
    {
        public IUser User { get; private set; }
        public string Name { get { return User.Username; } }
        public string AuthenticationType { get; private set; }
        public bool IsAuthenticated { get; set; }
        /// <summary>
        /// A null user is rejected here because Name reads User.Username on every access.
        /// </summary>
        public BelvinixIdentity(IUser user, bool isAuthenticated)
        {
            if (user == null)
            {
                throw new ArgumentException("user");
            }
            User = user;
            AuthenticationType = "BelvinixAuth";
            IsAuthenticated = isAuthenticated;
        }
    }
}

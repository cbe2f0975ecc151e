/*
 * Event data carrying the IAuthBehavior given to its constructor, readable only afterwards.
 */
using System;
using TrackR.Common.Interfaces;

namespace Belvinix.Common.Interfaces.Services
{
    public class AuthenticationChangedEventArgs : EventArgs
    {
        public AuthenticationChangedEventArgs(IAuthBehavior authBehavior)
        {
            AuthBehavior = authBehavior;
        }

        public IAuthBehavior AuthBehavior { get; private set; }
    }
}

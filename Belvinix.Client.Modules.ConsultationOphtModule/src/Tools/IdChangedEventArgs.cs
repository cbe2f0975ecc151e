/*
 * Event arguments that carry an integer Id, fixed at construction because its setter is private.
 */
#region

using System;

#endregion

namespace Belvinix.Client.Modules.ConsultationOphtModule.Tools
{
    public class IdChangedEventArgs : EventArgs
    {
        public int Id { get; private set; }

        public IdChangedEventArgs(int id)
        {
            Id = id;
        }
    }
}

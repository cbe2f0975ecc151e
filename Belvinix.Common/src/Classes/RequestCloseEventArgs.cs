using System;

namespace Belvinix.Common.Classes
{
    /// <summary>
    /// A view model asks its window to close, with the dialog result to return.
    /// </summary>
    public class RequestCloseEventArgs : EventArgs
    {
        public RequestCloseEventArgs(bool? dialogResult)
        {
            DialogResult = dialogResult;
        }

        public bool? DialogResult { get; }
    }
}

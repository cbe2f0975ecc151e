// Stand-in for the maker's asynchronous command: Execute runs the async function; while it runs,
// CanExecute is false, so the command cannot be started twice.
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Common.Async
{
    public class AsyncRelayCommand<T> : ICommand
    {
        private readonly Func<T, Task> _execute;
        private bool _isExecuting;

        public AsyncRelayCommand(Func<T, Task> execute)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return !_isExecuting;
        }

        public async void Execute(object parameter)
        {
            if (!CanExecute(parameter))
                return;
            SetExecuting(true);
            try
            {
                await _execute(parameter == null ? default(T) : (T)parameter);
            }
            finally
            {
                SetExecuting(false);
            }
        }

        private void SetExecuting(bool isExecuting)
        {
            _isExecuting = isExecuting;
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class AsyncRelayCommand : AsyncRelayCommand<object>
    {
        public AsyncRelayCommand(Func<Task> execute) : base(parameter => execute())
        {
        }
    }
}

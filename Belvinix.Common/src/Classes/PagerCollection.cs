using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;

namespace Belvinix.Common.Classes
{
    /// <summary>
    /// Shows the items of a list one at a time (Current), with commands to create a new item through
    /// the registered creator and to remove the current one through the registered remover. A
    /// placeholder collection holds an item from elsewhere that is shown until the first real item
    /// is added.
    /// </summary>
    public class PagerCollection<T> : INotifyPropertyChanged, IDisposable where T : class
    {
        private T _current;
        private Func<T> _creator;
        private Func<Task<bool>> _remover;
        private Func<bool> _newEvaluator;
        private Func<bool> _editEvaluator;
        private Func<bool> _removeEvaluator;

        public PagerCollection(IEnumerable<T> items)
        {
            Collection = new ObservableCollection<T>(items);
            Current = Collection.Count > 0 ? Collection[0] : null;
            NewCommand = new RelayCommand(New, () => CanNew);
            RemoveCommand = new RelayCommand(async () => await Remove(), () => CanRemove);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #region properties

        public ObservableCollection<T> Collection { get; }

        /// <summary>
        /// True while Collection holds only a stand-in item, not one of the list's own.
        /// </summary>
        public bool IsPlaceholder { get; set; }

        public T Current
        {
            get { return _current; }
            set
            {
                if (ReferenceEquals(_current, value))
                    return;
                _current = value;
                OnPropertyChanged(nameof(Current));
                UpdateCanProperties();
            }
        }

        public bool CanNew => _creator != null && (_newEvaluator?.Invoke() ?? true);

        public bool CanEdit => Current != null && !IsPlaceholder && (_editEvaluator?.Invoke() ?? true);

        public bool CanRemove => _remover != null && Current != null && !IsPlaceholder && (_removeEvaluator?.Invoke() ?? true);

        public RelayCommand NewCommand { get; }

        public RelayCommand RemoveCommand { get; }

        #endregion

        #region registration

        public void RegisterCreator(Func<T> creator)
        {
            _creator = creator;
            UpdateCanProperties();
        }

        /// <summary>
        /// The remover deletes the current item elsewhere and answers whether it did.
        /// </summary>
        public void RegisterRemover(Func<Task<bool>> remover)
        {
            _remover = remover;
            UpdateCanProperties();
        }

        public void RegisterNewEvaluator(Func<bool> evaluator)
        {
            _newEvaluator = evaluator;
            UpdateCanProperties();
        }

        public void RegisterEditEvaluator(Func<bool> evaluator)
        {
            _editEvaluator = evaluator;
            UpdateCanProperties();
        }

        public void RegisterRemoveEvaluator(Func<bool> evaluator)
        {
            _removeEvaluator = evaluator;
            UpdateCanProperties();
        }

        #endregion

        #region methods

        /// <summary>
        /// Adds the item and shows it. A placeholder is dropped first.
        /// </summary>
        public void Add(T item)
        {
            if (IsPlaceholder)
            {
                IsPlaceholder = false;
                Collection.Clear();
            }
            Collection.Add(item);
            Current = item;
        }

        /// <summary>
        /// Re-reads the evaluators, and announces the Can properties and the commands' state.
        /// </summary>
        public void UpdateCanProperties()
        {
            foreach (var name in new[] { nameof(CanNew), nameof(CanEdit), nameof(CanRemove) })
                OnPropertyChanged(name);
            NewCommand?.RaiseCanExecuteChanged();
            RemoveCommand?.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Lets go of the registered creator, remover and evaluators, so the pager keeps no view model alive.
        /// </summary>
        public void Dispose()
        {
            _creator = null;
            _remover = null;
            _newEvaluator = null;
            _editEvaluator = null;
            _removeEvaluator = null;
        }

        private void New()
        {
            var item = _creator?.Invoke();
            if (item != null)
                Add(item);
        }

        private async Task Remove()
        {
            var item = Current;
            if (_remover == null || !await _remover())
                return;
            var index = Collection.IndexOf(item);
            Collection.Remove(item);
            Current = Collection.Count == 0 ? null : Collection[Math.Min(index, Collection.Count - 1)];
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}

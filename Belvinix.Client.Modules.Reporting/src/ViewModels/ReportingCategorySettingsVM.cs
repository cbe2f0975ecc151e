/*
 * Backs a settings screen for editing document template categories. LoadData fills Categories from
 * the reporting repository. Add and Remove change both the repository and the bound collection,
 * keeping the visible list and the repository's pending changes in step. Save validates the
 * categories before asking the repository to persist, while Cancel asks the user, cancels on the
 * repository and reloads the list. The parameterless constructor creates no repository or commands
 * and only fills sample data in design mode.
 */
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.ViewModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Belvinix.Client.Modules.Reporting.ViewModels
{
    public class ReportingCategorySettingsVM : ViewModelBase
    {
        /// <summary>
        /// Replaced by a new collection on every load, so the setter's change notification is what
        /// makes the view pick up the new instance.
        /// </summary>
        private ObservableCollection<IDocumentTemplateCategory> _categories;
        /// <summary>
        /// Text of the new-category input; Add reads it but leaves it unchanged, so adding twice
        /// creates two categories with the same name.
        /// </summary>
        private string _name;
        private readonly IReportingRepository _reportingRepository;
        private readonly IEntityFactory _entityFactory;
        private RelayCommand _saveCommand;
        private RelayCommand _cancelCommand;
        private RelayCommand _addCommand;
        private RelayCommand<IDocumentTemplateCategory> _removeCommand;

        /// <summary>
        /// Gets or sets the categories.
        /// </summary>
        public ObservableCollection<IDocumentTemplateCategory> Categories
        {
            get { return _categories; }
            set
            {
                if (_categories == value) return;
                _categories = value;
                OnPropertyChanged("Categories");
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                // Ordinal comparison means a change of letter case alone still counts as a change
                // and raises notification.
                if (string.Equals(_name, value, System.StringComparison.Ordinal)) return;
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Gets or sets the save command.
        /// </summary>
        public RelayCommand SaveCommand
        {
            get { return _saveCommand; }
            set
            {
                if (_saveCommand == value) return;
                _saveCommand = value;
                OnPropertyChanged("SaveCommand");
            }
        }

        /// <summary>
        /// Gets or sets the cancel command.
        /// </summary>
        public RelayCommand CancelCommand
        {
            get { return _cancelCommand; }
            set
            {
                if (_cancelCommand == value) return;
                _cancelCommand = value;
                OnPropertyChanged("CancelCommand");
            }
        }

        /// <summary>
        /// Gets or sets the add command.
        /// </summary>
        public RelayCommand AddCommand
        {
            get { return _addCommand; }
            set
            {
                if (_addCommand == value) return;
                _addCommand = value;
                OnPropertyChanged("AddCommand");
            }
        }

        /// <summary>
        /// Gets or sets the remove command.
        /// </summary>
        public RelayCommand<IDocumentTemplateCategory> RemoveCommand
        {
            get { return _removeCommand; }
            set
            {
                if (_removeCommand == value) return;
                _removeCommand = value;
                OnPropertyChanged("RemoveCommand");
            }
        }

        public ReportingCategorySettingsVM(IReportingRepository reportingRepository, 
            IEntityFactory entityFactory)
        {
            _reportingRepository = reportingRepository;
            _entityFactory = entityFactory;
            // Commands exist only on instances built with this constructor; the design-time
            // constructor leaves them all null.
            SaveCommand = new RelayCommand(Save);
            CancelCommand = new RelayCommand(Cancel);
            AddCommand = new RelayCommand(Add);
            RemoveCommand = new RelayCommand<IDocumentTemplateCategory>(Remove);
        }

        /// <summary>
        /// Needed for MVVM.
        /// </summary>
        public ReportingCategorySettingsVM()
        {
            // generate test data
            if (IsInDesignMode) GenerateTestData();
        }

        /// <summary>
        /// Load errors are shown in a window instead of propagating, and IsBusy is reset here
        /// because GetCategories sets it but never clears it.
        /// </summary>
        public override async Task LoadData()
        {
            try
            {
                await GetCategories();
            }
            catch (System.Exception e)
            {
                ChildWindowService.ShowLoadingErrorWindow(e);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Categories is replaced only after the repository call returns, so if the call throws,
        /// the previous list stays on screen.
        /// </summary>
        private async Task GetCategories()
        {
            IsBusy = true;
            var categories = await _reportingRepository.GetTemplateCategoriesForList();
            Categories = new ObservableCollection<IDocumentTemplateCategory>(categories);
        }

        /// <summary>
        /// Declared async void so RelayCommand can call it; since no caller can await it, every
        /// exception must be caught inside.
        /// </summary>
        private async void Save()
        {
            try
            {
                // All stops at the first category whose Validate returns false, so categories
                // after it are not validated in that pass; a null Categories throws and is
                // reported as a saving error.
                if (!(Categories.All(x => x.Validate(ChildWindowService))))
                {
                    ChildWindowService.ShowGenericValidationError();
                    return;
                }

                IsBusy = true;
                // Categories itself is not passed; only changes this class recorded through
                // _reportingRepository.Add and Remove reach the repository from here.
                await _reportingRepository.Save();
            }
            catch (System.Exception e)
            {
                ChildWindowService.ShowSavingErrorWindow(e);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async void Cancel()
        {
            // Nothing is reset unless the user confirms.
            if (await ChildWindowService.ShowResetYesNoWindowAsync())
            {
                try
                {
                    IsBusy = true;
                    // The repository is cancelled before the reload, so the refetched list
                    // reflects whatever state Cancel leaves behind.
                    _reportingRepository.Cancel();
                    await GetCategories();
                }
                catch (System.Exception e)
                {
                    ChildWindowService.ShowLoadingErrorWindow(e);
                }
                finally
                {
                    IsBusy = false;
                }
            }
        }

        private void Add()
        {
            // Null, empty and whitespace-only names are rejected; for example "   " shows the
            // missing-title error and creates nothing.
            if (string.IsNullOrWhiteSpace(Name))
            {
                ChildWindowService.ShowErrorWindow(Strings.InvalidInput, Strings.CategoryTitleMissing);
                return;
            }

            var category = _entityFactory.Create<IDocumentTemplateCategory>();
            category.Name = Name;
            // The category must go to both places: Save works only through the repository, and the
            // view shows only Categories.
            _reportingRepository.Add(category);
            Categories.Add(category);
        }

        private async void Remove(IDocumentTemplateCategory category)
        {
            // Keeps at least one category: with exactly one left, removal is refused before the
            // null check, so even a null argument shows this error.
            if (Categories.Count == 1)
            {
                ChildWindowService.ShowErrorWindow(Strings.InvalidInput, Strings.NoCategories);
                return;
            }

            if (category != null)
            {
                bool res = await ChildWindowService.ShowYesNoWindowAsync(Strings.ReallyDeleteCategory,
                    Strings.ReallyDeleteCategoryMessage);

                if (res)
                {
                    // Runs only after confirmation and removes the category from both the
                    // repository and the visible list.
                    _reportingRepository.Remove(category);
                    Categories.Remove(category);
                }
            }
        }

        /// <summary>
        /// Design-time only: three sample categories and a placeholder name for the designer.
        /// </summary>
        private void GenerateTestData()
        {
            Categories = new ObservableCollection<IDocumentTemplateCategory>(new TestData.Builders.DocumentTemplateCategoryBuilder().Get(3));
            Name = "Name";
        }
    }
}

/*
 * Lets the user keep a list of appointment text favourites. LoadData fills Favourites from the
 * agenda repository. Add and Delete change that visible collection and the repository together, so
 * the two stay in step. Save then writes the repository's pending changes, while Cancel discards
 * them and reloads. Title, Text and Type hold the input for the next favourite, and Types lists
 * the selectable types. Only the injected constructor supplies the repository, factory and
 * commands, so LoadData and every command depend on it.
 */
using FizzWare.NBuilder;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Ninject;
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belvinix.Common.ViewModel;

namespace Belvinix.Client.Modules.AgendaModule.ViewModels
{
    public class AgendaTextFavouritesSettingsVM : ViewModelBase
    {
        /// <summary>
        /// Constructor for design purposes.
        /// </summary>
        public AgendaTextFavouritesSettingsVM()
        {
            // Outside design mode this constructor leaves the repository, factory, commands and
            // Favourites null.
            if (IsInDesignMode)
            {
                GenerateTestData();

            }
        }

        /// <summary>
        /// Wires each command to its private handler and picks a default type before any data is
        /// loaded.
        /// </summary>
        [Inject]
        public AgendaTextFavouritesSettingsVM(IAgendaRepository agendaRepository, IEntityFactory entityFactory)
        {
            this._agendaRepository = agendaRepository;
            _entityFactory = entityFactory;
            SaveCommand = new RelayCommand(Save);
            CancelCommand = new RelayCommand(Cancel);
            AddCommand = new RelayCommand(Add);
            DeleteCommand = new RelayCommand<IAppointmentTextFavourite>(Delete);
            // Skip(1) keeps the first value from Enumeration.GetAll out of the choices. Because
            // Skip is deferred, each enumeration of Types calls GetAll again. First() then selects
            // the first remaining value as the default, and it throws if GetAll yields fewer than
            // two values.
            Types = Enumeration.GetAll<AgendaFavouriteType>().Skip(1);
            Type = Types.First();
        }

        #region Properties

        /// <summary>
        /// Title, Text and Type are input for the next favourite only. Add reads them but never
        /// clears them, so adding twice without edits creates two favourites with equal values.
        /// </summary>
        private string _title;
        private ObservableCollection<IAppointmentTextFavourite> _favourites;

        private AgendaFavouriteType _type;
        private string _text;
        private readonly IAgendaRepository _agendaRepository;
        private readonly IEntityFactory _entityFactory;
        private IEnumerable<AgendaFavouriteType> _types;
        private RelayCommand _SaveCommand;
        private RelayCommand _CancelCommand;
        private RelayCommand _AddCommand;
        private RelayCommand<IAppointmentTextFavourite> deleteCommand;

        /// <summary>
        /// Gets or sets the text favourites.
        /// </summary>
        /// <value>The text favourites.</value>
        public ObservableCollection<IAppointmentTextFavourite> Favourites
        {
            get { return _favourites; }
            set
            {
                if (this._favourites == value)
                {
                    return;
                }

                _favourites = value;
                this.OnPropertyChanged("Favourites");
            }
        }

        /// <summary>
        /// Gets or sets the title for the new favourite.
        /// </summary>
        /// <value>The title.</value>
        public string Title
        {
            get { return _title; }
            set
            {
                // The ordinal comparison suppresses the notification only for an exact character
                // match; a change in letter case alone still raises Title.
                if (string.Equals(_title, value, StringComparison.Ordinal))
                {
                    return;
                }

                _title = value;
                this.OnPropertyChanged("Title");
            }
        }

        /// <summary>
        /// Gets or sets the text for the new favourite.
        /// </summary>
        /// <value>The text.</value>
        public string Text
        {
            get { return _text; }
            set
            {
                if (string.Equals(_text, value, StringComparison.Ordinal))
                {
                    return;
                }

                _text = value;
                this.OnPropertyChanged("Text");
            }
        }


        /// <summary>
        /// Gets or sets the type for the new favourite.
        /// </summary>
        /// <value>The type.</value>
        public AgendaFavouriteType Type
        {
            get { return _type; }
            set
            {
                if (this._type == value)
                {
                    return;
                }

                _type = value;
                this.OnPropertyChanged("Type");
            }
        }

        /// <summary>
        /// Gets or sets the types.
        /// </summary>
        /// <value>The types.</value>
        public IEnumerable<AgendaFavouriteType> Types
        {
            get { return _types; }
            set
            {
                if (this._types == value)
                {
                    return;
                }

                _types = value;
                this.OnPropertyChanged("Types");
            }
        }

        /// <summary>
        /// Gets or sets the command for saving changes.
        /// </summary>
        /// <value>The save command.</value>
        public RelayCommand SaveCommand
        {
            get { return _SaveCommand; }
            set
            {
                if (this._SaveCommand == value)
                {
                    return;
                }

                _SaveCommand = value;
                this.OnPropertyChanged("SaveCommand");
            }
        }

        /// <summary>
        /// Gets or sets the command for cancelling changes.
        /// </summary>
        /// <value>The cancel command.</value>
        public RelayCommand CancelCommand
        {
            get
            {
                return _CancelCommand;
            }
            set
            {
                if (this._CancelCommand == value)
                {
                    return;
                }

                _CancelCommand = value;
                this.OnPropertyChanged("CancelCommand");
            }
        }

        /// <summary>
        /// Gets or sets the command for adding a new favourite.
        /// </summary>
        /// <value>The add command.</value>
        public RelayCommand AddCommand
        {
            get
            {
                return _AddCommand;
            }
            set
            {
                if (this._AddCommand == value)
                {
                    return;
                }

                _AddCommand = value;
                this.OnPropertyChanged("AddCommand");
            }
        }

        /// <summary>
        /// Gets or sets the command for removing a favourite.
        /// </summary>
        /// <value>The delete command.</value>
        public RelayCommand<IAppointmentTextFavourite> DeleteCommand
        {
            get { return deleteCommand; }
            set
            {
                if (this.deleteCommand == value)
                {
                    return;
                }

                deleteCommand = value;
                this.OnPropertyChanged("DeleteCommand");
            }
        }

        #endregion

        public override async Task LoadData()
        {
            try
            {
                // Favourites is replaced by a new collection rather than refilled, so bindings get
                // a Favourites change notification. If GetAll throws, the previous collection
                // stays and only the loading error window appears.
                var favourites = await _agendaRepository.GetAll<IAppointmentTextFavourite>();
                Favourites = new ObservableCollection<IAppointmentTextFavourite>(favourites);
                // Reached only after a successful load, because an exception from GetAll skips it.
                SetNavigationInterceptRepository(_agendaRepository);
            }
            catch (Exception e)
            {
                ChildWindowService.ShowLoadingErrorWindow(e);
            }
        }

        /// <summary>
        /// Saves the changes.
        /// </summary>
        private async void Save()
        {
            // The finally block resets IsBusy on every path, including the early return after a
            // failed validation.
            IsBusy = true;

            try
            {
                // Validate all
                if (!(Favourites.All(x => x.Validate(ChildWindowService))))
                {
                    // Reached when any favourite's Validate returns false. All stops at the first
                    // such favourite, so later ones are not validated. Nothing is saved, and the
                    // pending changes stay in the repository.
                    ChildWindowService.ShowGenericValidationError();
                    return;
                }

                // Persists whatever Add and Remove queued in the repository since the last load,
                // not the Favourites collection itself.
                await _agendaRepository.Save();

            }
            catch (Exception ex)
            {
                ChildWindowService.ShowSavingErrorWindow(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Cancels the changes.
        /// </summary>
        private async void Cancel()
        {
            // Pending repository changes are dropped first, so the reload that follows rebuilds
            // Favourites from the unchanged data. Favourites added or deleted since the last save
            // disappear or return.
            _agendaRepository.Cancel();
            await LoadData();
        }

        /// <summary>
        /// Adds a new favourite.
        /// </summary>
        public void Add()
        {
            // Text is checked before Title, so when both are blank only the text error is shown
            // and nothing is added.
            if (string.IsNullOrWhiteSpace(Text))
            {
                ChildWindowService.ShowErrorWindow(Strings.InvalidInput, Strings.TextEmpty);
                return;
            }

            if (string.IsNullOrWhiteSpace(Title))
            {
                ChildWindowService.ShowErrorWindow(Strings.InvalidInput, Strings.TitleEmpty);
                return;
            }

            var fav = _entityFactory.Create<IAppointmentTextFavourite>();
            fav.Text = Text;
            fav.Title = Title;
            // The favourite stores the type's DisplayName string rather than the enumeration value
            // itself.
            fav.Type = Type.DisplayName;

            // The favourite is added to the visible list and queued in the repository. It lasts
            // only if Save follows; Cancel removes it through the reload.
            Favourites.Add(fav);
            _agendaRepository.Add(fav);
        }

        /// <summary>
        /// Removes a favourite.
        /// </summary>
        private async void Delete(IAppointmentTextFavourite fav)
        {
            // Nothing changes unless the user confirms. Then the favourite is removed from both
            // the list and the repository, and stays removed only after Save.
            bool result = await ChildWindowService.ShowYesNoWindowAsync(Strings.ReallyDeleteStatus, Strings.ReallyDeleteStatusMessage);
            if (result)
            {
                Favourites.Remove(fav);
                _agendaRepository.Remove(fav);
            }
        }

        /// <summary>
        /// Generates test data.
        /// </summary>
        private void GenerateTestData()
        {
            // NBuilder creates ten AppointmentTextFavourite instances with generated property
            // values, which the designer shows without a repository.
            Favourites = new ObservableCollection<IAppointmentTextFavourite>(Builder<AppointmentTextFavourite>.CreateListOfSize(10).Build());
        }
    }
}

/*
 * View model for editing one operation appointment: the injected constructor takes the operation
 * entity, two repositories and a slot length in minutes, and fills the fixed choice lists from
 * enumerations. LoadData then fetches all saved text favourites once and sorts them by type into
 * the string pick lists. Save and Cancel write nothing to a repository; they only ask for the view
 * to close, with true or false, so the caller decides what happens to Operation. The parameterless
 * constructor instead fills every list and Operation with fixed sample values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Data;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.ViewModel;

namespace Belvinix.Client.Modules.AgendaModule.ViewModels
{
    public class EditOperationVM : ViewModelBase
    {
        /// <summary>
        /// The entity being edited; it is replaced only through the Operation setter and its fields
        /// are never read or copied here.
        /// </summary>
        private IOperation _operation;
        /// <summary>
        /// Length of the appointment slot, built from the minutes passed to the injected
        /// constructor.
        /// </summary>
        private TimeSpan _interval;
        private List<string> _operations;
        private List<string> _operationTargets;
        private List<string> _typesOfAnesthesia;
        private List<string> _lenses;
        private List<string> _drugs;
        private List<string> _allergies;
        private List<string> _diagnoses;
        /// <summary>
        /// Enumeration values rather than strings, filled once at construction and not by LoadData.
        /// </summary>
        private List<OperationVisitType> _operationVisitTypes;
        private List<SideType> _sideTypes;
        private DateTime _followUpDate;
        private readonly IPatientRepository _patientRepository;
        private readonly IAgendaRepository _agendaRepository;
        private RelayCommand _saveCommand;
        private RelayCommand _cancelCommand;

        /************************************************************************/
        // Properties
        /************************************************************************/
        public IOperation Operation
        {
            get { return _operation; }
            set
            {
                // Reference comparison: assigning the same instance again raises no
                // PropertyChanged, and neither does changing the object's own fields.
                if (_operation == value)
                {
                    return;
                }

                _operation = value;
                OnPropertyChanged("Operation");
            }
        }

        public TimeSpan Interval
        {
            get { return _interval; }
            set
            {
                // TimeSpan equality compares ticks, so an equal span built another way does not
                // notify.
                if (_interval.Equals(value))
                {
                    return;
                }

                _interval = value;
                OnPropertyChanged("Interval");
            }
        }

        public List<string> Operations
        {
            get { return _operations; }
            set
            {
                // The list setters share this reference check, so adding to an existing list in
                // place raises no notification; LoadData assigns new lists so the change is seen.
                if (_operations == value)
                {
                    return;
                }

                _operations = value;
                OnPropertyChanged("Operations");
            }
        }

        public List<string> OperationTargets
        {
            get { return _operationTargets; }
            set
            {
                if (_operationTargets == value)
                {
                    return;
                }

                _operationTargets = value;
                OnPropertyChanged("OperationTargets");
            }
        }

        public List<string> TypesOfAnesthesia
        {
            get { return _typesOfAnesthesia; }
            set
            {
                if (_typesOfAnesthesia == value)
                {
                    return;
                }

                _typesOfAnesthesia = value;
                OnPropertyChanged("TypesOfAnesthesia");
            }
        }

        public List<string> Lenses
        {
            get { return _lenses; }
            set
            {
                if (_lenses == value)
                {
                    return;
                }

                _lenses = value;
                OnPropertyChanged("Lenses");
            }
        }

        public List<string> Drugs
        {
            get { return _drugs; }
            set
            {
                if (_drugs == value)
                {
                    return;
                }

                _drugs = value;
                OnPropertyChanged("Drugs");
            }
        }

        public List<string> Allergies
        {
            get { return _allergies; }
            set
            {
                if (_allergies == value)
                {
                    return;
                }

                _allergies = value;
                OnPropertyChanged("Allergies");
            }
        }

        public List<string> Diagnoses
        {
            get { return _diagnoses; }
            set
            {
                if (_diagnoses == value)
                {
                    return;
                }

                _diagnoses = value;
                OnPropertyChanged("Diagnoses");
            }
        }

        public List<OperationVisitType> OperationVisitTypes
        {
            get { return _operationVisitTypes; }
            set
            {
                if (_operationVisitTypes == value)
                {
                    return;
                }

                _operationVisitTypes = value;
                OnPropertyChanged("OperationVisitTypes");
            }
        }

        public List<SideType> SideTypes
        {
            get { return _sideTypes; }
            set
            {
                if (_sideTypes == value)
                {
                    return;
                }

                _sideTypes = value;
                OnPropertyChanged("SideTypes");
            }
        }

        public DateTime FollowUpDate
        {
            get { return _followUpDate; }
            set
            {
                // DateTime equality compares ticks only, not Kind, so the same moment with another
                // Kind counts as unchanged.
                if (_followUpDate.Equals(value))
                {
                    return;
                }

                _followUpDate = value; 
                OnPropertyChanged("FollowUpDate");
            }
        }

        public RelayCommand SaveCommand
        {
            get { return _saveCommand; }
            set
            {
                if (_saveCommand == value)
                {
                    return;
                }

                _saveCommand = value;
                OnPropertyChanged("SaveCommand");
            }
        }

        public RelayCommand CancelCommand
        {
            get { return _cancelCommand; }
            set
            {
                if (_cancelCommand == value)
                {
                    return;
                }

                _cancelCommand = value; 
                OnPropertyChanged("CancelCommand");
            }
        }

        /************************************************************************/
        // Constructor
        /************************************************************************/

        /// <summary>
        /// Is autowired by context with ninject
        /// </summary>
        [Ninject.Inject]
        public EditOperationVM(IOperation operation, IPatientRepository patientRepository, IAgendaRepository agendaRepository, int interval)
        {
            // LoadData reads _agendaRepository, so it needs an instance built by this constructor;
            // the parameterless one leaves both repositories unset.
            _patientRepository = patientRepository;
            _agendaRepository = agendaRepository;

            Operation = operation;
            // The int is taken as minutes, and values of 60 or more carry into hours, e.g. 90
            // gives 01:30:00; a negative value gives a negative span.
            Interval = new TimeSpan(0, interval, 0);

            // Built without a CanExecute predicate, so both commands can always run.
            SaveCommand = new RelayCommand(Save);
            CancelCommand = new RelayCommand(Cancel);

            OperationVisitTypes = Enumeration.GetAll<OperationVisitType>().ToList();
            // Drops the first value in the order GetAll returns them and keeps the next two; with
            // fewer than three values the list is shorter.
            SideTypes = Enumeration.GetAll<SideType>().Skip(1).Take(2).ToList();

            // Today's date with time 00:00, the same default whatever the edited operation holds.
            FollowUpDate = DateTime.Today;
        }

        /// <summary>
        /// For XAML Interface Testing
        /// </summary>
        public EditOperationVM()
        {
            // No repositories or commands are set on this path, so the instance only serves as a
            // sample with filled lists.
            GenerateTestData();
        }

        /************************************************************************/
        // Methods
        /************************************************************************/

        public override async Task LoadData()
        {
            // Materialised once so the six filters below run over the same in-memory list instead
            // of enumerating the repository result six times.
            var favourites = (await _agendaRepository.GetAll<IAppointmentTextFavourite>()).ToList();

            // A favourite lands in a list when its stored Type string equals that enumeration
            // value's DisplayName; favourites matching none of the six are dropped. Diagnoses is
            // not filled here and stays as it was (unset after the injected constructor).
            Operations = favourites.Where(f => f.Type == AgendaFavouriteType.Operation.DisplayName).Select(x => x.Text).ToList();
            OperationTargets = favourites.Where(f => f.Type == AgendaFavouriteType.OperationTarget.DisplayName).Select(x => x.Text).ToList();
            Lenses = favourites.Where(f => f.Type == AgendaFavouriteType.Lense.DisplayName).Select(x => x.Text).ToList();
            Drugs = favourites.Where(f => f.Type == AgendaFavouriteType.Drug.DisplayName).Select(x => x.Text).ToList();
            Allergies = favourites.Where(f => f.Type == AgendaFavouriteType.Allergy.DisplayName).Select(x => x.Text).ToList();
            TypesOfAnesthesia= favourites.Where(f => f.Type == AgendaFavouriteType.Anesthesia.DisplayName).Select(x => x.Text).ToList();
        }

        private void Save()
        {
            // true reports that the edit was accepted; the listener of the close request decides
            // what to save.
            OnCloseRequested(true);
        }

        private void Cancel()
        {
            // false reports that the edit was dropped; Operation is not restored here, so any
            // changes made to it remain on the object.
            OnCloseRequested(false);
        }

        /************************************************************************/
        // Test Data
        /************************************************************************/
        private void GenerateTestData()
        {
            // Two entries per list, so First() below always finds a value.
            Operations = new List<string>{"Phakoemulsifikation", "Blepharochalasisplastik"};
            OperationTargets = new List<string>{"Emmetropie", "Hypotropie"};
            TypesOfAnesthesia = new List<string>{"Knockout", "Vollnarkose"};
            Lenses = new List<string>{"QuadrimaX", "Belvinix"};
            Drugs = new List<string>{"Floxal", "Kerbatorium"};
            Allergies = new List<string>{"Latex", "Karbilose"};
            Diagnoses = new List<string>{"Katarakt Links", "Katarakt Rechts"};
            // Same enumeration filling as the injected constructor, including the Skip(1).Take(2)
            // cut of SideTypes.
            OperationVisitTypes = Enumeration.GetAll<OperationVisitType>().ToList();
            SideTypes = Enumeration.GetAll<SideType>().Skip(1).Take(2).ToList();

            // Each field takes the first entry of its list, which needs the lists above to be
            // filled first and non-empty; both eye side fields get the same SideType.
            Operation = new Operation
            {
                Allergy = Allergies.First(),
                Diagnosis = Diagnoses.First(),
                DominantEyeSideType = SideTypes.First(),
                SideType = SideTypes.First(),
                Drug = Drugs.First(),
                Lens = Lenses.First(),
                OperationTarget = OperationTargets.First(),
                OperationType = Operations.First(),
                TypeOfAnesthesia = TypesOfAnesthesia.First(),
                VisitType = OperationVisitTypes.First(),
                Remarks = "Remember remember"
            };

            // A fixed date instead of DateTime.Today, so the sample shows the same follow-up date
            // on every run.
            FollowUpDate = new DateTime(2016, 11, 5);
        }
    }
}

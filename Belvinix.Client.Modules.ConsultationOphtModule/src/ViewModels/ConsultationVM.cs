/*
 * Backs the view of a single ophthalmic consultation. It holds the consultation entity plus
 * per-eye injection and eye-drop displays; the OD members hold right-side entries and the OS
 * members left-side ones. Other code pushes the patient's interventions and treatments in through
 * ApplyInjections and ApplyDrops, which keep only the entries that fit this consultation's date.
 * Relay commands bound to the view add, delete, discontinue or continue entries. Their edits go to
 * the repository and shared lists on the parent ConsultationMainVM, and only Delete calls Save
 * itself. The parameterless constructor and design mode fill everything with builder-made sample
 * data.
 */
using Common.Enums;
using Common.Extensions;
using Belvinix.Client.Modules.ConsultationOphtModule.Model;
using Belvinix.Common.Classes;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using Belvinix.Common.Services;
using Belvinix.Common.ViewModel;
using Ninject;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using TestData.Builders;

namespace Belvinix.Client.Modules.ConsultationOphtModule.ViewModels
{
    public class ConsultationVM : ViewModelBase
    {
        /// <summary>
        /// The consultation shown. Its Date drives the matching in ApplyInjections and ApplyDrops,
        /// and it is the start or end date written to new or discontinued treatments.
        /// </summary>
        private IOphtConsultation consultation;
        /// <summary>
        /// Right-side injection slot. It holds a placeholder display until ApplyInjections or
        /// AddInjection replaces it.
        /// </summary>
        private InjectionDisplay injectionDisplayOD;
        private InjectionDisplay injectionDisplayOS;
        /// <summary>
        /// Null until ApplyDrops or GenerateTestData assigns it. CreateDropAndTreatment and
        /// DiscontinueDrop work on these lists directly, so one of those must run first.
        /// </summary>
        private ObservableCollection<DropDisplay> dropDisplaysOD;
        private ObservableCollection<DropDisplay> dropDisplaysOS;
        /// <summary>
        /// Parent view model that supplies the repositories, child window services, entity factory
        /// and the shared Consultations, Interventions and Medication lists.
        /// </summary>
        private ConsultationMainVM main;
        private GalaSoft.MvvmLight.Command.RelayCommand deleteCommand;
        private GalaSoft.MvvmLight.Command.RelayCommand addendumCommand;
        private GalaSoft.MvvmLight.Command.RelayCommand<InjectionDisplay> addInjectionCommand;
        private GalaSoft.MvvmLight.Command.RelayCommand<InjectionDisplay> deleteInjectionCommand;
        private GalaSoft.MvvmLight.Command.RelayCommand addDropCommand;
        private GalaSoft.MvvmLight.Command.RelayCommand<DropDisplay> discontinueDropCommand;
        private GalaSoft.MvvmLight.Command.RelayCommand<DropDisplay> continueDropCommand;

        public IOphtConsultation Consultation
        {
            get
            {
                return this.consultation;
            }

            set
            {
                // Assigning the same reference raises no change notification. Every property in
                // this class follows the same pattern.
                if (this.consultation == value)
                {
                    return;
                }

                this.consultation = value;
                this.OnPropertyChanged("Consultation");
            }
        }

        public InjectionDisplay InjectionDisplayOD
        {
            get
            {
                return this.injectionDisplayOD;
            }

            set
            {
                if (this.injectionDisplayOD == value)
                {
                    return;
                }

                this.injectionDisplayOD = value;
                this.OnPropertyChanged("InjectionDisplayOD");
            }
        }

        public InjectionDisplay InjectionDisplayOS
        {
            get
            {
                return this.injectionDisplayOS;
            }

            set
            {
                if (this.injectionDisplayOS == value)
                {
                    return;
                }

                this.injectionDisplayOS = value;
                this.OnPropertyChanged("InjectionDisplayOS");
            }
        }

        public ObservableCollection<DropDisplay> DropDisplaysOD
        {
            get
            {
                return this.dropDisplaysOD;
            }

            set
            {
                if (this.dropDisplaysOD == value)
                {
                    return;
                }

                this.dropDisplaysOD = value;
                this.OnPropertyChanged("DropDisplaysOD");
            }
        }

        public ObservableCollection<DropDisplay> DropDisplaysOS
        {
            get
            {
                return this.dropDisplaysOS;
            }

            set
            {
                if (this.dropDisplaysOS == value)
                {
                    return;
                }

                this.dropDisplaysOS = value;
                this.OnPropertyChanged("DropDisplaysOS");
            }
        }

        public ConsultationMainVM Main
        {
            get
            {
                return this.main;
            }

            set
            {
                if (this.main == value)
                {
                    return;
                }

                this.main = value;
                this.OnPropertyChanged("Main");
            }
        }

        /// <summary>
        /// Ninject uses this constructor. The commands are created once here and never reassigned
        /// afterwards.
        /// </summary>
        [Inject]
        public ConsultationVM(ConsultationMainVM main, IOphtConsultation consultation)
        {
            this.Main = main;
            this.Consultation = consultation;
            this.DeleteCommand = new GalaSoft.MvvmLight.Command.RelayCommand(this.Delete);
            this.AddendumCommand = new GalaSoft.MvvmLight.Command.RelayCommand(this.Addenum);
            this.AddInjectionCommand = new GalaSoft.MvvmLight.Command.RelayCommand<InjectionDisplay>(this.AddInjection);
            this.DeleteInjectionCommand = new GalaSoft.MvvmLight.Command.RelayCommand<InjectionDisplay>(this.DeleteInjection);
            this.AddDropCommand = new GalaSoft.MvvmLight.Command.RelayCommand(this.AddDrop);
            this.DiscontinueDropCommand = new GalaSoft.MvvmLight.Command.RelayCommand<DropDisplay>(this.DiscontinueDrop);
            this.ContinueDropCommand = new GalaSoft.MvvmLight.Command.RelayCommand<DropDisplay>(this.ContinueDrop);

            // Both eyes start with placeholder displays, so the view has something to bind to
            // before ApplyInjections runs.
            this.InjectionDisplayOD = new InjectionDisplay { PlaceHolder = true };
            this.InjectionDisplayOS = new InjectionDisplay { PlaceHolder = true };

            if (this.Consultation != null)
            {
                // The title is built from the localized ConsultationFrom string using Date,
                // Created and the doctor's Token. The token is null when there is no doctor.
                this.Consultation.Title = this.Strings.ConsultationFrom.F(this.Consultation.Date, this.Consultation.Created, this.Consultation.Doctor?.Token);
            }

            // In the designer, the injected values are overwritten with sample data.
            if (this.IsInDesignMode)
            {
                this.GenerateTestData();
            }
        }

        /// <summary>
        /// Without injection, only sample data is used, and Main becomes a fresh
        /// ConsultationMainVM.
        /// </summary>
        public ConsultationVM()
        {
            this.GenerateTestData();
        }

        /// <summary>
        /// Nothing is loaded here; data arrives through ApplyInjections and ApplyDrops.
        /// </summary>
        public override Task LoadData()
        {
            return Task.CompletedTask;
        }

        private async void Addenum()
        {
            // Opens the consultation in the edit window and passes the parent's auth service
            // along. Nothing on this view model is refreshed afterwards.
            await this.Main.OphtChildWindowService.EditConsultation(this.Consultation, this.Main.AuthService);
        }

        private async void Delete()
        {
            // Nothing is removed unless the user confirms. The removal is only persisted by the
            // Save below.
            bool result = await this.ChildWindowService.ShowReallyDeleteWindowAsync();

            if (!result)
            {
                return;
            }

            // Queues the removal in the shared repository; the Save below persists it.
            this.Main.ConsultationRepository.Remove(this.Consultation);
            var previousConsultation =
                this.Main.Consultations?.OrderByDescending(c => c.Date)?.ThenByDescending(c => c.Id)
                .FirstOrDefault(c => c.Date <= this.Consultation.Date && c.Id < this.Consultation.Id);

            // A failing save is reported in an error window instead of being rethrown.
            try
            {
                await this.Main.ConsultationRepository.Save();
            }
            catch (Exception ex)
            {
                this.ChildWindowService.ShowSavingErrorWindow(ex);
            }
        }

        /// <summary>
        /// Picks at most one injection per side: the first whose Date equals the consultation's
        /// Date. Because DateTime equality compares ticks, a differing time of day means no match.
        /// With a null list or no match, null is passed to the InjectionDisplay constructor.
        /// </summary>
        public void ApplyInjections(List<IInterventionEntry> injections)
        {
            var right = injections?.FirstOrDefault(i =>
                (i.Date == this.Consultation.Date) && (i.SideType == SideType.Right)
            );
            var left = injections?.FirstOrDefault(i =>
                (i.Date == this.Consultation.Date) && (i.SideType == SideType.Left)
            );

            this.InjectionDisplayOD = new InjectionDisplay(right);
            this.InjectionDisplayOS = new InjectionDisplay(left);
        }

        public void ApplyDrops(List<ITreatmentEntry> treatments)
        {
            // Without a consultation there is no date to compare, so the existing drop lists are
            // kept.
            if (this.Consultation == null)
            {
                return;
            }

            var treatmentsOD = treatments.Where(t => t.SideType == SideType.Right).ToList();
            var treatmentsOS = treatments.Where(t => t.SideType == SideType.Left).ToList();


            // The previous consultation is taken as the first entry in Main.Consultations dated
            // before this one, so which one is found depends on that list's order.
            var lastCons = this.Main.Consultations.FirstOrDefault(c => c.Date < this.Consultation.Date);

            // A drop counts as stopped when its End falls between the previous consultation's date
            // and this one. Example: previous on day 1, this on day 10. End day 5 is stopped, End
            // MaxValue is continued, and End day 0 is left out entirely.
            var stoppedOD = treatmentsOD.Where(t => (lastCons != null) && (lastCons.Date <= t.End)
                    && (t.End <= this.Consultation.Date))
                .Select(t => new DropDisplay(t, false));
            // With no earlier consultation, every treatment on this side counts as continued
            // whatever its End.
            var continuedOD = treatmentsOD.Where(t => (lastCons == null) || (t.End > this.Consultation.Date))
                .Select(t => new DropDisplay(t));

            // The two sets never overlap. When lastCons is null the stopped set is empty;
            // otherwise stopped needs End <= Date and continued needs End > Date. The lists are
            // sorted by name.
            this.DropDisplaysOD =
                stoppedOD.Union(continuedOD).OrderBy(x => x.Name).ToObservable();

            // Same rules as the right side, applied to left-side treatments.
            var stoppedOS = treatmentsOS.Where(t => lastCons != null && lastCons.Date <= t.End && t.End <= this.Consultation.Date)
                .Select(t => new DropDisplay(t, false));
            var continuedOS = treatmentsOS.Where(t => lastCons == null || t.End > this.Consultation.Date)
                .Select(t => new DropDisplay(t));

            this.DropDisplaysOS =
                stoppedOS.Union(continuedOS).OrderBy(x => x.Name).ToObservable();
        }

        private async void AddInjection(InjectionDisplay display)
        {
            // The side comes from a reference comparison with the right-side display. Any other
            // argument is treated as left.
            var side = this.InjectionDisplayOD == display ? SideType.Right : SideType.Left;

            // Cancelling the injection picker leaves both slots unchanged.
            var drug = await this.Main.OphtChildWindowService.SelectInjection();

            if (drug == null)
            {
                return;
            }

            var intervention = this.Main.EntityFactory.Create<IInterventionEntry>();
            intervention.InterventionType = InterventionType.Injection;
            // The patient is the one currently selected in the patient repository, not read from
            // the consultation.
            intervention.PatientId = this.Main.PatientRepository.SelectedPatientId;
            // The date comes from this view model's consultation, so ApplyInjections matches it on
            // reload. It falls back to today.
            intervention.Date = this.Consultation?.Date ?? DateTime.Today;
            intervention.SideType = side;
            intervention.Name = drug.Text;

            // The new display replaces whichever slot was clicked, even if it already showed an
            // injection.
            var display2 = new InjectionDisplay
            {
                Intervention = intervention,
                Name = intervention.Name,
                PlaceHolder = false
            };

            if (side == SideType.Right)
            {
                this.InjectionDisplayOD = display2;
            }
            else
            {
                this.InjectionDisplayOS = display2;
            }

            // The shared injection list is updated only when it exists. The repository Add below
            // only queues the entity; no Save happens here.
            this.Main.Interventions?.Injections?.Add(intervention);

            this.Main.ConsultationRepository.Add(intervention);

        }

        private async void DeleteInjection(InjectionDisplay injection)
        {
            // Nothing changes unless the user confirms.
            var result = await this.ChildWindowService.ShowReallyDeleteWindowAsync();

            if (!result)
            {
                return;
            }

            try
            {
                // The intervention is taken out of the shared list and the repository's pending
                // changes. Nothing is saved here.
                this.Main.Interventions?.Injections?.Remove(injection.Intervention);
                this.Main.ConsultationRepository.Remove(injection.Intervention);

                // After removal, the slot for that side goes back to a placeholder. A display
                // matching neither slot resets the left one.
                if (this.InjectionDisplayOD == injection)
                {
                    this.InjectionDisplayOD = new InjectionDisplay { PlaceHolder = true };
                }
                else
                {
                    this.InjectionDisplayOS = new InjectionDisplay { PlaceHolder = true };
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the removal are only logged, and the user sees no message.
                LoggingService.Log(ex);
            }
        }

        private async void AddDrop()
        {
            // Cancelling either the drug picker or the side picker ends the command without
            // changes.
            var drug = await this.Main.OphtChildWindowService.SelectDrop();

            if (drug == null)
            {
                return;
            }

            // The side picker comes from the accounting child window service, resolved through
            // BelvinixInject instead of from Main.
            var sideResult = await BelvinixInject.Get<IAccountingChildWindowService>().SelectSide();

            if (sideResult == null)
            {
                return;
            }

            // Choosing both sides creates two separate treatments, one per eye, each with its own
            // display.
            if (sideResult.IsBoth)
            {
                this.CreateDropAndTreatment(drug, SideType.Right);
                this.CreateDropAndTreatment(drug, SideType.Left);
            }
            else
            {
                this.CreateDropAndTreatment(drug, sideResult.Side);
            }
        }

        /// <summary>
        /// Requires a consultation and the target drop list to be set. It uses the consultation's
        /// PatientId, whereas AddInjection uses the selected patient.
        /// </summary>
        private void CreateDropAndTreatment(IService drug, SideType side)
        {
            var treatment = this.Main.EntityFactory.Create<ITreatmentEntry>();
            treatment.Start = this.Consultation.Date;
            treatment.Name = drug.Text;
            // DateTime.MaxValue marks an open-ended treatment. ApplyDrops shows it as continued
            // because End is later than any consultation date.
            treatment.End = DateTime.MaxValue;
            treatment.PatientId = this.Consultation.PatientId;
            treatment.SideType = side;
            treatment.TreatmentType = TreatmentType.OphthalmicDrugTreatment;

            // The treatment is added both to the repository (pending save) and to the shared
            // medication list. DiscontinueDrop undoes both for unsaved treatments.
            this.Main.ConsultationRepository.Add(treatment);
            this.Main.Medication.OphtDrugs.Add(treatment);

            // Continued is set true to match the open End. The display is appended without
            // re-sorting, so it stays last until ApplyDrops runs again.
            var display = new DropDisplay
            {
                Name = drug.Text,
                Continued = true,
                Treatment = treatment
            };

            (side == SideType.Right ? this.DropDisplaysOD : this.DropDisplaysOS).Add(display);
        }

        private void DiscontinueDrop(DropDisplay drop)
        {
            if (drop == null)
            {
                return;
            }

            ObservableCollection<DropDisplay> collection;

            // Looking the display up in both lists tells which collection to remove it from. A
            // display found in neither list is ignored.
            if (this.DropDisplaysOD.Contains(drop))
            {
                collection = this.DropDisplaysOD;
            }
            else if (this.DropDisplaysOS.Contains(drop))
            {
                collection = this.DropDisplaysOS;
            }
            else
            {
                return;
            }


            // An Id of 0 marks a treatment added in this session and not yet saved. It is dropped
            // from the list, the medication drug list and the repository instead of being given an
            // end date.
            if (drop.Treatment.Id == 0)
            {
                collection.Remove(drop);
                this.Main.Medication.OphtDrugs.Remove(drop.Treatment);
                this.Main.ConsultationRepository.Remove(drop.Treatment);
                return;
            }

            // Ending the treatment on this consultation's date makes ApplyDrops list it as stopped
            // here on reload, since lastCons.Date <= End <= Date holds. The change is only in
            // memory until something saves the repository.
            drop.Treatment.End = this.Consultation.Date;
            drop.Continued = false;
        }

        /// <summary>
        /// Reverts a discontinue by making the treatment open-ended again. It does not re-add
        /// treatments that DiscontinueDrop removed.
        /// </summary>
        private void ContinueDrop(DropDisplay drop)
        {
            if (drop == null)
            {
                return;
            }

            drop.Treatment.End = DateTime.MaxValue;
            drop.Continued = true;
        }

        public GalaSoft.MvvmLight.Command.RelayCommand DeleteCommand
        {
            get
            {
                return this.deleteCommand;
            }

            set
            {
                if (this.deleteCommand == value)
                {
                    return;
                }

                this.deleteCommand = value;
                this.OnPropertyChanged("DeleteCommand");
            }
        }

        public GalaSoft.MvvmLight.Command.RelayCommand AddendumCommand
        {
            get
            {
                return this.addendumCommand;
            }

            set
            {
                if (this.addendumCommand == value)
                {
                    return;
                }

                this.addendumCommand = value;
                this.OnPropertyChanged("AddendumCommand");
            }
        }

        public GalaSoft.MvvmLight.Command.RelayCommand<InjectionDisplay> AddInjectionCommand
        {
            get
            {
                return this.addInjectionCommand;
            }

            set
            {
                if (this.addInjectionCommand == value)
                {
                    return;
                }

                this.addInjectionCommand = value;
                this.OnPropertyChanged("AddInjectionCommand");
            }
        }

        public GalaSoft.MvvmLight.Command.RelayCommand<InjectionDisplay> DeleteInjectionCommand
        {
            get
            {
                return this.deleteInjectionCommand;
            }

            set
            {
                if (this.deleteInjectionCommand == value)
                {
                    return;
                }

                this.deleteInjectionCommand = value;
                this.OnPropertyChanged("DeleteInjectionCommand");
            }
        }


        public GalaSoft.MvvmLight.Command.RelayCommand AddDropCommand
        {
            get
            {
                return this.addDropCommand;
            }

            set
            {
                if (this.addDropCommand == value)
                {
                    return;
                }

                this.addDropCommand = value;
                this.OnPropertyChanged("AddDropCommand");
            }
        }

        public GalaSoft.MvvmLight.Command.RelayCommand<DropDisplay> DiscontinueDropCommand
        {
            get
            {
                return this.discontinueDropCommand;
            }

            set
            {
                if (this.discontinueDropCommand == value)
                {
                    return;
                }

                this.discontinueDropCommand = value;
                this.OnPropertyChanged("DiscontinueDropCommand");
            }
        }

        public GalaSoft.MvvmLight.Command.RelayCommand<DropDisplay> ContinueDropCommand
        {
            get
            {
                return this.continueDropCommand;
            }

            set
            {
                if (this.continueDropCommand == value)
                {
                    return;
                }

                this.continueDropCommand = value;
                this.OnPropertyChanged("ContinueDropCommand");
            }
        }

        /// <summary>
        /// Fills every bound property with builder-made sample values so the view renders in the
        /// designer or without injection. Any existing Main and Consultation are replaced.
        /// </summary>
        private void GenerateTestData()
        {
            this.Main = new ConsultationMainVM(false);

            this.Consultation = new OphtConsultationBuilder().WithGlasses().WithObjective().WithSubjective().WithKeratometries().With(x => x.Title = "Consultation Title").Get();
            this.InjectionDisplayOD = new InjectionDisplay { Name = "LUCENTIS Inj. Lös. 5ml 1mg" };
            // The left side gets a placeholder with the localized no-injection text, so both
            // display states can be seen.
            this.InjectionDisplayOS = new InjectionDisplay { PlaceHolder = true, Name = Strings.NoInjections };

            // Each side gets one continued and one stopped drop, so both row styles appear.
            this.DropDisplaysOD = new ObservableCollection<DropDisplay>
            {
                new DropDisplay
                {
                    Treatment = new TreatmentEntryBuilder().OphthalmicDrugTreatment().Get(),
                    Name = "Drop #1",
                    Continued = true
                },
                new DropDisplay
                {
                    Treatment = new TreatmentEntryBuilder().OphthalmicDrugTreatment().Get(),
                    Name = "Drop #2",
                    Continued = false,
                }
            };

            this.DropDisplaysOS = new ObservableCollection<DropDisplay>
            {
                new DropDisplay
                {
                    Treatment = new TreatmentEntryBuilder().OphthalmicDrugTreatment().Get(),
                    Name = "Drop #1",
                    Continued = true
                },
                new DropDisplay
                {
                    Treatment = new TreatmentEntryBuilder().OphthalmicDrugTreatment().Get(),
                    Name = "Drop #2",
                    Continued = false,
                }
            };

            // The module visibility flags on the fresh parent are set so that only the glaucoma
            // module shows.
            this.Main.ShowGlaucomaModule = true;
            this.Main.ShowRetinaModule = false;
        }
    }
}

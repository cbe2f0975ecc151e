/*
 * Presents the refraction data of one ophthalmology consultation: three pagers for glasses,
 * objective and subjective refractions, plus a single keratometry. The main constructor fills each
 * pager from the consultation's own items; when there are none, it uses the newest item of that
 * kind across all of Main's consultations and flags the pager as a placeholder. Each pager's
 * create and remove callbacks go through Main's business engine and consultation repository. Its
 * new, edit and remove evaluators depend on the lock state and on the date of
 * Main.RightConsultation. Any collection change re-runs AssignTitles over all three pagers, and
 * Dispose releases them.
 */
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Classes;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Devices;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.ViewModel;
using Belvinix.Common.Ninject;
using System;
using System.Threading.Tasks;
using TestData.Builders;
using Common.Enums;
using Common.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace Belvinix.Client.Modules.ConsultationOphtModule.ViewModels
{
public class RefractionsVM : ViewModelBase, IDisposable
{
#region properties

	private IOphtConsultation consultationValue;
	/// <summary>
	/// Gets or sets a value indicating wheter consultation.
	/// </summary>
	public IOphtConsultation Consultation
	{
		get => consultationValue;
		set
		{
			if (this.consultationValue == value)
				return;
			this.consultationValue = value;
			this.OnPropertyChanged();
		}
	}

	private PagerCollection<IOphtObjectiveRefraction> objectivePagerValue;
	/// <summary>
	/// Gets or sets a value indicating whether objective pager.
	/// </summary>
	public PagerCollection<IOphtObjectiveRefraction> ObjectivePager
	{
		get => objectivePagerValue;
		set
		{
			if (this.objectivePagerValue == value)
				return;
			this.objectivePagerValue = value;
			this.OnPropertyChanged();
		}
	}

	private PagerCollection<IOphtSubjectiveRefraction> subjectivePagerValue;
	/// <summary>
	/// Gets or sets a value indicating whether subjective pager.
	/// </summary>
	public PagerCollection<IOphtSubjectiveRefraction> SubjectivePager
	{
		get => subjectivePagerValue;
		set
		{
			if (this.subjectivePagerValue == value)
				return;
			this.subjectivePagerValue = value;
			this.OnPropertyChanged();
		}
	}

	private PagerCollection<IOphtGlasses> glassesPagerValue;
	/// <summary>
	/// Gets or sets a value indicating whether glasses pager.
	/// </summary>
	public PagerCollection<IOphtGlasses> GlassesPager
	{
		get => glassesPagerValue;
		set
		{
			if (this.glassesPagerValue == value)
				return;
			this.glassesPagerValue = value;
			this.OnPropertyChanged();
		}
	}

	private IOphtKeratometry keratometryValue;
	/// <summary>
	/// Gets or sets a value indicating whether keratometry.
	/// </summary>
	public IOphtKeratometry Keratometry
	{
		get => keratometryValue;
		set
		{
			// The setter compares references and skips notification for the same object, which is
			// why the keratometry methods assign null and then the object again to force bindings
			// to refresh.
			if (this.keratometryValue == value)
				return;
			this.keratometryValue = value;
			this.OnPropertyChanged();
		}
	}

	private ConsultationMainVM mainValue;
	/// <summary>
	/// Gets or sets a value indicating whether consultation.
	/// </summary>
	public ConsultationMainVM Main
	{
		get => mainValue;
		set
		{
			if (this.mainValue == value)
				return;
			this.mainValue = value;
			this.OnPropertyChanged();
		}
	}

	private RelayCommand createKeratometryCommandValue;
	/// <summary>
	/// Gets or sets a value indicating whether create kertometry.
	/// </summary>
	public RelayCommand CreateKeratometryCommand
	{
		get => createKeratometryCommandValue;
		set
		{
			if (this.createKeratometryCommandValue == value)
				return;
			this.createKeratometryCommandValue = value;
			this.OnPropertyChanged();
		}
	}

	private RelayCommand removeKeratometryCommandValue;
	/// <summary>
	/// Gets or sets a value indicating whether remove keratometry.
	/// </summary>
	public RelayCommand RemoveKeratometryCommand
	{
		get => removeKeratometryCommandValue;
		set
		{
			if (this.removeKeratometryCommandValue == value)
				return;
			this.removeKeratometryCommandValue = value;
			this.OnPropertyChanged();
		}
	}

	private RelayCommand editKeratometryCommandValue;
	/// <summary>
	/// Gets or sets a value indicating whether edit keratometry.
	/// </summary>
	public RelayCommand EditKeratometryCommand
	{
		get => editKeratometryCommandValue;
		set
		{
			if (this.editKeratometryCommandValue == value)
				return;
			this.editKeratometryCommandValue = value;
			this.OnPropertyChanged();
		}
	}

	private RelayCommand glassesFromSubjectiveCommandValue;
	/// <summary>
	/// Gets or sets a value indicating whether glasses from subjective.
	/// </summary>
	public RelayCommand GlassesFromSubjectiveCommand
	{
		get => glassesFromSubjectiveCommandValue;
		set
		{
			if (this.glassesFromSubjectiveCommandValue == value)
				return;
			this.glassesFromSubjectiveCommandValue = value;
			this.OnPropertyChanged();
		}
	}

	private RelayCommand<IOphtObjectiveRefraction> exportCommandValue;
	/// <summary>
	/// Gets or sets a value indicating whether export.
	/// </summary>
	public RelayCommand<IOphtObjectiveRefraction> ExportCommand
	{
		get => exportCommandValue;
		set
		{
			if (this.exportCommandValue == value)
				return;
			this.exportCommandValue = value;
			this.OnPropertyChanged();
		}
	}
#endregion

	#region constructor

	public RefractionsVM(ConsultationMainVM main, IOphtConsultation consultation)
	{
		if (main == null) throw new ArgumentNullException(nameof(main));
		// With a null consultation the constructor returns early, leaving Main, every command and
		// all three pagers null; AssignTitles and Dispose both tolerate null pagers for this
		// reason.
		if (consultation == null)
			return;
		this.CreateKeratometryCommand = new RelayCommand(this.CreateKeratometry);
		this.RemoveKeratometryCommand = new RelayCommand(this.RemoveKeratometry);
		this.EditKeratometryCommand = new RelayCommand(this.EditKeratometry);
		this.GlassesFromSubjectiveCommand = new RelayCommand(this.GlassesFromSubjective);
		this.ExportCommand = new RelayCommand<IOphtObjectiveRefraction>(this.Export);

		this.Main = main;
		this.Consultation = consultation;

		// The fallback is the item with the highest Id across all of Main's consultations; for
		// example, with no glasses here and glasses with Ids 4 and 9 elsewhere, the pager shows Id
		// 9 as a placeholder.
		this.GlassesPager = CreatePager(consultation.Glasses.ToList(),
			this.Main.Consultations.SelectMany(x => x.Glasses).OrderByDescending(x => x.Id).FirstOrDefault());

		this.GlassesPager.RegisterCreator(this.CreateGlasses);
		this.GlassesPager.RegisterRemover(this.RemoveGlasses);

		// All three evaluators give the same answer: the consultation must be unlocked and the
		// current item's consultation date must equal RightConsultation's date. With no current
		// item the comparison is against null and yields false.
		this.GlassesPager.RegisterNewEvaluator(() => !this.Consultation.IsLocked && this.Main.RightConsultation.Consultation.Date == this.GlassesPager?.Current?.Consultation?.Date);
		this.GlassesPager.RegisterEditEvaluator(() => !this.Consultation.IsLocked && this.Main.RightConsultation.Consultation.Date == this.GlassesPager?.Current?.Consultation?.Date);
		this.GlassesPager.RegisterRemoveEvaluator(() => !this.Consultation.IsLocked && this.Main.RightConsultation.Consultation.Date == this.GlassesPager?.Current?.Consultation?.Date);
		// AssignTitles retitles all three pagers, not only this one, because item numbering
		// depends on the collection count that just changed.
		this.GlassesPager.Collection.CollectionChanged += (s, e) =>
		{
			this.AssignTitles();
			this.GlassesPager.UpdateCanProperties();
		};

		// Built the same way as the glasses pager: own items or a newest-by-Id placeholder, the
		// same callbacks and evaluator rule, and retitling on change.
		this.ObjectivePager = this.CreatePager(consultation.ObjectiveRefractions.ToList(),
			this.Main.Consultations.SelectMany(x => x.ObjectiveRefractions).OrderByDescending(x => x.Id).FirstOrDefault());
		this.ObjectivePager.RegisterCreator(this.CreateObjectiveRefraction);
		this.ObjectivePager.RegisterRemover(this.RemoveObjectiveRefraction);

		this.ObjectivePager.RegisterNewEvaluator(() => !this.Consultation.IsLocked && this.Main.RightConsultation.Consultation.Date == this.ObjectivePager?.Current?.Consultation?.Date);
		this.ObjectivePager.RegisterEditEvaluator(() => !this.Consultation.IsLocked && this.Main.RightConsultation.Consultation.Date == this.ObjectivePager?.Current?.Consultation?.Date);
		this.ObjectivePager.RegisterRemoveEvaluator(() => !this.Consultation.IsLocked && this.Main.RightConsultation.Consultation.Date == this.ObjectivePager?.Current?.Consultation?.Date);
		this.ObjectivePager.Collection.CollectionChanged += (s, e) =>
		{
			this.AssignTitles();
			this.ObjectivePager.UpdateCanProperties();
		};

		this.SubjectivePager = CreatePager(consultation.SubjectiveRefractions.ToList(),
			this.Main.Consultations.SelectMany(x => x.SubjectiveRefractions).OrderByDescending(x => x.Id).FirstOrDefault());
		this.SubjectivePager.RegisterCreator(this.CreateSubjectiveRefraction);
		this.SubjectivePager.RegisterRemover(this.RemoveSubjectiveRefraction);

		this.SubjectivePager.RegisterNewEvaluator(() => !this.Consultation.IsLocked && this.Main.RightConsultation.Consultation.Date == this.SubjectivePager?.Current?.Consultation?.Date);
		this.SubjectivePager.RegisterEditEvaluator(() => !this.Consultation.IsLocked && this.Main.RightConsultation.Consultation.Date == this.SubjectivePager?.Current?.Consultation?.Date);
		this.SubjectivePager.RegisterRemoveEvaluator(() => !this.Consultation.IsLocked && this.Main.RightConsultation.Consultation.Date == this.SubjectivePager?.Current?.Consultation?.Date);
		this.SubjectivePager.Collection.CollectionChanged += (s, e) =>
		{
			this.AssignTitles();
			this.SubjectivePager.UpdateCanProperties();
		};

		// Takes the keratometry from the most recent consultation date across all consultations;
		// among several on that date, the lowest Id wins. The result is null when none exist.
		this.Keratometry = this.Main.Consultations.SelectMany(c => c.Keratometries).OrderByDescending(k => k.Consultation.Date).ThenBy(k => k.Id).FirstOrDefault();
		// Called once here because the CollectionChanged handlers only fire on later changes, not
		// for the initial contents.
		AssignTitles();
	}
	/// <summary>
	/// Design-time constructor: sample data only, with Main and the commands left null.
	/// </summary>
	public RefractionsVM()
	{
		this.GenerateTestData();
	}

	#endregion

	/// <summary>
	/// Nothing to load asynchronously, because the main constructor builds all state from the
	/// objects passed in.
	/// </summary>
	public override Task LoadData()
	{
		return Task.CompletedTask;
	}

	/// <summary>
	/// An empty or null list yields a one-element pager holding the fallback with IsPlaceholder
	/// set. The fallback itself may be null when no consultation has such items.
	/// </summary>
	private PagerCollection<T> CreatePager<T>(IList<T> primaryList, T fallback) where T : class
	{
		if(primaryList == null || primaryList.Any() == false) {
			return new PagerCollection<T>(new[] { fallback }) { IsPlaceholder = true };
		} else {
			return new PagerCollection<T>(primaryList);
		}
	}

	/// <summary>
	/// Placeholder pagers get a single title naming the kind, the "Old" marker and the consultation
	/// date as dd.MM.yyyy. Otherwise each item is numbered from 1 against the collection count; for
	/// example, the second of three glasses passes (2, 3) to GlassesXOfY, then appends "Of" and its
	/// date.
	/// </summary>
	private void AssignTitles()
	{
		//-- Glasses
		if(this.GlassesPager != null) {
			if(this.GlassesPager.IsPlaceholder) {
				var fallback = this.GlassesPager.Collection.FirstOrDefault();
				// The null check covers a placeholder built from a null fallback.
				if(fallback != null) {
					fallback.Title = "{0} ({1}) ({2:dd.MM.yyyy})".F(Strings.Glasses, Strings.Old, fallback.Consultation.Date);
				}
			} else {
				var number = 0;
				foreach(var e in this.GlassesPager.Collection) {
					e.Title = Strings.GlassesXOfY.F(++number, this.GlassesPager.Collection.Count) + " {0} {1:dd.MM.yyyy}".F(Strings.Of, e.Consultation.Date);
				}
			}
		}

		//-- Subjective Refraction
		if(this.SubjectivePager != null) {
			if(this.SubjectivePager.IsPlaceholder) {
				var fallback = this.SubjectivePager.Collection.FirstOrDefault();
				if(fallback != null) {
					fallback.Title = "{0} ({1}) ({2:dd.MM.yyyy})".F(Strings.SubjectiveRefraction, Strings.Old, fallback.Consultation.Date);
				}
			} else {
				var number = 0;
				foreach(var e in this.SubjectivePager.Collection) {
					e.Title = Strings.SubjectiveRefractionXOfY.F(++number, this.SubjectivePager.Collection.Count) + " {0} {1:dd.MM.yyyy}".F(Strings.Of, e.Consultation.Date);
				}
			}
		}

		//-- Objective Refraction
		if(this.ObjectivePager != null) {
			if(this.ObjectivePager.IsPlaceholder) {
				var fallback = this.ObjectivePager.Collection.FirstOrDefault();
				if(fallback != null) {
					fallback.Title = "{0} ({1}) ({2:dd.MM.yyyy})".F(Strings.ObjectiveRefraction, Strings.Old, fallback.Consultation.Date);
				}
			} else {
				var number = 0;
				foreach(var e in this.ObjectivePager.Collection) {
					e.Title = Strings.ObjectiveRefractionXOfY.F(++number, this.ObjectivePager.Collection.Count) + " {0} {1:dd.MM.yyyy}".F(Strings.Of, e.Consultation.Date);
				}
			}
		}
	}

	/// <summary>
	/// Registered as the glasses pager's creator. The new glasses entity and its OD and OS parts
	/// are each added to the repository, because the parent and its two eye records are registered
	/// separately.
	/// </summary>
	private IOphtGlasses CreateGlasses()
	{
		var item = this.Main.ConsultationOphtBusinessEngine.CreateGlasses(this.Consultation);
		this.Main.ConsultationRepository.Add(item);
		this.Main.ConsultationRepository.Add(item.OD);
		this.Main.ConsultationRepository.Add(item.OS);
		return item;
	}

	/// <summary>
	/// Registered as the remover. After a yes in the confirmation dialog, the pager's current item
	/// is removed from the repository. The dialog result is returned so the pager can tell whether
	/// deletion happened.
	/// </summary>
	private async Task<bool> RemoveGlasses()
	{
		var result = await ChildWindowService.ShowYesNoWindowAsync(Strings.ReallyDelete, Strings.ReallyDelete);
		if(result == true) {
			var entity = this.GlassesPager.Current;
			this.Main.ConsultationRepository.Remove(entity);
		}
		return result;
	}

	/// <summary>
	/// Derives glasses from the currently shown subjective refraction and does nothing if there is
	/// none. It is not called through the pager's creator, so it adds the entity, OD and OS to the
	/// repository itself and then pushes the item into the glasses pager.
	/// </summary>
	private void GlassesFromSubjective()
	{
		var subj = this.SubjectivePager.Current;
		if(subj == null)
			return;
		var item = this.Main.ConsultationOphtBusinessEngine.GlassesFromSubjective(this.Consultation, subj);
		this.Main.ConsultationRepository.Add(item);
		this.Main.ConsultationRepository.Add(item.OD);
		this.Main.ConsultationRepository.Add(item.OS);
		this.GlassesPager.Add(item);
	}

	/// <summary>
	/// Same steps as CreateGlasses for an objective refraction: the entity and both eye records are
	/// registered with the repository.
	/// </summary>
	private IOphtObjectiveRefraction CreateObjectiveRefraction()
	{
		var item = this.Main.ConsultationOphtBusinessEngine.CreateObjectiveRefraction(this.Consultation);
		this.Main.ConsultationRepository.Add(item);
		this.Main.ConsultationRepository.Add(item.OD);
		this.Main.ConsultationRepository.Add(item.OS);
		return item;
	}

	/// <summary>
	/// Same confirmation-then-remove flow as RemoveGlasses, applied to the objective pager's
	/// current item.
	/// </summary>
	private async Task<bool> RemoveObjectiveRefraction()
	{
		var result = await ChildWindowService.ShowYesNoWindowAsync(Strings.ReallyDelete, Strings.ReallyDelete);
		if(result == true) {
			var entity = this.ObjectivePager.Current;
			this.Main.ConsultationRepository.Remove(entity);
		}
		return result;
	}

	/// <summary>
	/// Same steps as CreateGlasses for a subjective refraction.
	/// </summary>
	private IOphtSubjectiveRefraction CreateSubjectiveRefraction()
	{
		var item = this.Main.ConsultationOphtBusinessEngine.CreateSubjectiveRefraction(this.Consultation);
		this.Main.ConsultationRepository.Add(item);
		this.Main.ConsultationRepository.Add(item.OD);
		this.Main.ConsultationRepository.Add(item.OS);
		return item;
	}

	/// <summary>
	/// Same confirmation-then-remove flow, applied to the subjective pager's current item.
	/// </summary>
	private async Task<bool> RemoveSubjectiveRefraction()
	{
		var result = await ChildWindowService.ShowYesNoWindowAsync(Strings.ReallyDelete, Strings.ReallyDelete);
		if(result == true) {
			var entity = this.SubjectivePager.Current;
			this.Main.ConsultationRepository.Remove(entity);
		}
		return result;
	}

	/// <summary>
	/// Opens the detail window in edit mode on the current keratometry. Afterwards it clears and
	/// restores the property so PropertyChanged fires even though the object reference is
	/// unchanged.
	/// </summary>
	private async void EditKeratometry()
	{
		if(this.Keratometry == null)
			return;
		await this.Main.OphtChildWindowService.DisplayKeratometryDetail(FormModeType.Edit, this.Keratometry, this.Main.ConsultationRepository);
		var val = this.Keratometry; this.Keratometry = null;
		this.Keratometry = val;
	}
	/// <summary>
	/// The engine creates the keratometry before the dialog opens. A null dialog result returns
	/// before AddKeratometry, so the item is attached to the consultation only after the dialog
	/// returns a value.
	/// </summary>
	private async void CreateKeratometry()
	{
		var item = this.Main.ConsultationOphtBusinessEngine.CreateKeratometry(this.Consultation);
		var result = await this.Main.OphtChildWindowService.DisplayKeratometryDetail(FormModeType.New, item,
			this.Main.ConsultationRepository);
		if(result == null)
			return;
		this.Consultation.AddKeratometry(item);
		// Clearing first guarantees a change notification before the new item is shown.
		this.Keratometry = null; this.Keratometry = item;
	}
	/// <summary>
	/// After confirmation, the current keratometry is removed from the repository and the property
	/// cleared, so edit and remove then find nothing to act on.
	/// </summary>
	private async void RemoveKeratometry()
	{
		var result = await this.ChildWindowService.ShowYesNoWindowAsync(Strings.ReallyDelete, Strings.ReallyDelete);
		if(result == true) {
			this.Main.ConsultationRepository.Remove(this.Keratometry);
			this.Keratometry = null;
		}
	}

	/// <summary>
	/// Because this is async void, the caller cannot observe exceptions; they are caught here and
	/// shown in an error window. The finally block resets IsBusy on every path, including the early
	/// return when the device choice yields null.
	/// </summary>
	private async void Export(IOphtObjectiveRefraction obj)
	{
		try {
			this.IsBusy = true;
			var devInfo = await this.Main.OphtChildWindowService.ExportData();
			if(devInfo == null)
				return;
			// The device manager is resolved from the container at call time, and the refraction
			// is sent to the device identified by the chosen Guid.
			await BelvinixInject.Get<IDeviceManager>().Send(devInfo.Guid, obj);
		} catch(Exception ex) {
			ChildWindowService.ShowLoadingErrorWindow(ex, LogLevel.Error);
		} finally {
			this.IsBusy = false;
		}
	}

	/// <summary>
	/// The pagers wrap the builder's collections directly and are never placeholders. The
	/// keratometry comes from a separate builder, so it does not belong to the sample consultation.
	/// </summary>
	private void GenerateTestData()
	{
		this.Consultation = new OphtConsultationBuilder().WithGlasses().WithObjective().WithSubjective().WithKeratometries().With(x => { x.Title = "Consultation Title"; }).Get();
		this.GlassesPager = new PagerCollection<IOphtGlasses>(this.Consultation.Glasses);
		this.ObjectivePager = new PagerCollection<IOphtObjectiveRefraction>(this.Consultation.ObjectiveRefractions);
		this.SubjectivePager = new PagerCollection<IOphtSubjectiveRefraction>(this.Consultation.SubjectiveRefractions);
		this.Keratometry = new OphtConsultationBuilder().WithKeratometries().Get().Keratometries.First();
	}

	/// <summary>
	/// Null-conditional calls cover the early-return constructor path, where no pager was created.
	/// </summary>
	public void Dispose()
	{
		this.GlassesPager?.Dispose();
		this.SubjectivePager?.Dispose();
		this.ObjectivePager?.Dispose();
	}
}
}

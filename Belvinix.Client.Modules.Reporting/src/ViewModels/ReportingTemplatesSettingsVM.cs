/*
 * Backs a settings screen for document templates. It loads categories and templates from the
 * reporting repository, creates, copies, removes and opens templates, and adds or removes data
 * sources on the selected template. LoadData, Cancel and every template-changing handler end by
 * calling GetCategories, which replaces Categories and then Templates with fresh lists. The async
 * void handlers catch their own exceptions, show them through ChildWindowService and clear IsBusy
 * in finally. Save asks every template to validate before calling the repository's Save, and
 * Cancel asks for confirmation before calling the repository's Cancel and reloading.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.ViewModel;
using Common.Enums;
using FizzWare.NBuilder;
using System.Collections.Generic;
using System.Linq;

namespace Belvinix.Client.Modules.Reporting.ViewModels
{
    /// <summary>
    /// Bound to a view whose commands call the private handlers below; the two constructors serve
    /// the running application and the designer.
    /// </summary>
    public class ReportingTemplatesSettingsVM : ViewModelBase
    {
        /// <summary>
        /// Replaced as a whole by GetTemplates rather than edited in place, so bindings see a new
        /// collection after each reload.
        /// </summary>
        private ObservableCollection<IDocumentTemplate> templates;
        private ObservableCollection<IDocumentTemplateCategory> categories;
        private string title;
        private IDocumentTemplateCategory selectedCategory;
        private IDocumentTemplate selectedTemplate;
        /// <summary>
        /// Filled once in the injecting constructor from every DocumentDataType the Enumeration
        /// helper returns.
        /// </summary>
        private IEnumerable<DocumentDataType> documentDataTypes;
        private DocumentDataType selectedType;
        private string name;
        /// <summary>
        /// Set only by the injecting constructor; after the parameterless constructor these stay
        /// null, as do all the command properties.
        /// </summary>
        private readonly IReportingRepository _reportingRepository;
        private readonly IEntityFactory _entityFactory;
        private readonly IDocumentService _documentService;
        private RelayCommand saveCommand;
        private RelayCommand cancelCommand;
        private RelayCommand addTemplateCommand;
        private RelayCommand<IDocumentTemplate> editTemplateCommand;
        private RelayCommand<IDocumentTemplate> removeTemplateCommand;
        private RelayCommand<IDocumentTemplate> copyTemplateCommand;
        private RelayCommand newSourceCommand;
        private RelayCommand<IDocumentDataSource> removeSourceCommand;

        public ObservableCollection<IDocumentTemplate> Templates
        {
            get => templates;
            set
            {
                // Reference comparison, so assigning a new collection holding the same items still
                // raises the notification.
                if (templates == value)
                    return;
                templates = value;
                OnPropertyChanged(nameof(Templates));
            }
        }

        public ObservableCollection<IDocumentTemplateCategory> Categories
        {
            get => categories;
            set
            {
                if (categories == value)
                    return;
                categories = value;
                OnPropertyChanged(nameof(Categories));
            }
        }

        public string Title
        {
            get => title;
            set
            {
                // Ordinal comparison; null compared with null counts as equal and raises nothing.
                if (string.Equals(title, value, StringComparison.Ordinal))
                    return;
                title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        public IDocumentTemplateCategory SelectedCategory
        {
            get => selectedCategory;
            set
            {
                if (selectedCategory == value)
                    return;
                selectedCategory = value;
                OnPropertyChanged(nameof(SelectedCategory));
            }
        }

        public IDocumentTemplate SelectedTemplate
        {
            get => selectedTemplate;
            set
            {
                if (selectedTemplate == value)
                    return;
                selectedTemplate = value;
                OnPropertyChanged(nameof(SelectedTemplate));
            }
        }

        public IEnumerable<DocumentDataType> DocumentDataTypes
        {
            get => documentDataTypes;
            set
            {
                if (documentDataTypes == value)
                    return;
                documentDataTypes = value;
                OnPropertyChanged(nameof(DocumentDataTypes));
            }
        }

        public DocumentDataType SelectedType
        {
            get => selectedType;
            set
            {
                // Casting both sides to object forces a reference comparison, so any equality
                // operator DocumentDataType defines is bypassed; two distinct instances with the
                // same value still raise a notification.
                if ((object)selectedType == (object)value)
                    return;
                selectedType = value;
                OnPropertyChanged(nameof(SelectedType));
            }
        }

        public string Name
        {
            get => name;
            set
            {
                if (string.Equals(name, value, StringComparison.Ordinal))
                    return;
                name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        public RelayCommand SaveCommand
        {
            get => saveCommand;
            set
            {
                if (saveCommand == value)
                    return;
                saveCommand = value;
                OnPropertyChanged(nameof(SaveCommand));
            }
        }

        public RelayCommand CancelCommand
        {
            get => cancelCommand;
            set
            {
                if (cancelCommand == value)
                    return;
                cancelCommand = value;
                OnPropertyChanged(nameof(CancelCommand));
            }
        }

        public RelayCommand AddTemplateCommand
        {
            get => addTemplateCommand;
            set
            {
                if (addTemplateCommand == value)
                    return;
                addTemplateCommand = value;
                OnPropertyChanged(nameof(AddTemplateCommand));
            }
        }

        public RelayCommand<IDocumentTemplate> EditTemplateCommand
        {
            get => editTemplateCommand;
            set
            {
                if (editTemplateCommand == value)
                    return;
                editTemplateCommand = value;
                OnPropertyChanged(nameof(EditTemplateCommand));
            }
        }

        public RelayCommand<IDocumentTemplate> RemoveTemplateCommand
        {
            get => removeTemplateCommand;
            set
            {
                if (removeTemplateCommand == value)
                    return;
                removeTemplateCommand = value;
                OnPropertyChanged(nameof(RemoveTemplateCommand));
            }
        }

        public RelayCommand<IDocumentTemplate> CopyTemplateCommand
        {
            get => copyTemplateCommand;
            set
            {
                if (copyTemplateCommand == value)
                    return;
                copyTemplateCommand = value;
                OnPropertyChanged(nameof(CopyTemplateCommand));
            }
        }

        public RelayCommand NewSourceCommand
        {
            get => newSourceCommand;
            set
            {
                if (newSourceCommand == value)
                    return;
                newSourceCommand = value;
                OnPropertyChanged(nameof(NewSourceCommand));
            }
        }

        public RelayCommand<IDocumentDataSource> RemoveSourceCommand
        {
            get => removeSourceCommand;
            set
            {
                if(removeSourceCommand == value)
                    return;
                removeSourceCommand = value;
                OnPropertyChanged(nameof(RemoveSourceCommand));
            }
        }

        public ReportingTemplatesSettingsVM(IReportingRepository reportingRepository,
            IEntityFactory entityFactory, IDocumentService documentService)
        {
            _reportingRepository = reportingRepository;
            _entityFactory = entityFactory;
            _documentService = documentService;

            // Handlers are bound without a can-execute predicate, so each one does its own checks
            // on null and missing input.
            SaveCommand = new RelayCommand(Save);
            CancelCommand = new RelayCommand(Cancel);
            AddTemplateCommand = new RelayCommand(AddTemplate);
            EditTemplateCommand = new RelayCommand<IDocumentTemplate>(EditTemplate);
            RemoveTemplateCommand = new RelayCommand<IDocumentTemplate>(RemoveTemplate);
            CopyTemplateCommand = new RelayCommand<IDocumentTemplate>(CopyTemplate);
            NewSourceCommand = new RelayCommand(NewSource);
            RemoveSourceCommand = new RelayCommand<IDocumentDataSource>(RemoveSource);

            DocumentDataTypes = Enumeration.GetAll<DocumentDataType>();
            // Preselects the first type so NewSource passes its type check unless the view clears
            // the selection; First throws if GetAll yields no values.
            SelectedType = DocumentDataTypes.First();
        }

        /// <summary>
        /// Designer-only constructor; outside design mode it leaves every field at its default.
        /// </summary>
        public ReportingTemplatesSettingsVM()
        {
            if(IsInDesignMode)
            {
                GenerateTestData();
            }
        }


        /// <summary>
        /// GetCategories raises IsBusy; this finally lowers it again whether loading succeeds or
        /// fails.
        /// </summary>
        public override async Task LoadData()
        {
            try
            {
                await GetCategories();

                // Reached only after both lists have loaded, because an exception in GetCategories
                // jumps straight to the catch.
                SetNavigationInterceptRepository(_reportingRepository);
            }
            catch (Exception e)
            {
                ChildWindowService.ShowLoadingErrorWindow(e);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Raises IsBusy but never lowers it, so every caller must clear it in its own finally.
        /// Categories are replaced before templates, and SelectedCategory and SelectedTemplate are
        /// left as they were.
        /// </summary>
        private async Task GetCategories()
        {
            IsBusy = true;

            Categories = new ObservableCollection<IDocumentTemplateCategory>(
                await _reportingRepository.GetTemplateCategoriesForList());

            await GetTemplates();
        }

        private async Task GetTemplates()
        {
            Templates = new ObservableCollection<IDocumentTemplate>(
                await _reportingRepository.GetTemplatesForList());
        }

        /// <summary>
        /// Errors cannot reach the command as async void, so all of them end in the saving error
        /// window.
        /// </summary>
        private async void Save()
        {
            try
            {
                // All stops at the first template whose Validate returns false, so later templates
                // are not validated. An empty list passes, and a null Templates list throws and is
                // shown as a saving error.
                if (!Templates.All(x => x.Validate(ChildWindowService)))
                {
                    ChildWindowService.ShowGenericValidationError();
                    return;
                }

                // Set only after validation passes; the early return above still runs finally,
                // which lowers it.
                IsBusy = true;

                await _reportingRepository.Save();
            }
            catch (Exception e)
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
            try
            {
                // Nothing is discarded or reloaded when the user answers no.
                bool result = await ChildWindowService.ShowResetYesNoWindowAsync();
                if(result)
                {
                    IsBusy = true;

                    // Called without await, then the lists are reloaded from the repository
                    // through GetCategories.
                    _reportingRepository.Cancel();

                    await GetCategories();
                }
            }
            catch (Exception e)
            {
                ChildWindowService.ShowLoadingErrorWindow(e);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// IsBusy is not raised before the repository call; only GetCategories raises it, and
        /// finally lowers it.
        /// </summary>
        private async void AddTemplate()
        {
            try
            {
                // The category is checked before the title, so with both missing only the category
                // error is shown.
                if(SelectedCategory == null)
                {
                    ChildWindowService.ShowErrorWindow(Strings.NoCategory, Strings.NoCategoryMessage);
                    return;
                }

                if(string.IsNullOrWhiteSpace(Title))
                {
                    ChildWindowService.ShowErrorWindow(Strings.NoTitle, Strings.NoTitleMessage);
                    return;
                }

                // The repository returns the new template's id, and the editor is awaited on that
                // id before the lists reload; Title is not cleared afterwards.
                int templateId = await _reportingRepository.CreateTemplate(Title, SelectedCategory.Id);
                
                await _documentService.EditTemplate(templateId);

                await GetCategories();
            }
            catch (Exception e)
            {
                ChildWindowService.ShowSavingErrorWindow(e);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void EditTemplate(IDocumentTemplate template)
        {
            // Passes only the Id on, so the template object itself is not used further.
            EditTemplateById(template.Id);
        }


        private void EditTemplateById(int templateId)
        {
            // The document service's task is not awaited, so CopyTemplate's reload starts without
            // waiting for the editor, whereas AddTemplate awaits it.
            _documentService.EditTemplate(templateId);
        }

        private async void RemoveTemplate(IDocumentTemplate template)
        {
            try
            {
                // A null argument is ignored silently, before any confirmation is asked.
                if(template == null)
                    return;

                bool result = await ChildWindowService.ShowYesNoWindowAsync(Strings.ReallyDeleteTemplate, Strings.ReallyDeleteTemplateMessage);
                
                if(!result)
                    return;

                IsBusy = true;
                
                // Runs only after the user confirms; the reload afterwards replaces the lists with
                // the repository's current contents.
                await _reportingRepository.RemoveTemplate(template);
                
                await GetCategories();
            }
            catch (Exception e)
            {
                ChildWindowService.ShowSavingErrorWindow(e);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async void CopyTemplate(IDocumentTemplate template)
        {
            try
            {
                if(template != null)
                {
                    IsBusy = true;
                    // CultureInfo.ToString yields the culture name, for example "en-US", which is
                    // passed with the source id so the repository can produce the copy.
                    var culture = Thread.CurrentThread.CurrentUICulture.ToString();
                    int templateId = await _reportingRepository.CopyTemplate(template.Id, culture);

                    // Opens the editor for the copy's id returned by the repository, then reloads
                    // the lists.
                    EditTemplateById(templateId);

                    await GetCategories();
                }
            }
            catch (Exception e)
            {
                ChildWindowService.ShowSavingErrorWindow(e);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void NewSource()
        {
            // Without a selected template the command does nothing and shows no message.
            if(SelectedTemplate != null)
            {
                if(string.IsNullOrWhiteSpace(Name))
                {
                    ChildWindowService.ShowErrorWindow(Strings.ValidationErrorGeneric, Strings.VariableNameMissing);
                    return;
                }

                if(SelectedType == null)
                {
                    ChildWindowService.ShowErrorWindow(Strings.ValidationErrorGeneric, Strings.VariableTypeMissing);
                    return;
                }

                // The source gets its owning template's id and the numeric Value of the chosen
                // type, not the Enumeration object.
                IDocumentDataSource source = _entityFactory.Create<IDocumentDataSource>();
                source.Name = Name;
                source.TemplateId = SelectedTemplate.Id;
                source.Type = SelectedType.Value;
                
                // Added both to the template's own list, so the view shows it, and to the
                // repository; Name is not cleared, so a second click adds another source with the
                // same name.
                SelectedTemplate.AddDataSource(source);
                _reportingRepository.Add(source);
            }
        }

        private void RemoveSource(IDocumentDataSource source)
        {
            if(source != null)
            {
                // Removes from SelectedTemplate's list, so the source is expected to come from the
                // selected template, then removes it from the repository as well.
                SelectedTemplate.RemoveDataSource(source);
                _reportingRepository.Remove(source);
            }
        }

        private void GenerateTestData()
        {
            // Builds 20 templates in four groups of five, each group given a category with its own
            // fixed name, for the designer only.
            this.Templates = new ObservableCollection<IDocumentTemplate>(Builder<DocumentTemplate>.CreateListOfSize(20).TheFirst(5)
                .With(x => x.Category = Builder<DocumentTemplateCategory>.CreateNew().With(y => y.Name = "Category 1").Build())
                .TheNext(5).With(x => x.Category = Builder<DocumentTemplateCategory>.CreateNew().With(y => y.Name = "Category 2").Build())
                .TheNext(5).With(x => x.Category = Builder<DocumentTemplateCategory>.CreateNew().With(y => y.Name = "Category 3").Build())
                .TheNext(5).With(x => x.Category = Builder<DocumentTemplateCategory>.CreateNew().With(y => y.Name = "Category 4").Build())
                .All()
                .With(x =>
                {
                    // Each template gets five sample data sources, all of the Patient type.
                    var d = x.DataSources = Builder<DocumentDataSource>.CreateListOfSize(5).All()
                            .With(y => y.Type = DocumentDataType.Patient.Value).Build();
                    return d;
                })
                .Build());

            // Built separately, so these five categories are not the objects assigned to the
            // templates above.
            this.Categories = new ObservableCollection<IDocumentTemplateCategory>(Builder<DocumentTemplateCategory>.CreateListOfSize(5).Build());

            // Fills the selection and input fields so the designer shows a template chosen and the
            // add forms filled in.
            this.SelectedCategory = Categories.First();

            this.Title = "Title";

            this.Name = "Patient";

            this.SelectedTemplate = Templates.First();
        }
    }
}

/*
 * Drives each patient dialog view model on its own and checks the answer it leaves when it asks to
 * close. Those answers are the chosen card and its removal from the cache, the similar-patients
 * result, the chosen search id and a valid insurance cover. One test runs the real card reader on
 * a temporary folder. A card file written in two parts passes through the card repository into the
 * card window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Belvinix.Client.Modules.PatientModule.ViewModels;
using Belvinix.Common.Classes;
using Belvinix.Common.Config.Client;
using Belvinix.Common.Data.ComplexTypes;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.DataAccess;
using Belvinix.Tests.Common;
using CardReader;
using Moq;
using TestData.Builders;
using Xunit;

namespace Belvinix.Tests.PatientModule
{
    /// <summary>
    /// The dialogs' view models as PatientChildWindowService hosts them: the answer each one
    /// hands back when it asks to close.
    /// </summary>
    [Collection(KernelCollection.Name)]
    public class PatientDialogTests
    {
        [Fact]
        public async Task AChosenCardLeavesTheCacheAndIsTheAnswerOfTheCardWindow()
        {
            using (new KernelScope())
            {
                var first = new CardInformationBuilder().Get();
                var second = new CardInformationBuilder().Get();
                var cards = new Mock<IInsuranceCardRepository>();
                cards.Setup(c => c.GetCachedCards()).Returns(new ICardInformation[] { first });
                var vm = new PatientCardDetailVM(cards.Object);
                var closes = new List<bool?>();
                // Every close request is recorded with its dialog result; exactly one is expected,
                // with the result true.
                vm.CloseRequested += (s, e) => closes.Add(e.DialogResult);

                await vm.LoadData();
                // The cache grows after loading and the change event is raised, so the view model
                // must reload and show two cards.
                cards.Setup(c => c.GetCachedCards()).Returns(new ICardInformation[] { first, second });
                cards.Raise(c => c.CardInformationChanged += null, EventArgs.Empty);
                // Selection is by the card's Guid; that card is removed from the cache and becomes
                // the selected card.
                vm.SelectCommand.Execute(second.Guid);

                Assert.Same(second, vm.SelectedCardInformation);
                Assert.Equal(2, vm.CardInformations.Count);
                cards.Verify(c => c.RemoveInformation(second.Guid));
                Assert.Equal(new bool?[] { true }, closes);
            }
        }

        [Fact]
        public async Task ACardFileWrittenIntoTheReadersFolderReachesTheCacheAndTheCardWindow()
        {
            using (var scope = new KernelScope())
            {
                var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
                Directory.CreateDirectory(folder);
                var config = new Mock<IConfigService<BelvinixConfig>>();
                config.Setup(c => c.GetConfig()).Returns(new BelvinixConfig
                    { InsuranceCardConfig = new InsuranceCardConfig { Reader = folder, MaxRetries = 100, RetryInterval = 50 } });
                var reader = new InsuranceCardReader(config.Object, scope.Logging.Object);
                var cards = new InsuranceCardRepository();
                // CardRead feeds the real repository, whose cached cards the view model shows.
                reader.CardRead += cards.OnCardRead;
                var vm = new PatientCardDetailVM(cards);
                await vm.LoadData();
                var xml = new MemoryStream();
                new XmlSerializer(typeof(CardInformation)).Serialize(xml, new CardInformationBuilder().Get());

                reader.Start();
                // Written in two steps: the half-written file is read again until it is whole.
                using (var file = File.Create(Path.Combine(folder, "card.xml")))
                {
                    // Only the first 100 bytes are written, and they are flushed so the reader
                    // meets a partial file during the 300 ms pause.
                    file.Write(xml.ToArray(), 0, 100);
                    file.Flush();
                    await Task.Delay(300);
                    file.Write(xml.ToArray(), 100, (int)xml.Length - 100);
                }
                // Polls up to 100 times at 100 ms intervals, ten seconds in all, and stops as soon
                // as the card window shows a card.
                for (var wait = 0; vm.CardInformations.Count == 0 && wait < 100; wait++)
                    await Task.Delay(100);
                reader.Stop();

                var card = Assert.Single(cards.GetCachedCards());
                Assert.Equal(("Oscar", "der Wilde"), (card.FirstName, card.LastName));
                Assert.Same(card, vm.CardInformations.Single());
                // The reader is expected to remove the file it read, and the folder must be empty
                // for Directory.Delete without recursion to succeed.
                Assert.Empty(Directory.GetFiles(folder));
                Directory.Delete(folder);
            }
        }

        [Fact]
        public void TheSimilarPatientsDialogAnswersWithAPatientANewOneOrCancel()
        {
            using (new KernelScope())
            {
                IPatient patient = new PatientBuilder().Get();
                var answers = new List<SimilarPatientResult>();
                // Each action gets a fresh dialog, so the three answers are recorded in order:
                // select, new patient, cancel.
                foreach (var choose in new Action<SimilarPatientsVM>[]
                {
                    vm => vm.SelectCommand.Execute(patient), vm => vm.NewPatientCommand.Execute(null), vm => vm.CancelCommand.Execute(null)
                })
                {
                    var dialog = new SimilarPatientsVM(new IPatient[] { patient });
                    dialog.CloseRequested += (s, e) => answers.Add(dialog.Result);
                    choose(dialog);
                }

                Assert.Equal(new (IPatient, bool)[] { (patient, false), (null, false), (null, true) },
                    answers.Select(a => (a.Patient, a.Cancel)));
            }
        }

        [Fact]
        public void ThePatientSearchFindsActivePatientsAndAnswersWithTheChosenId()
        {
            using (new KernelScope())
            {
                var found = new PatientSearchResultBuilder().With(r => r.PatientId = 12).Get();
                var repo = new Mock<IPatientRepository>();
                // Only Search with "Mus" and false as its second argument is set up to return the
                // patient with id 12.
                repo.Setup(r => r.Search("Mus", false)).ReturnsAsync(new IPatientSearchResult[] { found });
                var vm = new PatientSearchVM(repo.Object);

                vm.SearchCommand.Execute("Mus");
                vm.SelectCommand.Execute(vm.Results.Single());

                Assert.Equal(12, vm.SelectedPatientId);
            }
        }

        [Fact]
        public async Task ACoverDialogListsTheInsurersByNameAndClosesOnceTheCoverIsValid()
        {
            using (new KernelScope())
            {
                var repo = new Mock<IPatientRepository>();
                repo.Setup(r => r.GetAll<IInsuranceCh>()).ReturnsAsync(new IInsuranceCh[]
                    { new InsuranceBuilder().With(i => i.Name = "Sanitas").Get(), new InsuranceBuilder().With(i => i.Name = "Assura").Get() });
                // The insurers are given as Sanitas then Assura and must be listed by name; the
                // cover is built with an insurance, and saving is expected to close the dialog
                // with true.
                var vm = new PatientInsuranceDetailVM(new PatientInsuranceBuilder().WithInsurance().Get(), repo.Object);
                bool? closed = null;
                vm.CloseRequested += (s, e) => closed = e.DialogResult;

                await vm.LoadData();
                vm.SaveCommand.Execute(null);

                Assert.Equal(new[] { "Assura", "Sanitas" }, vm.Insurances.Select(i => i.Name));
                Assert.True(closed);
            }
        }
    }
}

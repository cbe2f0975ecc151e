/*
 * Drives the insurer settings screen through a mocked patient repository and entity factory, in
 * one sequence of commands whose order matters. It loads, searches with two and then three
 * letters, and starts a new insurer that fails validation until it is named. It then saves that
 * insurer twice, selects an existing one and saves again. The assertions run only at the end and
 * count repository calls over the whole sequence.
 */
using System.Linq;
using System.Threading.Tasks;
using Belvinix.Client.Modules.PatientModule.ViewModels;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Tests.Common;
using Moq;
using TestData.Builders;
using Xunit;

namespace Belvinix.Tests.PatientModule
{
    /// <summary>
    /// A refused save, deleting and resetting open the window service first, which has a WPF type
    /// that Mono cannot load: read.
    /// </summary>
    [Collection(KernelCollection.Name)]
    public class InsuranceSettingsVMTests
    {
        [Fact]
        public async Task InsurersAreSearchedFromThreeLettersAndANewOneIsSavedOnceNamedAndAddedOnlyOnce()
        {
            using (new KernelScope())
            {
                var repo = new Mock<IPatientRepository>();
                var known = new InsuranceBuilder().With(i => i.Name = "Helsana").Get();
                // The insurers are given out of name order, yet the loaded list is expected as
                // Assura then Helsana, so the screen sorts them by name.
                repo.Setup(r => r.GetAll<IInsuranceCh>()).ReturnsAsync(new IInsuranceCh[] { known, new InsuranceBuilder().With(i => i.Name = "Assura").Get() });
                repo.Setup(r => r.SearchInsuranceByName("Hel")).ReturnsAsync(new IInsuranceCh[] { known });
                var created = new Insurance { InsurerEan = "7601003002041", RecipientEan = "7601003002041" };
                var factory = new Mock<IEntityFactory>();
                factory.Setup(f => f.Create<IInsuranceCh>()).Returns(created);
                var vm = new InsuranceSettingsVM(repo.Object, factory.Object);

                await vm.LoadData();
                var all = vm.DisplayedInsurances.Select(i => i.Name).ToList();
                // Two letters leave the displayed list as it was loaded; only the three-letter
                // "Hel" is set up on SearchInsuranceByName.
                vm.SearchCommand.Execute("He");
                Assert.Equal(all, vm.DisplayedInsurances.Select(i => i.Name));
                vm.SearchCommand.Execute("Hel");
                vm.NewInsuranceCommand.Execute(null);
                // The factory's insurer has both EANs but no name, and this validation is expected
                // to fail.
                var refused = vm.Insurance.Validate(null);
                created.Name = "Sanitas";
                vm.SaveCommand.Execute(null);
                // A second save of the same new insurer must not add it again: Add is verified
                // once, while Save counts three, including the save after selecting the known
                // insurer.
                vm.SaveCommand.Execute(null);
                vm.SelectCommand.Execute(known);
                vm.SaveCommand.Execute(null);

                Assert.Equal(new[] { "Assura", "Helsana" }, all);
                Assert.False(refused);
                Assert.Same(known, vm.Insurance);
                repo.Verify(r => r.Add<IInsurance>(created), Times.Once);
                repo.Verify(r => r.Save(), Times.Exactly(3));
                // Four "Hel" searches are expected over the typed search, the new insurer and the
                // three saves.
                repo.Verify(r => r.SearchInsuranceByName("Hel"), Times.Exactly(4));
            }
        }
    }
}

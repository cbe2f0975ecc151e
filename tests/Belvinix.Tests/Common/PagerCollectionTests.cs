/*
 * Checks PagerCollection. Its creator replaces a placeholder item, its remover's answer decides
 * whether the current item goes, and its evaluators are asked again when UpdateCanProperties runs.
 */
using System.Threading.Tasks;
using Belvinix.Common.Classes;
using Xunit;

namespace Belvinix.Tests.Common
{
    public class PagerCollectionTests
    {
        [Fact]
        public void TheFirstRealItemReplacesThePlaceholder()
        {
            // As a placeholder, "old" is current but cannot be edited.
            var pager = new PagerCollection<string>(new[] { "old" }) { IsPlaceholder = true };
            pager.RegisterCreator(() => "new");

            Assert.Equal("old", pager.Current);
            Assert.False(pager.CanEdit);
            // The first created item replaces the placeholder instead of joining it, and it can be
            // edited.
            pager.NewCommand.Execute(null);

            Assert.Equal(new[] { "new" }, pager.Collection);
            Assert.Equal("new", pager.Current);
            Assert.False(pager.IsPlaceholder);
            Assert.True(pager.CanEdit);
        }

        [Fact]
        public void TheCurrentItemGoesOnlyWhenTheRemoverSaysSo()
        {
            var pager = new PagerCollection<string>(new[] { "a", "b", "c" });
            var answer = false;
            pager.RegisterRemover(() => Task.FromResult(answer));
            pager.Current = "c";

            // The remover answers false, so all three items stay.
            pager.RemoveCommand.Execute(null);
            Assert.Equal(3, pager.Collection.Count);

            answer = true;
            pager.RemoveCommand.Execute(null);
            Assert.Equal(new[] { "a", "b" }, pager.Collection);
            // After "c" is removed, the current item becomes "b", the one before it.
            Assert.Equal("b", pager.Current);
        }

        [Fact]
        public void TheEvaluatorsDecideAgainOnEachUpdate()
        {
            var pager = new PagerCollection<string>(new[] { "a" });
            var locked = false;
            pager.RegisterCreator(() => "b");
            pager.RegisterRemover(() => Task.FromResult(true));
            pager.RegisterNewEvaluator(() => !locked);
            pager.RegisterEditEvaluator(() => !locked);
            pager.RegisterRemoveEvaluator(() => !locked);
            Assert.True(pager.CanNew && pager.CanEdit && pager.CanRemove);

            locked = true;
            var announced = 0;
            pager.PropertyChanged += (s, e) => announced++;
            // Once locked, the evaluators now return false. The update re-reads them and raises
            // one PropertyChanged for each of the three Can properties, so the count is 3.
            pager.UpdateCanProperties();

            Assert.False(pager.CanNew || pager.CanEdit || pager.CanRemove || pager.NewCommand.CanExecute(null));
            Assert.Equal(3, announced);
        }
    }
}

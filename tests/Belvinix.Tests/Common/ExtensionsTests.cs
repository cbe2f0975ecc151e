/*
 * Checks three extension methods: StartOfWeek, ToUriParameter and Inject. StartOfWeek rounds a
 * date back to the start of its week, ToUriParameter writes values as URI parameters, and Inject
 * deep-clones an object graph.
 */
using System;
using System.Collections.Generic;
using Belvinix.Common.Extensions;
using Xunit;

namespace Belvinix.Tests.Common
{
    public class ExtensionsTests
    {
        public class Item
        {
            public string Name { get; set; }
            public Item Child { get; set; }
            public List<Item> Items { get; set; }
        }

        [Fact]
        public void TheWeekStartsAtMidnightOfItsFirstDayOnOrBeforeTheDate()
        {
            // A Wednesday and a Sunday afternoon, with weeks starting on Monday.
            Assert.Equal(new DateTime(2024, 5, 13), new DateTime(2024, 5, 15, 14, 30, 0).StartOfWeek(DayOfWeek.Monday));
            // A Sunday goes back six days to the Monday and drops its time of day.
            Assert.Equal(new DateTime(2024, 5, 13), new DateTime(2024, 5, 19, 16, 0, 0).StartOfWeek(DayOfWeek.Monday));
            // A Monday at midnight is already the start of its week and stays unchanged.
            Assert.Equal(new DateTime(2024, 5, 13), new DateTime(2024, 5, 13).StartOfWeek(DayOfWeek.Monday));
        }

        [Fact]
        public void AValueBecomesAUriParameter()
        {
            // Null becomes the text NULL, a date keeps only its date part, and an array repeats
            // the key for each element, joined by &.
            Assert.Equal("id=NULL", ((object)null).ToUriParameter("id"));
            Assert.Equal("from=2024-05-15", new DateTime(2024, 5, 15, 14, 30, 0).ToUriParameter("from"));
            Assert.Equal("id=1&id=2", new[] { 1, 2 }.ToUriParameter("id"));
        }

        [Fact]
        public void InjectClonesTheWholeObjectGraph()
        {
            var source = new Item { Name = "a", Child = new Item { Name = "b" }, Items = new List<Item> { new Item { Name = "c" } } };

            var clone = source.Inject<Item>();

            Assert.Equal("a", clone.Name);
            Assert.Equal("b", clone.Child.Name);
            // The child and the list items are new objects with the same values, not references to
            // the source's.
            Assert.NotSame(source.Child, clone.Child);
            Assert.Equal("c", Assert.Single(clone.Items).Name);
            Assert.NotSame(source.Items[0], clone.Items[0]);
        }
    }
}

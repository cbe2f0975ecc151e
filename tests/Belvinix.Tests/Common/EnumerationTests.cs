/*
 * Checks the Enumeration classes: lookup by value and name, the conversion to and from int?,
 * localized names, the actions each invoice state allows, and the weekday mapping.
 */
using System;
using System.Linq;
using Belvinix.Common.Enumerations;
using Xunit;

namespace Belvinix.Tests.Common
{
    public class EnumerationTests
    {
        [Fact]
        public void ValuesAndNamesLeadToTheListsOwnInstances()
        {
            // Lookups return the shared static instances, so Assert.Same holds. A null value maps
            // to None.
            Assert.Same(SideType.Right, Enumeration.FromValue<SideType>(1));
            Assert.Same(SideType.None, Enumeration.FromValue<SideType>(null));
            Assert.Same(BillingModeType.TiersPayant, ((int?)1).FromValue<BillingModeType>());
            Assert.Same(InvoiceStatusType.Paid, Enumeration.FromDisplayName<InvoiceStatusType>("Paid"));
            // A value with no instance, such as 7, gives null rather than an exception.
            Assert.Null(Enumeration.FromValue<SideType>(7));
            Assert.Equal(new[] { "None", "Left", "Right" }, Enumeration.GetAll<SideType>().Select(x => x.DisplayName));
        }

        [Fact]
        public void AnInstanceStoresAsItsValue()
        {
            // The instance converts implicitly to int?, Left to 0 and Right to 1, and a null
            // instance to null.
            int? stored = SideType.Left;
            SideType none = null;

            Assert.Equal(0, stored);
            Assert.Equal(1, (int)SideType.Right);
            Assert.Null((int?)none);
            Assert.True(stored == SideType.Left);
        }

        [Fact]
        public void TheLocalizedNameIsTheResourceTextOrElseTheDisplayName()
        {
            Assert.Equal("Tiers payant + copy", BillingModeType.TiersPayantPlusCopy.LocalizedDisplayName);
            // "Notice" has no key in EnumerationStrings.
            Assert.Equal("Notice", WarningType.Notice.LocalizedDisplayName);
        }

        [Fact]
        public void AnInvoiceStateAllowsItsOwnActions()
        {
            Assert.True(InvoiceStatusType.Open.CanSend && InvoiceStatusType.Open.CanPrint && !InvoiceStatusType.Open.CanPdf);
            Assert.True(InvoiceStatusType.Reminded.CanRemind && !InvoiceStatusType.Reminded.CanDelete);
            Assert.True(InvoiceStatusType.Rejected.CanReopen);
            var deleted = InvoiceStatusType.Deleted;
            // A deleted invoice allows none of the listed actions.
            Assert.False(deleted.CanDelete || deleted.CanSend || deleted.CanRemind || deleted.CanPdf || deleted.CanReopen || deleted.CanEditInvoice);
        }

        [Fact]
        public void AWeekDayCountsFromMonday()
        {
            // Sunday maps to DayOfWeek.Sunday, while Undefined maps to Monday.
            Assert.Equal(DayOfWeek.Sunday, (DayOfWeek)DayOfWeekType.Sunday);
            Assert.Equal(DayOfWeek.Monday, (DayOfWeek)DayOfWeekType.Undefined);
        }
    }
}

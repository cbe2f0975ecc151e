/*
 * Wraps an IService in the AddableBase subclass that matches its Type, so Tarmed, drug, custom and
 * consumable services can be listed together as suggestions. Each subclass supplies its own
 * display text and a fixed TypeIndex, and the drug wrapper also replaces the text filter.
 * FromServiceNoSource builds the same wrapper but then clears its suggestion source.
 */
namespace Belvinix.Client.Modules.AccountingModule.Tools.Models
{
    using System;

    using global::Common.Extensions;

    using Belvinix.Common.Enumerations;
    using Belvinix.Common.Interfaces.Entities;

    public static class AddableConverter
    {
        #region Public Methods and Operators

        /// <summary>
        /// Compares the stored int Type with each ServiceType cast to int; any type other than
        /// these four throws NotSupportedException, so callers must pass only these kinds.
        /// </summary>
        public static AddableBase FromService(IService service)
        {
            if (service.Type == (int)ServiceType.Tarmed)
            {
                return new TarmedAddable(service);
            }

            if (service.Type == (int)ServiceType.Drug)
            {
                return new DrugAddable(service);
            }

            if (service.Type == (int)ServiceType.Custom)
            {
                return new CustomAddable(service);
            }

            if (service.Type == (int)ServiceType.Consumable)
            {
                return new ConsumableAddable(service);
            }

            throw new NotSupportedException();
        }

        public static AddableBase FromServiceNoSource(IService service)
        {
            var result = FromService(service);
            // Setting None after construction overrides whatever source the wrapper had, and
            // SuggestionImageConverter shows no icon for None.
            result.Source = SuggestionSource.None;
            return result;
        }

        #endregion
    }

    public class ConsumableAddable : AddableBase
    {
        public ConsumableAddable(IService service)
            : base(service)
        {
        }

        public override string DisplayText => this.Service.Text;

        #region Public Properties

        /// <summary>
        /// Fixed index per kind: Tarmed 0, drug 10, consumable 15, custom 20.
        /// </summary>
        public override int TypeIndex
        {
            get
            {
                return 15;
            }
        }

        #endregion
    }

    public class CustomAddable : AddableBase
    {
        public CustomAddable(IService service)
            : base(service)
        {
        }

        public override string DisplayText => this.Service.Text;

        #region Public Properties

        public override int TypeIndex
        {
            get
            {
                return 20;
            }
        }

        #endregion
    }

    public class DrugAddable : AddableBase
    {
        private IService DrugService => this.Service;

        public DrugAddable(IService service)
            : base(service)
        {
        }

        /// <summary>
        /// Appends the standard amount to the text; for example, Text "Ibuprofen" with
        /// StandardAmount 2 gives "Ibuprofen [2x]".
        /// </summary>
        public override string DisplayText => "{0} [{1}x]".F(this.DrugService.Text, this.DrugService.StandardAmount);

        /// <summary>
        /// Case-insensitive prefix match on the display text, so the pattern "IBU" matches
        /// "Ibuprofen [2x]"; blank text never matches, while an empty pattern matches every drug
        /// whose text is not blank.
        /// </summary>
        public override bool Filter(string pattern)
        {
            return !string.IsNullOrWhiteSpace(this.DisplayText) && this.DisplayText.ToLower().StartsWith(pattern.ToLower());
        }

        #region Public Properties

        public override int TypeIndex
        {
            get
            {
                return 10;
            }
        }

        #endregion
    }

    public class TarmedAddable : AddableBase
    {
        public TarmedAddable(IService service)
            : base(service)
        {
        }

        /// <summary>
        /// Shows the service code first, then " - " and the text.
        /// </summary>
        public override string DisplayText => "{0} - {1}".F(this.Service.Code, this.Service.Text);

        #region Public Properties

        public override int TypeIndex
        {
            get
            {
                return 0;
            }
        }

        #endregion
    }
}

/*
 * Holds a named group of positions together with the users linked to it, both kept in collections.
 * The constructor creates both collections as empty lists, so the Add and Remove methods work on a
 * new instance. Property setters skip equal values, set IsChanged and call OnPropertyChanged. The
 * Add and Remove methods change the collections in place and do neither.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Belvinix.Common.Interfaces.Entities;
using Newtonsoft.Json;

namespace Belvinix.Common.Data.Entities
{
    /// <summary>
    /// Funktionsbaustein-Entity
    /// </summary>
    public class InvoiceBlock : Entity, IInvoiceBlock, INotifyPropertyChanged
    {
        private int id;
        private string name;
        private ICollection<InvoiceBlockPosition> invoiceBlockPositions;
        private ICollection<InvoiceBlockUser> entries;

        public override int Id
        {
            get { return id; }
            set
            {
                if (id == value)
                    return;
                id = value;
                IsChanged = true;
                OnPropertyChanged("Id");
            }
        }

        /// <summary>
        /// Name
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        [StringLength(250)]
        public string Name
        {
            get { return name; }
            set
            {
                // Because of Required with AllowEmptyStrings false, validation rejects null, empty
                // and whitespace-only names. The setter itself accepts them.
                if (string.Equals(name, value, System.StringComparison.Ordinal))
                    return;
                name = value;
                IsChanged = true;
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Liste der Funktionsbausteinpositionen
        /// </summary>
        public ICollection<InvoiceBlockPosition> InvoiceBlockPositions
        {
            get { return invoiceBlockPositions; }
            set
            {
                if (invoiceBlockPositions == value)
                    return;
                invoiceBlockPositions = value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IInvoiceBlock.InvoiceBlockPositions");
                OnPropertyChanged("InvoiceBlockPositions");
            }
        }

        /// <summary>
        /// Liste der Funktionsbausteinbenutzer
        /// </summary>
        public ICollection<InvoiceBlockUser> Entries
        {
            get { return entries; }
            set
            {
                if (entries == value)
                    return;
                entries = value;
                IsChanged = true;
                // InvoiceBlockUser is the interface-typed view of Entries, so its name is raised
                // together with Entries.
                OnPropertyChanged("InvoiceBlockUser");
                OnPropertyChanged("Entries");
            }
        }

        /// <summary>
        /// Position is not mapped to a database column and not serialized to JSON. Setting it
        /// raises no notification and does not set IsChanged.
        /// </summary>
        [NotMapped]
        [JsonIgnore]
        public int Position { get; set; }

        /// <inheritdoc />
        IEnumerable<IInvoiceBlockPosition> IInvoiceBlock.InvoiceBlockPositions => InvoiceBlockPositions;

        /// <inheritdoc />
        public IEnumerable<IInvoiceBlockUser> InvoiceBlockUser => Entries;

        /// <inheritdoc />
        public void AddBlockPosition(IInvoiceBlockPosition position)
        {
            // The cast throws InvalidCastException for any IInvoiceBlockPosition that is not an
            // InvoiceBlockPosition. Adding the same instance twice to the default List stores it
            // twice.
            InvoiceBlockPositions.Add((InvoiceBlockPosition) position);
        }

        /// <inheritdoc />
        public void RemoveBlockPosition(IInvoiceBlockPosition position)
        {
            // Removing an item that is not in the collection does nothing, and the bool result is
            // dropped.
            InvoiceBlockPositions.Remove((InvoiceBlockPosition) position);
        }

        /// <inheritdoc/>
        public void AddBlockUser(IInvoiceBlockUser user)
        {
            Entries.Add((InvoiceBlockUser) user);
        }

        /// <inheritdoc/>
        public void RemoveBlockUser(IInvoiceBlockUser user)
        {
            Entries.Remove((InvoiceBlockUser) user);
        }

        /// <inheritdoc />
        public InvoiceBlock()
        {
            // These assignments run the setters, which set IsChanged to true during construction.
            InvoiceBlockPositions = new List<InvoiceBlockPosition>();
            Entries = new List<InvoiceBlockUser>();
        }
    }
}

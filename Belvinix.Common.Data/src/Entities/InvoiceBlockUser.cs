/*
 * Links one user to one invoice block with a Position, and holds the user and the block both as
 * references and as integer keys. Each setter returns early on an equal value, otherwise stores
 * it, sets IsChanged and calls OnPropertyChanged. The reference setters also raise the qualified
 * IInvoiceBlockUser name. The explicit interface setters cast to the class types and forward to
 * the class-typed properties.
 */
using System.ComponentModel;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
    public class InvoiceBlockUser : Entity, IInvoiceBlockUser, INotifyPropertyChanged
    {
        private int id;
        private User user;
        private int userId;
        private int position;
        private InvoiceBlock invoiceBlock;
        private int invoiceBlockId;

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

        public User User
        {
            get { return user; }
            set
            {
                if (user == value)
                    return;
                // UserId is left as it was, since the reference and the key are set separately.
                user = value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IInvoiceBlockUser.User");
                OnPropertyChanged("User");
            }
        }

        public int UserId
        {
            get { return userId; }
            set
            {
                if (userId == value)
                    return;
                userId = value;
                IsChanged = true;
                OnPropertyChanged("UserId");
            }
        }

        public int Position
        {
            get { return position; }
            set
            {
                // Unlike the unmapped Position on InvoiceBlock, this Position flags changes and
                // notifies. No range or uniqueness check is made.
                if (position == value)
                    return;
                position = value;
                IsChanged = true;
                OnPropertyChanged("Position");
            }
        }

        public InvoiceBlock InvoiceBlock
        {
            get { return invoiceBlock; }
            set
            {
                if (invoiceBlock == value)
                    return;
                // Setting the block neither adds this entry to that block's Entries nor updates
                // InvoiceBlockId. That collection changes only through its own setter or the
                // block's Add and Remove methods.
                invoiceBlock = value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IInvoiceBlockUser.InvoiceBlock");
                OnPropertyChanged("InvoiceBlock");
            }
        }

        public int InvoiceBlockId
        {
            get { return invoiceBlockId; }
            set
            {
                if (invoiceBlockId == value)
                    return;
                invoiceBlockId = value;
                IsChanged = true;
                OnPropertyChanged("InvoiceBlockId");
            }
        }

        IUser IInvoiceBlockUser.User
        {
            get { return User; }
            set
            {
                if (User == value)
                    return;
                // The as-cast stores null for any IUser that is not a User. The User setter it
                // calls already raises both names and sets IsChanged.
                User = value as User;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IInvoiceBlockUser.User");
            }
        }

        IInvoiceBlock IInvoiceBlockUser.InvoiceBlock
        {
            get { return InvoiceBlock; }
            set
            {
                if (InvoiceBlock == value)
                    return;
                // The block uses the same cast: any IInvoiceBlock that is not an InvoiceBlock
                // becomes null.
                InvoiceBlock = value as InvoiceBlock;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IInvoiceBlockUser.InvoiceBlock");
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using Belvinix.Common.Events;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Repositories;

namespace Belvinix.DataAccess
{
    /// <summary>
    /// The insurance cards read at this workstation, in memory and in reading order, with
    /// their guids. The card reader hands each read to OnCardRead (the program subscribes it to the
    /// reader's CardRead).
    /// </summary>
    public class InsuranceCardRepository : IInsuranceCardRepository
    {
        private readonly List<ICardInformation> _cards = new List<ICardInformation>();

        public event EventHandler CardInformationChanged;

        public void OnCardRead(object sender, CardReadEventArgs e)
        {
            _cards.Add(e.CardInformation);
            CardInformationChanged?.Invoke(this, EventArgs.Empty);
        }

        public IEnumerable<ICardInformation> GetCachedCards()
        {
            return _cards.ToList();
        }

        public void RemoveInformation(Guid guid)
        {
            if (_cards.RemoveAll(c => c.Guid == guid) > 0)
                CardInformationChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Clear()
        {
            _cards.Clear();
            CardInformationChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

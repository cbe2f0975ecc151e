/*
 * Event data carrying the time a card was read and the ICardInformation read. Both are set by the
 * constructor and stay writable afterwards.
 */
using System;
using Belvinix.Common.Interfaces.ComplexTypes;

namespace Belvinix.Common.Events
{
    public class CardReadEventArgs : EventArgs
    {
        public DateTime Timestamp { get; set; }
        public ICardInformation CardInformation { get; set; }

        public CardReadEventArgs(DateTime timeStamp, ICardInformation cardInformation)
        {
            Timestamp = timeStamp;
            CardInformation = cardInformation;
        }
    }
}

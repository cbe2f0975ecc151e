// Stand-in for the invoice intermediaries MediData and Aerztekasse: outside services that take the
// practice's invoices and reminders and pass them on to the insurances and patients. This stand-in
// writes each document it is handed into its outbox folder, where it can be looked at.
using System.IO;
using System.Threading.Tasks;

namespace Intermediary
{
    public class IntermediaryClient
    {
        public IntermediaryClient(string outbox)
        {
            Outbox = outbox;
        }

        public string Outbox { get; }

        /// <summary>
        /// Hands a document over; returns where it now lies.
        /// </summary>
        public Task<string> Transmit(string documentName, byte[] document)
        {
            Directory.CreateDirectory(Outbox);
            var path = Path.Combine(Outbox, documentName);
            File.WriteAllBytes(path, document);
            return Task.FromResult(path);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Belvinix.Common.Data;
using Belvinix.Common.Data.ComplexTypes;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Events;
using Belvinix.Common.Interfaces.BusinessEngines;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Microsoft.Practices.Prism.PubSubEvents;

namespace Belvinix.DataAccess
{
    /// <summary>
    /// Patients and insurers, and the patient selected in the whole program: every instance reads
    /// and writes the same SelectedPatientId.
    /// </summary>
    public class PatientRepository : Repository, IPatientRepository
    {
        private static int _selectedPatientId;

        private readonly IEventAggregator _eventAggregator;
        private readonly IPatientBusinessEngine _patientBusinessEngine;

        public PatientRepository(BelvinixContextFactory contextFactory, IEventAggregator eventAggregator,
            IPatientBusinessEngine patientBusinessEngine)
            : base(contextFactory)
        {
            _eventAggregator = eventAggregator;
            _patientBusinessEngine = patientBusinessEngine;
        }

        #region Selected Patient

        public int SelectedPatientId
        {
            get { return _selectedPatientId; }
            set { _selectedPatientId = value; }
        }

        /// <summary>
        /// The selected patient stays selected while it exists; otherwise no patient is selected
        /// (0). Either way the selection is announced.
        /// </summary>
        public async Task SelectDefaultPatient()
        {
            var id = SelectedPatientId;
            if (!await LoadOne(c => c.Set<Patient>().Any(p => p.Id == id)))
                SelectedPatientId = 0;
            SelectedPatientChanged();
        }

        public void SelectedPatientChanged()
        {
            _eventAggregator.GetEvent<SelectedPatientChangedEvent>().Publish(SelectedPatientId);
        }

        #endregion Selected Patient

        /// <summary>
        /// The patients whose names or AHV number contain every word of the pattern, each with the
        /// fields that matched.
        /// </summary>
        public async Task<IEnumerable<IPatientSearchResult>> Search(string pattern, bool searchDeactivated)
        {
            var terms = pattern.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var patients = await Load(c =>
            {
                var query = c.Set<Patient>().Include(p => p.Address).Where(p => searchDeactivated || !p.IsInactive);
                foreach (var term in terms)
                    query = query.Where(Matching(term, true));
                return query;
            });
            return patients.Select(p => new PatientSearchResult
            {
                Id = p.Id,
                PatientId = p.Id,
                PatientDescription = p.LongSummary,
                MatchingField = string.Join(", ", new[]
                    {
                        Tuple.Create(nameof(Patient.LastName1), p.LastName1), Tuple.Create(nameof(Patient.LastName2), p.LastName2),
                        Tuple.Create(nameof(Patient.FirstName1), p.FirstName1), Tuple.Create(nameof(Patient.FirstName2), p.FirstName2),
                        Tuple.Create(nameof(Patient.AhvNumber), p.AhvNumber)
                    }
                    .Where(f => terms.Any(t => f.Item2?.IndexOf(t, StringComparison.OrdinalIgnoreCase) >= 0)).Select(f => f.Item1))
            }).ToList();
        }

        public async Task<IEnumerable<IWarning>> GetWarningsForPatient(int patientId)
        {
            return _patientBusinessEngine.GetWarnings(await GetPatientForHeader(patientId));
        }

        #region Patient Lookups

        public Task<IEnumerable<IPatientCh>> SearchByName(string name)
        {
            return Load<IPatientCh>(c => c.Set<Patient>().Include(p => p.Address).Where(Matching(name, false))
                .OrderBy(p => p.LastName1).ThenBy(p => p.FirstName1));
        }

        public Task<IEnumerable<IInsuranceCh>> SearchInsuranceByName(string name)
        {
            return Load<IInsuranceCh>(c => c.Set<Insurance>().Where(i => i.Name != null && i.Name.Contains(name)));
        }

        /// <summary>
        /// The patients who share the AHV number, the name ("LastName1 FirstName1") or the birth
        /// date; the AHV number weighs most, then the name, then the birth date.
        /// </summary>
        public async Task<IEnumerable<IPatient>> GetSimilarPatients(string name, DateTime birthDate, string ahv)
        {
            var date = birthDate.Date;
            var hasAhv = !string.IsNullOrEmpty(ahv);
            var patients = await Load(c => c.Set<Patient>().Include(p => p.Address)
                .Where(p => p.BirthDate == date || (hasAhv && p.AhvNumber == ahv) || p.LastName1 + " " + p.FirstName1 == name));
            return patients
                .OrderByDescending(p => (hasAhv && p.AhvNumber == ahv ? 4 : 0)
                                        + (string.Equals(p.LastName1 + " " + p.FirstName1, name, StringComparison.OrdinalIgnoreCase) ? 2 : 0)
                                        + (p.BirthDate.Date == date ? 1 : 0))
                .ThenBy(p => p.FullName)
                .ToList();
        }

        /// <summary>
        /// Whether a name field, or the AHV number, contains the text.
        /// </summary>
        private static Expression<Func<Patient, bool>> Matching(string text, bool withAhv)
        {
            return p => p.LastName1.Contains(text) || p.FirstName1.Contains(text)
                        || (p.LastName2 != null && p.LastName2.Contains(text)) || (p.FirstName2 != null && p.FirstName2.Contains(text))
                        || (withAhv && p.AhvNumber != null && p.AhvNumber.Contains(text));
        }

        #endregion Patient Lookups

        #region Patient Panel

        /// <summary>
        /// With what the header shows and the warnings read: address, attending doctor,
        /// insurances, invoices with their states, allergies.
        /// </summary>
        public Task<IPatientCh> GetPatientForHeader(int id)
        {
            return LoadOne<IPatientCh>(c => c.Set<Patient>().Include(p => p.Address).Include(p => p.Attending)
                .Include(p => p.PatientInsurances.Select(i => i.Insurance)).Include(p => p.Invoices.Select(i => i.States))
                .Include(p => p.Allergies)
                .FirstOrDefault(p => p.Id == id));
        }

        /// <summary>
        /// With what the form edits, Validate checks and ApplyCardInformation changes: addresses,
        /// associate and its address, insurances with their insurers, target pressure, doctors.
        /// </summary>
        public Task<IPatientCh> GetPatientForEdit(int id)
        {
            return LoadOne<IPatientCh>(c => c.Set<Patient>().Include(p => p.Address).Include(p => p.BillingAddress)
                .Include(p => p.Associate.Address).Include(p => p.PatientInsurances.Select(i => i.Insurance))
                .Include(p => p.TargetPressure).Include(p => p.Attending).Include(p => p.GeneralPractitioner)
                .Include(p => p.ReferringDoctor)
                .FirstOrDefault(p => p.Id == id));
        }

        /// <summary>
        /// An open todo of the user, with the patient's name as its text, unless the patient has
        /// an open todo already.
        /// </summary>
        public async Task AddTodoIfNotExists(int patientId, int userId)
        {
            if (await LoadOne(c => c.Set<Todo>().Any(t => t.PatientId == patientId && !t.IsDone)))
                return;
            var patient = await LoadOne(c => c.Set<Patient>().First(p => p.Id == patientId));
            Add(new Todo { PatientId = patientId, UserId = userId, CreatorId = userId, Date = DateTime.Now, Text = patient.FullName });
            await Save();
        }

        public async Task RemoveTodoIfExists(int patientId)
        {
            foreach (var todo in await Load(c => c.Set<Todo>().Where(t => t.PatientId == patientId && !t.IsDone)))
                Remove(todo);
            await Save();
        }

        #endregion Patient Panel
    }
}

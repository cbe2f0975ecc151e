using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Belvinix.Common.Data;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;

namespace Belvinix.DataAccess
{
    /// <summary>
    /// Users, todos and dignity sections. Passwords are stored as
    /// "pbkdf2.sha1.{iterations}.{salt}.{hash}", salt and hash in Base64: PBKDF2 with HMAC-SHA1,
    /// a 128-byte random salt and a 64-byte hash.
    /// </summary>
    public class UserRepository : Repository, IUserRepository
    {
        /// <summary>
        /// For new hashes only; a check reads the iteration count out of the stored string.
        /// </summary>
        private const int Iterations = 50000;
        private const int SaltLength = 128;
        private const int HashLength = 64;

        public UserRepository(BelvinixContextFactory contextFactory)
            : base(contextFactory)
        {
        }

        public Task<IEnumerable<IUser>> GetAllUsers()
        {
            return Load<IUser>(c => c.Set<User>());
        }

        public Task<IEnumerable<IDoctor>> GetAllDoctors()
        {
            return Load<IDoctor>(c => c.Set<Doctor>());
        }

        public async Task<IEnumerable<TResult>> GetAllActive<TResult>() where TResult : class, IUser, IEntity
        {
            // ForEntity gets this class, the name of the private Active method and TResult.
            // Whatever it returns is taken as a sequence of User, and Cast turns each element into
            // TResult.
            var users = await Load(c => (IEnumerable<User>)ForEntity(typeof(UserRepository), nameof(Active), typeof(TResult), c));
            return users.Cast<TResult>().ToList();
        }

        /// <summary>
        /// Reached only by name through ForEntity in GetAllActive, so its name and generic
        /// signature must stay as that call expects.
        /// </summary>
        private static IEnumerable<User> Active<TUser>(BelvinixContext context) where TUser : User
        {
            return context.Set<TUser>().Where(u => !u.IsInactive);
        }

        public Task<IUser> Get(string name)
        {
            return LoadOne<IUser>(c => c.Set<User>().FirstOrDefault(u => u.Username == name));
        }

        public Task<IEnumerable<IDoctor>> GetAllDoctorsWithActiveAccounting()
        {
            return Load<IDoctor>(c => c.Set<Doctor>().Where(d => d.CanSendInvoices));
        }

        /// <summary>
        /// Every user; the doctors with their addresses and dignity section entries.
        /// </summary>
        public Task<IEnumerable<IUser>> GetUsersForEdit()
        {
            return Load<IUser>(c =>
            {
                // Load fills this context with the doctors, their addresses and their sections.
                // The users returned next come from the same context, so the doctors among them
                // already have these filled in.
                c.Set<Doctor>().Include(d => d.Address).Include(d => d.BankAddress).Include(d => d.DignitySections).Load();
                return c.Set<User>();
            });
        }

        #region Todos

        public Task<IEnumerable<ITodo>> GetUndoneTodosForUser(int userId)
        {
            return Todos(t => t.UserId == userId && !t.IsDone);
        }

        public Task TickTodo(int todoId)
        {
            return Change<Todo>(todoId, t => t.IsDone = true);
        }

        public Task UntickTodo(int todoId)
        {
            return Change<Todo>(todoId, t => t.IsDone = false);
        }

        public Task<IEnumerable<ITodo>> AllTodosForUser(int userId)
        {
            return Todos(t => t.UserId == userId);
        }

        public Task<IEnumerable<ITodo>> AllTodosFromUser(int userId)
        {
            return Todos(t => t.CreatorId == userId);
        }

        public Task<IEnumerable<ITodo>> GetAllTodos()
        {
            return Todos(t => true);
        }

        public Task<ITodo> GetTodoForEdit(int id)
        {
            return LoadOne<ITodo>(c => WithLinks(c).FirstOrDefault(t => t.Id == id));
        }

        private Task<IEnumerable<ITodo>> Todos(Expression<Func<Todo, bool>> filter)
        {
            // Taking an Expression rather than a Func keeps Where on IQueryable, so the filter
            // becomes part of the database query instead of running on loaded rows.
            return Load<ITodo>(c => WithLinks(c).Where(filter));
        }

        private static IQueryable<Todo> WithLinks(BelvinixContext context)
        {
            return context.Set<Todo>().Include(t => t.Creator).Include(t => t.User).Include(t => t.Patient);
        }

        #endregion Todos

        /// <summary>
        /// The sections with their texts (for Text) and their doctors' entries.
        /// </summary>
        public Task<IEnumerable<IDignitySection>> GetDignitySectionsForEdit()
        {
            return Load<IDignitySection>(c => c.Set<DignitySection>().Include(d => d.Texts).Include(d => d.Entries));
        }

        #region Security

        public Task<string> Hash(string password)
        {
            return Task.Run(() =>
            {
                var salt = new byte[SaltLength];
                using (var random = new RNGCryptoServiceProvider())
                    random.GetBytes(salt);
                // For example, pbkdf2.sha1.50000, then the salt and the hash: 128 salt bytes are
                // 172 Base64 characters and 64 hash bytes are 88.
                return $"pbkdf2.sha1.{Iterations}.{Convert.ToBase64String(salt)}.{Convert.ToBase64String(Derive(password, salt, Iterations, HashLength))}";
            });
        }

        public async Task<bool> CheckStatisticsPassowrd(int doctorId, string password)
        {
            var stored = await LoadOne(c => c.Set<Doctor>().Where(d => d.Id == doctorId).Select(d => d.StatisticsPassword).FirstOrDefault());
            return await Matches(stored, password);
        }

        public async Task<bool> CheckPassword(int id, string password)
        {
            var stored = await LoadOne(c => c.Set<User>().Where(u => u.Id == id).Select(u => u.Password).FirstOrDefault());
            return await Matches(stored, password);
        }

        /// <summary>
        /// Whether the password gives the stored hash, with the stored iterations and salt. An empty
        /// password gives none.
        /// </summary>
        private static Task<bool> Matches(string stored, string password)
        {
            // A null stored value leaves parts null; parts?.Length is then null rather than 5, so
            // the check gives false.
            var parts = stored?.Split('.');
            // Exactly five parts are needed; Base64 has no dots, so the salt and the hash never
            // add parts.
            if (string.IsNullOrEmpty(password) || parts?.Length != 5 || parts[0] != "pbkdf2" || parts[1] != "sha1")
                return Task.FromResult(false);
            return Task.Run(() =>
            {
                var hash = Convert.FromBase64String(parts[4]);
                // Derives as many bytes as the stored hash holds, with its own salt and iteration
                // count, so hashes made with other constants still check.
                var derived = Derive(password, Convert.FromBase64String(parts[3]), int.Parse(parts[2]), hash.Length);
                // XOR each pair of bytes and OR the results together: the total is 0 only when
                // every pair matches, and all bytes are compared rather than stopping at the first
                // difference. Zip stops at the shorter array, but both arrays have hash.Length
                // bytes.
                return derived.Zip(hash, (a, b) => a ^ b).Aggregate(0, (x, y) => x | y) == 0;
            });
        }

        private static byte[] Derive(string password, byte[] salt, int iterations, int length)
        {
            // This constructor of Rfc2898DeriveBytes uses HMAC-SHA1, which is the sha1 named in
            // the stored string.
            using (var pbkdf2 = new Rfc2898DeriveBytes(password, salt, iterations))
                return pbkdf2.GetBytes(length);
        }

        #endregion Security
    }
}

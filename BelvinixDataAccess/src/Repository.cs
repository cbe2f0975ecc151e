using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Belvinix.Common.Data;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;

namespace Belvinix.DataAccess
{
    /// <summary>
    /// The unit of work behind every repository: one BelvinixContext, opened on first use, and the
    /// entities the repository has handed out or been given, with the values they were loaded or
    /// saved with. Queries read through Set&lt;T&gt;() off the calling thread. Screens start loads
    /// without awaiting each other, and a context takes one operation at a time, so opening the
    /// context, loading and saving take turns. An entity's setters mark it changed while it is
    /// filled, so loading resets IsChanged; HasChanges counts the entities whose stored values
    /// differ from those loaded or saved, and the pending additions and removals.
    /// </summary>
    public abstract class Repository : IRepository
    {
        private static readonly ConcurrentDictionary<Type, PropertyInfo[]> StoredProperties =
            new ConcurrentDictionary<Type, PropertyInfo[]>();

        private readonly BelvinixContextFactory _contextFactory;
        private BelvinixContext _context;
        private readonly SemaphoreSlim _turn = new SemaphoreSlim(1, 1);
        private readonly Dictionary<Entity, object[]> _tracked = new Dictionary<Entity, object[]>();
        private readonly HashSet<Entity> _added = new HashSet<Entity>();
        private readonly HashSet<Entity> _removed = new HashSet<Entity>();

        protected Repository(BelvinixContextFactory contextFactory)
        {
            _contextFactory = contextFactory;
        }

        protected BelvinixContext Context
        {
            get
            {
                lock (_turn)
                    return _context ?? (_context = _contextFactory.Create());
            }
        }

        #region Queries

        public async Task<TResult> Get<TResult>(int id) where TResult : IEntity
        {
            return (TResult)(object)await LoadOne(c => (Entity)ForEntity(typeof(Repository), nameof(Find), typeof(TResult), c, id, new string[0]));
        }

        public async Task<IEnumerable<TResult>> GetAll<TResult>() where TResult : IEntity
        {
            var all = await Load(c => (IEnumerable<Entity>)ForEntity(typeof(Repository), nameof(All), typeof(TResult), c));
            return all.Cast<TResult>().ToList();
        }

        /// <summary>
        /// The entity of the id, with what the include paths name.
        /// </summary>
        protected static Entity Find<TEntity>(BelvinixContext context, int id, string[] includes) where TEntity : Entity
        {
            IQueryable<TEntity> query = context.Set<TEntity>();
            foreach (var include in includes)
                query = query.Include(include);
            return query.FirstOrDefault(e => e.Id == id);
        }

        private static IEnumerable<Entity> All<TEntity>(BelvinixContext context) where TEntity : Entity
        {
            return context.Set<TEntity>();
        }

        /// <summary>
        /// Runs a query off the calling thread, in its turn; its entities, and all they hold, join
        /// this unit unchanged.
        /// </summary>
        protected Task<IEnumerable<T>> Load<T>(Func<BelvinixContext, IEnumerable<T>> query)
        {
            return InTurn(async () =>
            {
                var result = await Task.Run(() => query(Context).ToList());
                Track(result.OfType<Entity>());
                return (IEnumerable<T>)result;
            });
        }

        protected Task<T> LoadOne<T>(Func<BelvinixContext, T> query)
        {
            return InTurn(async () =>
            {
                var result = await Task.Run(() => query(Context));
                Track(new[] { result }.OfType<Entity>());
                return result;
            });
        }

        /// <summary>
        /// Runs an operation once the one before it has ended.
        /// </summary>
        private async Task<T> InTurn<T>(Func<Task<T>> operation)
        {
            await _turn.WaitAsync();
            try
            {
                return await operation();
            }
            finally
            {
                _turn.Release();
            }
        }

        /// <summary>
        /// Calls owner's generic static method name for the entity class of type (an entity
        /// interface or class), which is known only at run time.
        /// </summary>
        protected static object ForEntity(Type owner, string name, Type type, params object[] args)
        {
            return owner.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static)
                .MakeGenericMethod(EntityMap.Of(type)).Invoke(null, args);
        }

        #endregion Queries

        #region Command

        /// <summary>
        /// Loads the entity of the id, changes it and stores it at once.
        /// </summary>
        protected async Task Change<T>(int id, Action<T> change) where T : Entity
        {
            change(await LoadOne(c => c.Set<T>().First(e => e.Id == id)));
            await Save();
        }

        public void Add<TResult>(TResult entity) where TResult : IEntity
        {
            var added = (Entity)(object)entity;
            Join(new[] { added });
            OnSet("Add", added);
            if (!_tracked.ContainsKey(added))
                _tracked.Add(added, null);
            _added.Add(added);
        }

        public void AddDeep<TResult>(TResult entity) where TResult : IEntity
        {
            foreach (var added in Graph(new[] { (Entity)(object)entity }, false).Where(e => e.Id == 0))
                Add(added);
        }

        public void Remove<TResult>(TResult entity) where TResult : IEntity
        {
            var removed = Own((Entity)(object)entity);
            if (!_tracked.ContainsKey(removed))
            {
                OnSet("Attach", removed);
                _tracked.Add(removed, Snapshot(removed));
            }
            OnSet("Remove", removed);
            if (_added.Remove(removed))
                _tracked.Remove(removed);
            else
                _removed.Add(removed);
        }

        /// <summary>
        /// The children come out before their parents.
        /// </summary>
        public void RemoveDeep<TResult>(TResult entity) where TResult : IEntity
        {
            foreach (var removed in Enumerable.Reverse(Graph(new[] { (Entity)(object)entity }, true)))
                Remove(removed);
        }

        /// <summary>
        /// A new entity leaves the unit; a loaded one gets its loaded values back and is no longer
        /// removed.
        /// </summary>
        public void Revert(IEntity entity)
        {
            var reverted = Own((Entity)entity);
            if (_added.Contains(reverted))
            {
                Remove(reverted);
                return;
            }
            if (_removed.Remove(reverted))
                OnSet("Attach", reverted);
            Restore(reverted);
        }

        public Task Save()
        {
            return InTurn(async () =>
            {
                Join(new HashSet<Entity>(_tracked.Keys));
                var saved = await Context.SaveChangesAsync();
                foreach (var removed in _removed)
                    _tracked.Remove(removed);
                foreach (var entity in _tracked.Keys.ToList())
                {
                    entity.IsChanged = false;
                    _tracked[entity] = Snapshot(entity);
                }
                _added.Clear();
                _removed.Clear();
                return saved;
            });
        }

        /// <summary>
        /// Every entity is reverted: the new ones leave the unit, the loaded ones get their loaded
        /// values back and stay, so that the screen that shows them can edit and save them again.
        /// The removed ones are attached back first: EF refuses to link a deleted entity, which
        /// reverting its parent would do by putting it back into the parent's collection.
        /// </summary>
        public void Cancel()
        {
            foreach (var entity in _removed.Concat(_added).ToList())
                Revert(entity);
            foreach (var entity in _tracked.Keys.ToList())
                Revert(entity);
        }

        /// <summary>
        /// Compares the stored values that are not links, which loading other entities can fill
        /// in; an unstored property (such as a selection) is no change.
        /// </summary>
        public bool HasChanges()
        {
            return _added.Count > 0 || _removed.Count > 0 || _tracked.Any(t => t.Value != null && StoredOf(t.Key.GetType())
                       .Where((p, i) => !IsNavigation(p) && !Equals(p.GetValue(t.Key), t.Value[i])).Any());
        }

        #endregion Command

        #region Garbage Colletion

        public void Clear()
        {
            Clear<Entity>();
        }

        /// <summary>
        /// The loaded entities of the type leave the context and the unit, with their pending
        /// changes; new entities stay.
        /// </summary>
        public void Clear<TEntity>()
        {
            foreach (var entity in _tracked.Keys.Where(e => e is TEntity && !_added.Contains(e)).ToList())
            {
                ((IObjectContextAdapter)Context).ObjectContext.Detach(entity);
                _tracked.Remove(entity);
                _removed.Remove(entity);
            }
        }

        public void Recycle()
        {
            _context?.Dispose();
            _context = null;
            _tracked.Clear();
            _added.Clear();
            _removed.Clear();
        }

        #endregion Garbage Colletion

        #region Tracking

        private void Track(IEnumerable<Entity> loaded)
        {
            foreach (var entity in Graph(loaded, false).Where(e => !_tracked.ContainsKey(e)))
            {
                entity.IsChanged = false;
                _tracked.Add(entity, Snapshot(entity));
            }
        }

        /// <summary>
        /// Before an entity is added and before saving: a stored entity (Id set) that this unit did
        /// not load, such as the signed-in doctor or a user of the cache, is replaced by this unit's
        /// own copy where it has one, else attached unchanged, so that EF does not store it again.
        /// </summary>
        private void Join(ICollection<Entity> roots)
        {
            var ours = Graph(roots, false).Where(e => roots.Contains(e) || e.Id == 0 || _tracked.ContainsKey(e)).ToList();
            foreach (var entity in ours)
                foreach (var property in StoredOf(entity.GetType()).Where(IsNavigation))
                {
                    var value = property.GetValue(entity);
                    foreach (var linked in value as IEnumerable<Entity> ?? new[] { value as Entity })
                    {
                        if (linked == null || linked.Id == 0 || _tracked.ContainsKey(linked))
                            continue;
                        var own = Own(linked);
                        if (own != linked && value == linked)
                            property.SetValue(entity, own);
                        else
                        {
                            OnSet("Attach", linked);
                            _tracked.Add(linked, Snapshot(linked));
                        }
                    }
                }
        }

        /// <summary>
        /// This unit's copy of an entity: the entity itself, or the one of the same class and Id
        /// that this unit loaded.
        /// </summary>
        private Entity Own(Entity entity)
        {
            return _tracked.ContainsKey(entity) || entity.Id == 0
                ? entity
                : _tracked.Keys.FirstOrDefault(e => e.GetType() == entity.GetType() && e.Id == entity.Id) ?? entity;
        }

        /// <summary>
        /// DbSet&lt;T&gt;.Add, Remove or Attach on the set of the entity's class.
        /// </summary>
        private void OnSet(string action, Entity entity)
        {
            var set = typeof(DbContext).GetMethod("Set", Type.EmptyTypes).MakeGenericMethod(entity.GetType()).Invoke(Context, null);
            set.GetType().GetMethod(action, new[] { entity.GetType() }).Invoke(set, new object[] { entity });
        }

        /// <summary>
        /// The stored values, a link's entity and a collection's members among them.
        /// </summary>
        private static object[] Snapshot(Entity entity)
        {
            return StoredOf(entity.GetType()).Select(p => p.GetValue(entity)).Select(v => (v as IEnumerable<Entity>)?.ToArray() ?? v).ToArray();
        }

        /// <summary>
        /// The snapshot's values come back. A link comes back where the snapshot has one (one that
        /// loading filled in later stays); a collection gets back its members and keeps the unit's
        /// entities that loading added to it.
        /// </summary>
        private void Restore(Entity entity)
        {
            object[] values;
            if (!_tracked.TryGetValue(entity, out values) || values == null)
                return;
            var properties = StoredOf(entity.GetType());
            for (var i = 0; i < properties.Length; i++)
            {
                var value = properties[i].GetValue(entity);
                var loaded = values[i] as Entity[];
                if (loaded != null && value != null)
                {
                    var members = ((IEnumerable<Entity>)value).ToList();
                    var kept = loaded.Union(members.Where(_tracked.ContainsKey)).ToList();
                    if (!kept.SequenceEqual(members))
                        Refill(value, kept);
                }
                else if (loaded == null && !Equals(value, values[i]) && (values[i] != null || !IsNavigation(properties[i])))
                    properties[i].SetValue(entity, values[i]);
            }
            entity.IsChanged = false;
        }

        /// <summary>
        /// Makes a collection of entities (an ICollection&lt;T&gt;) hold the members.
        /// </summary>
        private static void Refill(object collection, IEnumerable<Entity> members)
        {
            var type = collection.GetType().GetInterfaces().First(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(ICollection<>));
            type.GetMethod("Clear").Invoke(collection, null);
            foreach (var member in members)
                type.GetMethod("Add").Invoke(collection, new object[] { member });
        }

        /// <summary>
        /// The entities and every entity they reach through their navigation properties, or only
        /// through their collections (their children). An entity comes before what it reaches.
        /// </summary>
        private static List<Entity> Graph(IEnumerable<Entity> roots, bool childrenOnly)
        {
            var found = new List<Entity>();
            var seen = new HashSet<Entity>();
            var pending = new Stack<Entity>(roots);
            while (pending.Count > 0)
            {
                var entity = pending.Pop();
                if (entity == null || !seen.Add(entity))
                    continue;
                found.Add(entity);
                foreach (var property in StoredOf(entity.GetType()).Where(IsNavigation))
                {
                    var value = property.GetValue(entity);
                    foreach (var linked in value as IEnumerable<Entity> ?? (childrenOnly ? new Entity[0] : new[] { value as Entity }))
                        pending.Push(linked);
                }
            }
            return found;
        }

        /// <summary>
        /// The stored properties of an entity class: public, read and write, not [NotMapped].
        /// </summary>
        private static PropertyInfo[] StoredOf(Type type)
        {
            return StoredProperties.GetOrAdd(type, t => t.GetProperties()
                .Where(p => p.GetGetMethod() != null && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0
                            && !Attribute.IsDefined(p, typeof(NotMappedAttribute)))
                .ToArray());
        }

        private static bool IsNavigation(PropertyInfo property)
        {
            return typeof(Entity).IsAssignableFrom(property.PropertyType)
                   || typeof(IEnumerable<Entity>).IsAssignableFrom(property.PropertyType);
        }

        #endregion Tracking
    }
}

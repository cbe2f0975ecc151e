using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Belvinix.Common.Data;
using Belvinix.Common.Data.Entities;
using Belvinix.DataAccess;

namespace Belvinix.Tests.DataAccess
{
    /// <summary>
    /// The repositories' contexts on rows held in memory (PLAN.md, Data): every context the
    /// factory opens shares Rows, the stored database.
    /// </summary>
    public class InMemoryContextFactory : BelvinixContextFactory
    {
        public InMemoryContextFactory(params object[] rows)
            : base(null)
        {
            Rows.AddRange(rows);
        }

        public List<object> Rows { get; } = new List<object>();

        public override BelvinixContext Create()
        {
            return new InMemoryBelvinixContext(Rows);
        }
    }

    /// <summary>
    /// Set&lt;T&gt;() reads the stored rows of type T. Add and Remove wait for SaveChangesAsync,
    /// which numbers new entities as an identity column does.
    /// </summary>
    public class InMemoryBelvinixContext : BelvinixContext
    {
        public InMemoryBelvinixContext(List<object> rows)
        {
            Rows = rows;
        }

        public List<object> Rows { get; }
        public List<object> Added { get; } = new List<object>();
        public List<object> Removed { get; } = new List<object>();

        public override DbSet<TEntity> Set<TEntity>()
        {
            return new InMemorySet<TEntity>(this);
        }

        public override Task<int> SaveChangesAsync()
        {
            var count = Added.Count + Removed.Count;
            foreach (var added in Added)
            {
                if (added is Entity entity && entity.Id == 0)
                    entity.Id = Rows.OfType<Entity>().Select(e => e.Id).DefaultIfEmpty().Max() + 1;
                Rows.Add(added);
            }
            Rows.RemoveAll(Removed.Contains);
            Added.Clear();
            Removed.Clear();
            return Task.FromResult(count);
        }
    }

    public class InMemorySet<T> : DbSet<T>, IQueryable, IEnumerable<T> where T : class
    {
        private readonly InMemoryBelvinixContext _context;

        public InMemorySet(InMemoryBelvinixContext context)
        {
            _context = context;
        }

        private IQueryable<T> Rows => _context.Rows.OfType<T>().AsQueryable();

        public override T Add(T entity)
        {
            _context.Added.Add(entity);
            return entity;
        }

        public override T Remove(T entity)
        {
            if (!_context.Added.Remove(entity))
                _context.Removed.Add(entity);
            return entity;
        }

        public override T Attach(T entity) => entity;
        public override DbQuery<T> Include(string path) => this;
        public override DbQuery<T> AsNoTracking() => this;

        Type IQueryable.ElementType => typeof(T);
        Expression IQueryable.Expression => Rows.Expression;
        IQueryProvider IQueryable.Provider => Rows.Provider;
        IEnumerator<T> IEnumerable<T>.GetEnumerator() => Rows.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => Rows.GetEnumerator();
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;
using Belvinix.Common.Data;
using Belvinix.Common.Data.Entities;
using Belvinix.DataAccess;

namespace Belvinix.Tests.DataAccess
{
    /// <summary>
    /// The repositories' contexts on rows held in memory, since no SQL Server runs here: every
    /// context the factory opens shares Rows, the stored database.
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
    /// which numbers new entities as an identity column does. Each query a set runs is first
    /// translated by EF's SQL Server provider on the model of BelvinixContext, so that a query
    /// SQL Server cannot run fails here too.
    /// </summary>
    public class InMemoryBelvinixContext : BelvinixContext
    {
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private static readonly Lazy<DbCompiledModel> SqlModel = new Lazy<DbCompiledModel>(() => new InMemoryBelvinixContext(null).Model().Compile());
        private readonly Lazy<DbContext> _sql = new Lazy<DbContext>(() => new DbContext(new OfflineConnection(), SqlModel.Value, false));

        static InMemoryBelvinixContext()
        {
            // The translating context has no database to create or check.
            Database.SetInitializer<DbContext>(null);
        }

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

        /// <summary>
        /// The SQL Server model as DbContext builds it (a set per DbSet property, then
        /// OnModelCreating), but with no database: none is reached.
        /// </summary>
        internal DbModel Model()
        {
            var builder = new DbModelBuilder();
            // EF's own set discovery, which DbContext runs before OnModelCreating.
            var discovery = typeof(DbContext).Assembly.GetType("System.Data.Entity.Internal.DbSetDiscoveryService");
            discovery.GetMethod("RegisterSets").Invoke(Activator.CreateInstance(discovery, All, null, new object[] { this }, null),
                new object[] { builder });
            OnModelCreating(builder);
            return builder.Build(new DbProviderInfo("System.Data.SqlClient", "2008"));
        }

        /// <summary>
        /// Has EF write the SQL of the query, with the SQL model's sets in place of this context's
        /// (also where the expression calls Set&lt;T&gt;()). A final operator that gives a value
        /// (First, Any, Max, ...) is left out, its condition or selector kept as Where or Select.
        /// </summary>
        internal void Translate(Expression expression)
        {
            var sql = new Sets(type => (IQueryable)typeof(DbContext).GetMethod(nameof(Set), Type.EmptyTypes).MakeGenericMethod(type).Invoke(_sql.Value, null));
            expression = sql.Visit(expression);
            if (!typeof(IQueryable).IsAssignableFrom(expression.Type))
            {
                var call = (MethodCallExpression)expression;
                expression = call.Arguments[0];
                var lambda = call.Arguments.Skip(1).Select(a => (a as UnaryExpression)?.Operand).OfType<LambdaExpression>().FirstOrDefault();
                if (lambda != null)
                    expression = lambda.ReturnType == typeof(bool)
                        ? Expression.Call(typeof(Queryable), nameof(Queryable.Where), new[] { lambda.Parameters[0].Type }, expression, Expression.Quote(lambda))
                        : Expression.Call(typeof(Queryable), nameof(Queryable.Select), new[] { lambda.Parameters[0].Type, lambda.ReturnType }, expression,
                            Expression.Quote(lambda));
            }
            lock (_sql.Value)
                sql.Provider.CreateQuery(expression).ToString();
        }

        /// <summary>
        /// The query on the stored rows, for LINQ to objects.
        /// </summary>
        internal Expression OnRows(Expression expression)
        {
            return new Sets(type => Queryable.AsQueryable((IEnumerable)typeof(Enumerable).GetMethod(nameof(Enumerable.OfType))
                .MakeGenericMethod(type).Invoke(null, new object[] { Rows }))).Visit(expression);
        }

        /// <summary>
        /// Puts other sets in place of this context's sets and of the calls of Set&lt;T&gt;().
        /// </summary>
        private class Sets : ExpressionVisitor
        {
            private readonly Func<Type, IQueryable> _setOf;

            public Sets(Func<Type, IQueryable> setOf)
            {
                _setOf = setOf;
            }

            public IQueryProvider Provider { get; private set; }

            protected override Expression VisitConstant(ConstantExpression node)
            {
                var type = node.Value?.GetType();
                return type != null && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(InMemorySet<>)
                    ? SetOf(type.GetGenericArguments()[0])
                    : node;
            }

            protected override Expression VisitMethodCall(MethodCallExpression node)
            {
                return node.Method.Name == nameof(Set) && node.Method.IsGenericMethod && typeof(DbContext).IsAssignableFrom(node.Method.DeclaringType)
                    ? SetOf(node.Method.GetGenericArguments()[0])
                    : base.VisitMethodCall(node);
            }

            private Expression SetOf(Type entity)
            {
                var set = _setOf(entity);
                Provider = set.Provider;
                return Expression.Constant(set, typeof(IQueryable<>).MakeGenericType(entity));
            }
        }

        /// <summary>
        /// A connection that EF's SQL Server provider takes for one to a server: it opens and
        /// closes without reaching any.
        /// </summary>
        private class OfflineConnection : DbConnection
        {
            private ConnectionState _state;

            public override string ConnectionString { get; set; } = "";
            public override string Database => "Belvinix";
            public override string DataSource => "";
            public override string ServerVersion => "10.00.0000";
            public override ConnectionState State => _state;
            protected override DbProviderFactory DbProviderFactory => SqlClientFactory.Instance;

            public override void Open() => Change(ConnectionState.Open);
            public override void Close() => Change(ConnectionState.Closed);
            public override void ChangeDatabase(string databaseName) => throw new NotSupportedException();
            protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => throw new NotSupportedException();
            protected override DbCommand CreateDbCommand() => throw new NotSupportedException();

            private void Change(ConnectionState state)
            {
                var previous = _state;
                _state = state;
                OnStateChange(new StateChangeEventArgs(previous, state));
            }
        }
    }

    public class InMemorySet<T> : DbSet<T>, IQueryable, IEnumerable<T> where T : class
    {
        private readonly InMemoryBelvinixContext _context;

        public InMemorySet(InMemoryBelvinixContext context)
        {
            _context = context;
        }

        private IEnumerable<T> Rows => _context.Rows.OfType<T>();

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
        Expression IQueryable.Expression => Expression.Constant(this, typeof(DbSet<T>));
        IQueryProvider IQueryable.Provider => new InMemoryQuery<T>(_context, null);
        IEnumerator<T> IEnumerable<T>.GetEnumerator() => Rows.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => Rows.GetEnumerator();
    }

    /// <summary>
    /// A query on the in-memory sets; it runs as LINQ to objects once EF has translated it.
    /// </summary>
    internal class InMemoryQuery<T> : IOrderedQueryable<T>, IQueryProvider
    {
        private readonly InMemoryBelvinixContext _context;

        public InMemoryQuery(InMemoryBelvinixContext context, Expression expression)
        {
            _context = context;
            Expression = expression;
        }

        public Type ElementType => typeof(T);
        public Expression Expression { get; }
        public IQueryProvider Provider => this;

        public IEnumerator<T> GetEnumerator() => Execute<IEnumerable<T>>(Expression).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public IQueryable CreateQuery(Expression expression) =>
            (IQueryable)Activator.CreateInstance(typeof(InMemoryQuery<>).MakeGenericType(expression.Type.GetGenericArguments()[0]), _context, expression);

        public IQueryable<TElement> CreateQuery<TElement>(Expression expression) => new InMemoryQuery<TElement>(_context, expression);

        public object Execute(Expression expression) => throw new NotSupportedException();

        public TResult Execute<TResult>(Expression expression)
        {
            _context.Translate(expression);
            return ((IQueryProvider)new EnumerableQuery<T>(expression)).Execute<TResult>(_context.OnRows(expression));
        }
    }
}

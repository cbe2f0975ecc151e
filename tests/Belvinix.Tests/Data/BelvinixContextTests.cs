/*
 * Compares the Entity Framework store model of the in-memory context with what the Init_v2
 * migration drops in Down. The tables (plus Settings) and the foreign keys are written in one
 * common text form and compared as sorted lists. A table or relation that appears on one side only
 * fails the test.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Model;
using System.Linq;
using System.Reflection;
using Belvinix.Common.Data;
using Belvinix.Common.Data.Migrations;
using Belvinix.Tests.DataAccess;
using Xunit;

namespace Belvinix.Tests.Data
{
    public class BelvinixContextTests
    {
        /// <summary>
        /// Lets reflection reach DbMigration's Operations property, which is not public.
        /// </summary>
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        [Fact]
        public void TheModelHasTheTablesAndForeignKeysThatTheMigrationDrops()
        {
            var container = new InMemoryBelvinixContext(null).Model().StoreModel.Container;
            // Keyed by entity type so that each constraint's roles resolve to table names; the
            // dbo. prefix matches the names the migration uses.
            var tables = container.EntitySets.ToDictionary(s => s.ElementType, s => "dbo." + s.Table);
            // Each key is written as "dependent table.column -> principal table", the same form
            // built from the drop operations below; Single assumes one column per key and throws
            // otherwise.
            var keys = container.AssociationSets.Select(a => a.ElementType.Constraint).Select(c =>
                $"{tables[c.ToRole.GetEntityType()]}.{c.ToProperties.Single().Name} -> {tables[c.FromRole.GetEntityType()]}");

            var migration = new Init_v2();
            // Down only records its operations in the migration, which are then read back through
            // reflection.
            migration.Down();
            var dropped = (IEnumerable<MigrationOperation>)typeof(DbMigration)
                .GetProperty("Operations", All).GetValue(migration);

            // plus Settings, the table of the server configuration, which Init_v2 lacks
            Assert.Equal(dropped.OfType<DropTableOperation>().Select(o => o.Name).Concat(new[] { "dbo.Settings" }).OrderBy(t => t),
                tables.Values.OrderBy(t => t));
            Assert.Equal(dropped.OfType<DropForeignKeyOperation>()
                    .Select(o => $"{o.DependentTable}.{o.DependentColumns.Single()} -> {o.PrincipalTable}").OrderBy(k => k),
                keys.OrderBy(k => k));
        }
    }
}

using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Data.Entity.Migrations.Model;

namespace Belvinix.Common.Data.Migrations
{
    public sealed partial class Init_v2 : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// The generated Up() is not in the tree. What is left of it are the column lists of some of
        /// its CreateTable calls (Init_v2.Designer.cs, Init_v2.ColumnDefinitions.Designer.cs),
        /// without the column names that CreateTable reads, so it creates nothing. The model's
        /// tables are those of BelvinixContext.
        /// </summary>
        public override void Up()
        {
        }
    }

    /// <summary>
    /// The anonymous column types of Up()'s CreateTable calls, named after the column lists of
    /// Init_v2.ColumnDefinitions.Designer.cs that return them. Their property names are lost, so
    /// each keeps its columns in order, as the column lists of Init_v2.Designer.cs do.
    /// </summary>
    internal abstract class ColumnList
    {
        protected ColumnList(ColumnModel[] columns)
        {
            Columns = columns;
        }

        public ColumnModel[] Columns { get; }
    }

    internal sealed class LinkTableColumnList<T1, T2, T3> : ColumnList { public LinkTableColumnList(params ColumnModel[] c) : base(c) { } }
    internal sealed class ShortCodeColumnList<T1, T2, T3> : ColumnList { public ShortCodeColumnList(params ColumnModel[] c) : base(c) { } }
    internal sealed class NamedCodeColumnList<T1, T2, T3, T4> : ColumnList { public NamedCodeColumnList(params ColumnModel[] c) : base(c) { } }
    internal sealed class AuditedEntryColumnList<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> : ColumnList { public AuditedEntryColumnList(params ColumnModel[] c) : base(c) { } }
    internal sealed class AmountColumnList<T1, T2, T3, T4, T5, T6> : ColumnList { public AmountColumnList(params ColumnModel[] c) : base(c) { } }
    internal sealed class SixValueColumnList<T1, T2, T3, T4, T5, T6, T7> : ColumnList { public SixValueColumnList(params ColumnModel[] c) : base(c) { } }
    internal sealed class NamedAmountColumnList<T1, T2, T3, T4, T5, T6> : ColumnList { public NamedAmountColumnList(params ColumnModel[] c) : base(c) { } }
    internal sealed class FourValueLinkedColumnList<T1, T2, T3, T4, T5, T6, T7> : ColumnList { public FourValueLinkedColumnList(params ColumnModel[] c) : base(c) { } }
    internal sealed class ThreeValueColumnList<T1, T2, T3, T4> : ColumnList { public ThreeValueColumnList(params ColumnModel[] c) : base(c) { } }
    internal sealed class SixValueLinkedColumnList<T1, T2, T3, T4, T5, T6, T7, T8> : ColumnList { public SixValueLinkedColumnList(params ColumnModel[] c) : base(c) { } }
}

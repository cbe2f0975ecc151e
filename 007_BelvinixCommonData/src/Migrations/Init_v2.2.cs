using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Data.Entity.Migrations.Model;

namespace Belvinix.Common.Data.Migrations
{
    public sealed partial class Init_v2 : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// The generated Up() is not in the tree. What is left of it are the column lists of some of
        /// its CreateTable calls (Init_v2.Designer.cs, Init_v2.2.Designer.cs), without the column
        /// names that CreateTable reads, so it creates nothing. The model's tables are those of
        /// BelvinixContext.
        /// </summary>
        public override void Up()
        {
        }
    }

    /// <summary>
    /// The anonymous column types of Up()'s CreateTable calls, which a decompiler renamed ag to ap
    /// in Init_v2.2.Designer.cs. Their property names are lost, so each keeps its columns in
    /// order, as the column lists of Init_v2.Designer.cs do.
    /// </summary>
    internal abstract class ColumnList
    {
        protected ColumnList(ColumnModel[] columns)
        {
            Columns = columns;
        }

        public ColumnModel[] Columns { get; }
    }

    internal sealed class ag<T1, T2, T3> : ColumnList { public ag(params ColumnModel[] c) : base(c) { } }
    internal sealed class ah<T1, T2, T3> : ColumnList { public ah(params ColumnModel[] c) : base(c) { } }
    internal sealed class ai<T1, T2, T3, T4> : ColumnList { public ai(params ColumnModel[] c) : base(c) { } }
    internal sealed class aj<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> : ColumnList { public aj(params ColumnModel[] c) : base(c) { } }
    internal sealed class ak<T1, T2, T3, T4, T5, T6> : ColumnList { public ak(params ColumnModel[] c) : base(c) { } }
    internal sealed class al<T1, T2, T3, T4, T5, T6, T7> : ColumnList { public al(params ColumnModel[] c) : base(c) { } }
    internal sealed class am<T1, T2, T3, T4, T5, T6> : ColumnList { public am(params ColumnModel[] c) : base(c) { } }
    internal sealed class an<T1, T2, T3, T4, T5, T6, T7> : ColumnList { public an(params ColumnModel[] c) : base(c) { } }
    internal sealed class ao<T1, T2, T3, T4> : ColumnList { public ao(params ColumnModel[] c) : base(c) { } }
    internal sealed class ap<T1, T2, T3, T4, T5, T6, T7, T8> : ColumnList { public ap(params ColumnModel[] c) : base(c) { } }
}

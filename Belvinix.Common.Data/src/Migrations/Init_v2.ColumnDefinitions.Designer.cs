namespace Belvinix.Common.Data.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class Init_v2 : DbMigration, IMigrationMetadata
    {
        [System.Serializable]
        private sealed class ColumnDefinitions
        {
            internal LinkTableColumnList<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel> LinkTableColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new LinkTableColumnList<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Int(identity: true, nullable: false), c.Int(identity: false, nullable: false), c.Int(identity: false, nullable: false));
            }
            
            internal ShortCodeColumnList<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel> ShortCodeColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new ShortCodeColumnList<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Int(identity: true, nullable: false), c.Int(defaultValue: null), c.String(maxLength: 6));
            }
            
            internal NamedCodeColumnList<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel> NamedCodeColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new NamedCodeColumnList<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Int(identity: true, nullable: false), c.String(maxLength: 100), c.String(maxLength: 2), c.Int(identity: false, nullable: false));
            }
            
            internal AuditedEntryColumnList<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel> AuditedEntryColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new AuditedEntryColumnList<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Int(identity: true, nullable: false), c.DateTime(nullable: false), c.DateTime(nullable: false), c.String(maxLength: 4000), c.String(maxLength: 4000), c.String(maxLength: 4000), c.String(maxLength: 4000), c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"), c.Int(identity: false, nullable: false), c.Int(identity: false, nullable: false), c.Int(identity: false, nullable: false), c.Int(identity: false, nullable: false));
            }
            
            internal AmountColumnList<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel> AmountWithNoteColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new AmountColumnList<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Int(identity: true, nullable: false), c.Decimal(nullable: false, precision: 18, scale: 2), c.String(maxLength: 2000), c.Int(identity: false, nullable: false), c.Int(identity: false, nullable: false), c.Int(defaultValue: null));
            }
            
            internal SixValueColumnList<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel> SixValueColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new SixValueColumnList<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Int(identity: true, nullable: false), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Decimal(defaultValue: null, precision: 18, scale: 2));
            }
            
            internal NamedAmountColumnList<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel> NamedAmountColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new NamedAmountColumnList<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Int(identity: true, nullable: false), c.String(maxLength: 200), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Int(identity: false, nullable: false), c.Int(identity: false, nullable: false), c.Int(defaultValue: null));
            }
            
            internal FourValueLinkedColumnList<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel> FourValueLinkedColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new FourValueLinkedColumnList<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Int(identity: true, nullable: false), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Int(defaultValue: null), c.Int(defaultValue: null));
            }
            
            internal AmountColumnList<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel> AmountWithLabelColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new AmountColumnList<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Int(identity: true, nullable: false), c.Decimal(nullable: false, precision: 18, scale: 2), c.String(maxLength: 200), c.Int(identity: false, nullable: false), c.Int(identity: false, nullable: false), c.Int(defaultValue: null));
            }
            
            internal ThreeValueColumnList<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel> ThreeValueColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new ThreeValueColumnList<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Int(identity: true, nullable: false), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Decimal(defaultValue: null, precision: 18, scale: 2));
            }
            
            internal SixValueLinkedColumnList<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel> SixValueLinkedColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new SixValueLinkedColumnList<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Int(identity: true, nullable: false), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Int(defaultValue: null));
            }
            
            internal AmountColumnList<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel> AmountWithLongNoteColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new AmountColumnList<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Int(identity: true, nullable: false), c.Decimal(nullable: false, precision: 18, scale: 2), c.String(maxLength: 2000), c.Int(identity: false, nullable: false), c.Int(identity: false, nullable: false), c.Int(defaultValue: null));
            }
        }
    }
}

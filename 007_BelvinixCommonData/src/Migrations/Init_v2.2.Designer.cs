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
            internal ag<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel> LinkTableColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new ag<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Int(identity: true, nullable: false), c.Int(identity: false, nullable: false), c.Int(identity: false, nullable: false));
            }
            
            internal ah<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel> ShortCodeColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new ah<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Int(identity: true, nullable: false), c.Int(defaultValue: null), c.String(maxLength: 6));
            }
            
            internal ai<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel> NamedCodeColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new ai<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Int(identity: true, nullable: false), c.String(maxLength: 100), c.String(maxLength: 2), c.Int(identity: false, nullable: false));
            }
            
            internal aj<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel> AuditedEntryColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new aj<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Int(identity: true, nullable: false), c.DateTime(nullable: false), c.DateTime(nullable: false), c.String(maxLength: 4000), c.String(maxLength: 4000), c.String(maxLength: 4000), c.String(maxLength: 4000), c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"), c.Int(identity: false, nullable: false), c.Int(identity: false, nullable: false), c.Int(identity: false, nullable: false), c.Int(identity: false, nullable: false));
            }
            
            internal ak<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel> AmountWithNoteColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new ak<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Int(identity: true, nullable: false), c.Decimal(nullable: false, precision: 18, scale: 2), c.String(maxLength: 2000), c.Int(identity: false, nullable: false), c.Int(identity: false, nullable: false), c.Int(defaultValue: null));
            }
            
            internal al<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel> SixValueColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new al<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Int(identity: true, nullable: false), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Decimal(defaultValue: null, precision: 18, scale: 2));
            }
            
            internal am<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel> NamedAmountColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new am<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Int(identity: true, nullable: false), c.String(maxLength: 200), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Int(identity: false, nullable: false), c.Int(identity: false, nullable: false), c.Int(defaultValue: null));
            }
            
            internal an<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel> FourValueLinkedColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new an<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Int(identity: true, nullable: false), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Int(defaultValue: null), c.Int(defaultValue: null));
            }
            
            internal ak<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel> AmountWithLabelColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new ak<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Int(identity: true, nullable: false), c.Decimal(nullable: false, precision: 18, scale: 2), c.String(maxLength: 200), c.Int(identity: false, nullable: false), c.Int(identity: false, nullable: false), c.Int(defaultValue: null));
            }
            
            internal ao<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel> ThreeValueColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new ao<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Int(identity: true, nullable: false), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Decimal(defaultValue: null, precision: 18, scale: 2));
            }
            
            internal ap<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel> SixValueLinkedColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new ap<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Int(identity: true, nullable: false), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Decimal(defaultValue: null, precision: 18, scale: 2), c.Int(defaultValue: null));
            }
            
            internal ak<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel> AmountWithLongNoteColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new ak<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(c.Int(identity: true, nullable: false), c.Decimal(nullable: false, precision: 18, scale: 2), c.String(maxLength: 2000), c.Int(identity: false, nullable: false), c.Int(identity: false, nullable: false), c.Int(defaultValue: null));
            }
        }
    }
}

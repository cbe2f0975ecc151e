namespace Belvinix.Common.Data.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Infrastructure.Annotations;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Builders;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Data.Entity.Migrations.Model;

    public sealed partial class Init_v2 : DbMigration, IMigrationMetadata
    {
        private ColumnModel[] FirstTableColumns(ColumnBuilder c)
        {
            return new[] {
                c.Int(nullable: false, identity: true),
                c.String(maxLength: 75),
                c.String(maxLength: 20),
                c.String(nullable: false, maxLength: 75),
                c.String(maxLength: 75),
                c.String(nullable: false, maxLength: 12),
                c.String(nullable: false, maxLength: 40),
                c.String(nullable: false, maxLength: 2) };
        }

        private ColumnModel[] SecondTableColumns(ColumnBuilder c)
        {
            return new[] {
                c.Int(nullable: false, identity: true),
                c.String(nullable: false, maxLength: 200),
                c.Int(nullable: false) };
        }

        private ColumnModel[] ThirdTableColumns(ColumnBuilder c)
        {
            return new[] {
                c.Int(nullable: false, identity: true),
                c.String(maxLength: 20),
                c.String(nullable: false, maxLength: 50),
                c.String(maxLength: 50),
                c.String(nullable: false, maxLength: 50),
                c.String(maxLength: 50),
                c.Int(nullable: false),
                c.Int(),
                c.DateTime(nullable: false, storeType: "date"),
                c.Boolean(nullable: false),
                c.String(maxLength: 2000),
                c.String(maxLength: 1000),
                c.String(maxLength: 16),
                c.Int(),
                c.String(maxLength: 50),
                c.String(maxLength: 50),
                c.String(maxLength: 50),
                c.String(maxLength: 50),
                c.String(maxLength: 100),
                c.String(maxLength: 100),
                c.Boolean(nullable: false),
                c.Boolean(nullable: false),
                c.Boolean(nullable: false),
                c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                c.Int(nullable: false),
                c.Int(),
                c.Int(),
                c.Int(nullable: false),
                c.Int(),
                c.Int(),
                c.Int(nullable: false) };
        }

        private ColumnModel[] FourthTableColumns(ColumnBuilder c)
        {
            return new[] {
                c.Int(nullable: false, identity: true),
                c.String(nullable: false, maxLength: 100),
                c.Boolean(nullable: false),
                c.Boolean(nullable: false),
                c.String(nullable: false, maxLength: 50),
                c.Int(nullable: false) };
        }

        private ColumnModel[] FifthTableColumns(ColumnBuilder c)
        {
            return new[] {
                c.Int(nullable: false, identity: true),
                c.String(nullable: false, maxLength: 20),
                c.String(nullable: false, maxLength: 512),
                c.Boolean(nullable: false),
                c.Boolean(nullable: false),
                c.String(nullable: false, maxLength: 3),
                c.String(maxLength: 20),
                c.String(maxLength: 50),
                c.String(maxLength: 50),
                c.Int(),
                c.String(maxLength: 100),
                c.Boolean(),
                c.Boolean(),
                c.String(maxLength: 13),
                c.String(maxLength: 7),
                c.String(maxLength: 6),
                c.String(maxLength: 40),
                c.Int(),
                c.String(maxLength: 512),
                c.Int(),
                c.String(maxLength: 50),
                c.Int(),
                c.String(maxLength: 20),
                c.String(maxLength: 10),
                c.String(),
                c.String(nullable: false, maxLength: 128) };
        }
    }
}

namespace Belvinix.Common.Data.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class Init_v2 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Init_v2));
        
        string IMigrationMetadata.Id
        {
            get { return "201207270039014_Init_v2"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            CreateTable(
                "dbo.CustomerRoleMapping",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CustomerId = c.Int(nullable: false),
                        CustomerRoleId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.Acl",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        EntityType = c.Int(),
                        EntityId = c.Int(),
                        Data = c.String(maxLength: 30),
                        UpdatedData = c.String(maxLength: 1000),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.Link",
                c => new
                    {
                        LinkId = c.Int(nullable: false, identity: true),
                        CreatedOnUtc = c.DateTime(nullable: false),
                        Reason = c.String(maxLength: 3000),
                        TotalPlayCount = c.Int(nullable: false),
                        TotalPoints = c.Decimal(precision: 18, scale: 2),
                        Uri = c.String(maxLength: 1000),
                        LastPlayed = c.DateTime(),
                        LinkType = c.Int(),
                        IsRadioOn = c.Boolean(),
                        Artist = c.String(),
                        Title = c.String(),
                        EntityId = c.Int(),
                        EntityType = c.Int(),
                        CategoryName = c.String(maxLength: 500),
                        Points = c.Decimal(precision: 18, scale: 2),
                        PlayCount = c.Int(),
                        ParsedUrlDataFileSize = c.Int(),
                        ViewCount = c.Int(),
                        Seed = c.Int(),
                        ConsumeCreditsMask = c.Int(),
                        LinkSourceType = c.Int(),
                        Hash = c.String(nullable: false, maxLength: 128),
                    })
                .PrimaryKey(t => t.LinkId);
            
            CreateTable(
                "dbo.CustomerRole",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 75),
                        SystemName = c.String(nullable: false, maxLength: 13),
                        Data = c.String(nullable: false, maxLength: 13),
                        AccessKey = c.String(maxLength: 4),
                        IsManager = c.Boolean(nullable: false),
                        IsFreeRadio = c.Boolean(nullable: false),
                        IsAdmin = c.Boolean(nullable: false),
                        IsGuest = c.Boolean(nullable: false),
                        IsActive = c.Boolean(nullable: false),
                        IsSystemRole = c.Boolean(nullable: false),
                        PowerballMinutes = c.Int(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.ExternalAuth",
                c => new
                    {
                        UserId = c.Int(nullable: false, identity: true),
                        Name = c.String(maxLength: 25),
                        AuthType = c.Int(nullable: false),
                        CreatedOnUtc = c.DateTime(nullable: false),
                        ExpiresOnUtc = c.DateTime(),
                        CustomerId = c.Int(nullable: false),
                        Credits = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.UserId);
            
            CreateTable(
                "dbo.LinkCampaign",
                c => new
                    {
                        LinkCampaignId = c.Int(nullable: false, identity: true),
                        CreatedOnUtc = c.DateTime(nullable: false),
                        ExpireOnUtc = c.DateTime(nullable: false),
                        TotalCost = c.Decimal(precision: 18, scale: 2),
                        MaxPlays = c.Int(nullable: false),
                        PerPlayCost = c.Decimal(precision: 18, scale: 2),
                        MaximumCost = c.Decimal(precision: 18, scale: 2),
                        MaxCost = c.Decimal(precision: 18, scale: 2),
                        CreditsOffered = c.Int(),
                        PointsOffered = c.Decimal(precision: 18, scale: 2),
                        MaxCostPerUser = c.Decimal(precision: 18, scale: 2),
                        Hash = c.String(nullable: false, maxLength: 128),
                    })
                .PrimaryKey(t => t.LinkCampaignId);
            
            CreateTable(
                "dbo.Message",
                c => new
                    {
                        MessageId = c.Int(nullable: false, identity: true),
                        Subject = c.String(maxLength: 1000),
                        Data = c.String(),
                        SentToId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.MessageId);
            
            CreateTable(
                "dbo.Poll",
                c => new
                    {
                        PollId = c.Int(nullable: false, identity: true),
                        StartDateTime = c.DateTime(nullable: false),
                        EndDateTime = c.DateTime(nullable: false),
                        StartTime = c.Time(nullable: false, precision: 7),
                        EndTime = c.Time(nullable: false, precision: 7),
                        Description = c.String(nullable: false, maxLength: 200),
                        PollType = c.Int(),
                        SkipChat = c.Boolean(nullable: false),
                        IsEnabled = c.Boolean(nullable: false),
                        IsPublic = c.Boolean(nullable: false),
                        ManagedPoll = c.Boolean(nullable: false),
                        IsRecurring = c.Boolean(nullable: false),
                        IsDeleted = c.Boolean(nullable: false),
                        IsLocked = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.PollId);
            
        }
    }
}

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
            get { return "201612281154489_Init_v2"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return global::Common.Belvinix.Data.ModelBale.GetModel(); }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            CreateTable(
                "dbo.Students",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        EnrollmentDate = c.DateTime(nullable: false, storeType: "date"),
                        EnrollmentStartTime = c.Time(nullable: false, precision: 7),
                        EnrollmentEndTime = c.Time(nullable: false, precision: 7),
                        MedicalInfo = c.String(maxLength: 500),
                        Years = c.Int(nullable: false),
                        ResumptionDate = c.DateTime(nullable: false),
                        IsPermanentlyWithdrawn = c.Boolean(nullable: false),
                        IsGraduated = c.Boolean(nullable: false),
                        BatchDepartmentId = c.Int(nullable: false),
                        StudentFeeStatusId = c.Int(nullable: false),
                        BatchId = c.Int(),
                        BranchId = c.Int(),
                        Name = c.String(maxLength: 300),
                        Code = c.String(maxLength: 100),
                        BatchYearId = c.Int(),
                        UserId = c.String(nullable: false, maxLength: 128),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AspNetUsers", t => t.UserId, cascadeDelete: true)
                .ForeignKey("dbo.BatchDepartments", t => t.BatchDepartmentId)
                .ForeignKey("dbo.Batches", t => t.BatchId)
                .ForeignKey("dbo.BranchMasters", t => t.BranchId)
                .ForeignKey("dbo.StudentFeeStatus", t => t.StudentFeeStatusId)
                .Index(t => t.BatchDepartmentId)
                .Index(t => t.StudentFeeStatusId)
                .Index(t => t.BatchId)
                .Index(t => t.BranchId)
                .Index(t => t.UserId);
            
            CreateTable(
                "dbo.BatchDepartments",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 50),
                        Description = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.StudentFeeStatus",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        BranchId = c.Int(),
                        Name = c.String(maxLength: 15),
                        Code = c.String(nullable: false, maxLength: 50),
                        InstallmentTypeFeeId = c.Int(),
                        UserId = c.String(maxLength: 8),
                        IsFullyPaid = c.Boolean(nullable: false),
                        InvoiceCode = c.String(nullable: false, maxLength: 3),
                        CurrentBalance = c.Decimal(nullable: false, precision: 18, scale: 2),
                        IsLifeMembershipFeePaid = c.Boolean(nullable: false),
                        IsResident = c.Boolean(nullable: false),
                        StudentAccountId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Branches", t => t.BranchId)
                .ForeignKey("dbo.InstallmentTypeFee", t => t.InstallmentTypeFeeId)
                .ForeignKey("dbo.StudentAccounts", t => t.StudentAccountId)
                .Index(t => t.BranchId)
                .Index(t => t.InstallmentTypeFeeId)
                .Index(t => t.StudentAccountId);
            
            CreateTable(
                "dbo.StudentAccounts",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        BranchId = c.Int(),
                        FundAccountNumber = c.Int(nullable: false),
                        CloseDate = c.DateTime(),
                        CreateDate = c.DateTime(nullable: false),
                        IsActive = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Branches", t => t.BranchId)
                .Index(t => t.BranchId);
            
            CreateTable(
                "dbo.Branches",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 250),
                    })
                .PrimaryKey(t => t.Id);

            CreateTable(
                "dbo.Batches",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        BatchYearId = c.Int(nullable: false),
                        Code = c.Int(nullable: false),
                        Failed = c.Int(),
                        Status = c.String(maxLength: 8),
                        Name = c.String(nullable: false, maxLength: 50),
                        BatchDepartmentId = c.Int(nullable: false),
                        MaxStudents = c.Int(nullable: false),
                        IsClosed = c.Boolean(nullable: false),
                        IsDeleted = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.BranchMasters",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 50),
                        Code = c.String(maxLength: 8),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.Audits",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Operation = c.String(nullable: false, maxLength: 15),
                        ModuleName = c.String(nullable: false, maxLength: 50),
                        AdditionalInfo = c.String(),
                        SectorName = c.String(nullable: false, maxLength: 30),
                        CreateTime = c.DateTime(nullable: false),
                        Status = c.String(nullable: false),
                        ControllerName = c.String(nullable: false, maxLength: 50),
                        ActionName = c.String(maxLength: 50),
                        OldValues = c.String(),
                        NewValues = c.String(),
                        IpAddress = c.String(maxLength: 15),
                        UserId = c.String(nullable: false, maxLength: 8),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.AspNetUsers",
                c => new
                    {
                        Id = c.String(nullable: false, maxLength: 128),
                        UserName = c.String(nullable: false, maxLength: 256),
                        PasswordHash = c.String(),
                        SecurityStamp = c.String(),
                        IsActive = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.UserName, unique: true, name: "UserNameIndex");
            
            CreateTable(
                "dbo.InstallmentTypeFee",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(maxLength: 50),
                        Fee = c.Decimal(nullable: false, precision: 18, scale: 2),
                    })
                .PrimaryKey(t => t.Id);
            
            AddColumn("dbo.AspNetUsers", "BatchYearId", c => c.Int());
            AddColumn("dbo.AspNetUsers", "BatchDepartmentId", c => c.Int());
            AddColumn("dbo.AspNetUsers", "BatchId", c => c.Int());
            AddColumn("dbo.AspNetUsers", "BranchId", c => c.Int());
            AddColumn("dbo.AspNetUsers", "ApprovalUpdateRequestSessionCode", c => c.String(maxLength: 6));
            AddColumn("dbo.AspNetUsers", "ApprovalUpdateRequestUpdatedValues", c => c.String());
            AddColumn("dbo.AspNetUsers", "ApprovalUpdateRequestEntityType", c => c.String(maxLength: 200));
            AddColumn("dbo.AspNetUsers", "BranchCode", c => c.String(maxLength: 8));
            AddColumn("dbo.AspNetUsers", "DepartmentCode", c => c.String(maxLength: 3));
            AddColumn("dbo.AspNetUsers", "Name", c => c.String(maxLength: 50));
            AddColumn("dbo.AspNetUsers", "Address", c => c.String());
            AddColumn("dbo.AspNetUsers", "State", c => c.String(maxLength: 3));
            AddColumn("dbo.AspNetUsers", "Zip", c => c.String(maxLength: 8));
            AddColumn("dbo.AspNetUsers", "UserCitizenship_Country", c => c.String(maxLength: 100));
            AddColumn("dbo.AspNetUsers", "UserCitizenship_Required", c => c.Boolean(nullable: true));
            AddColumn("dbo.AspNetUsers", "IsDirectlyApproved", c => c.Boolean(nullable: false));
            AddColumn("dbo.AspNetUsers", "ApprovedByUserId", c => c.String());
            AddColumn("dbo.AspNetUsers", "SuperUser_AllBranches", c => c.Boolean(nullable: false));
            AddColumn("dbo.AspNetUsers", "AlloweIpAddress", c => c.String());
            AddColumn("dbo.AspNetUsers", "IsOnLeave", c => c.Boolean(nullable: false));
            AddColumn("dbo.AspNetUsers", "LeaveTill", c => c.DateTime(precision: 0));
            AddColumn("dbo.AspNetUsers", "Student_EnrollmentDate", c => c.DateTime());
            AddColumn("dbo.AspNetUsers", "Student_EnrollmentStartTime", c => c.Time(precision: 7));
            AddColumn("dbo.AspNetUsers", "Student_EnrollmentEndTime", c => c.Time(precision: 7));
            AddColumn("dbo.AspNetUsers", "Student_MedicalInfo", c => c.String(maxLength: 500));
            AddColumn("dbo.AspNetUsers", "Student_Years", c => c.Int());
            AddColumn("dbo.AspNetUsers", "Student_ResumptionDate", c => c.DateTime());
            AddColumn("dbo.AspNetUsers", "Student_IsPermanentlyWithdrawn", c => c.Boolean());
            AddColumn("dbo.AspNetUsers", "Student_IsGraduated", c => c.Boolean());
            AddColumn("dbo.AspNetUsers", "Student_BatchDepartmentId", c => c.Int());
            AddColumn("dbo.AspNetUsers", "Student_StudentFeeStatusId", c => c.Int());
            CreateIndex("dbo.AspNetUsers", "BatchYearId");
            CreateIndex("dbo.AspNetUsers", "BatchDepartmentId");
            CreateIndex("dbo.AspNetUsers", "BatchId");
            CreateIndex("dbo.AspNetUsers", "BranchId");
            AddForeignKey("dbo.AspNetUsers", "BatchDepartmentId", "dbo.BatchDepartments", "Id");
            AddForeignKey("dbo.AspNetUsers", "BatchId", "dbo.Batches", "Id");
            AddForeignKey("dbo.AspNetUsers", "BranchId", "dbo.Branches", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.Students", "StudentFeeStatusId", "dbo.StudentFeeStatus");
            DropForeignKey("dbo.Students", "BranchId", "dbo.BranchMasters");
            DropForeignKey("dbo.Students", "BatchId", "dbo.Batches");
            DropForeignKey("dbo.Students", "BatchDepartmentId", "dbo.BatchDepartments");
            DropForeignKey("dbo.Students", "UserId", "dbo.AspNetUsers");
            DropForeignKey("dbo.StudentFeeStatus", "StudentAccountId", "dbo.StudentAccounts");
            DropForeignKey("dbo.StudentAccounts", "BranchId", "dbo.Branches");
            DropForeignKey("dbo.StudentFeeStatus", "InstallmentTypeFeeId", "dbo.InstallmentTypeFee");
            DropForeignKey("dbo.StudentFeeStatus", "BranchId", "dbo.Branches");
            DropForeignKey("dbo.AspNetUsers", "BranchId", "dbo.Branches");
            DropForeignKey("dbo.AspNetUsers", "BatchId", "dbo.Batches");
            DropForeignKey("dbo.AspNetUsers", "BatchDepartmentId", "dbo.BatchDepartments");
            DropIndex("dbo.AspNetUsers", "UserNameIndex");
            DropIndex("dbo.Students", new[] { "UserId" });
            DropIndex("dbo.Students", new[] { "BranchId" });
            DropIndex("dbo.Students", new[] { "BatchId" });
            DropIndex("dbo.Students", new[] { "StudentFeeStatusId" });
            DropIndex("dbo.Students", new[] { "BatchDepartmentId" });
            DropIndex("dbo.StudentFeeStatus", new[] { "StudentAccountId" });
            DropIndex("dbo.StudentFeeStatus", new[] { "InstallmentTypeFeeId" });
            DropIndex("dbo.StudentFeeStatus", new[] { "BranchId" });
            DropIndex("dbo.StudentAccounts", new[] { "BranchId" });
            DropIndex("dbo.AspNetUsers", new[] { "BranchId" });
            DropIndex("dbo.AspNetUsers", new[] { "BatchId" });
            DropIndex("dbo.AspNetUsers", new[] { "BatchDepartmentId" });
            DropIndex("dbo.AspNetUsers", new[] { "BatchYearId" });
            DropColumn("dbo.AspNetUsers", "Student_StudentFeeStatusId");
            DropColumn("dbo.AspNetUsers", "Student_BatchDepartmentId");
            DropColumn("dbo.AspNetUsers", "Student_IsGraduated");
            DropColumn("dbo.AspNetUsers", "Student_IsPermanentlyWithdrawn");
            DropColumn("dbo.AspNetUsers", "Student_ResumptionDate");
            DropColumn("dbo.AspNetUsers", "Student_Years");
            DropColumn("dbo.AspNetUsers", "Student_MedicalInfo");
            DropColumn("dbo.AspNetUsers", "Student_EnrollmentEndTime");
            DropColumn("dbo.AspNetUsers", "Student_EnrollmentStartTime");
            DropColumn("dbo.AspNetUsers", "Student_EnrollmentDate");
            DropColumn("dbo.AspNetUsers", "LeaveTill");
            DropColumn("dbo.AspNetUsers", "IsOnLeave");
            DropColumn("dbo.AspNetUsers", "AlloweIpAddress");
            DropColumn("dbo.AspNetUsers", "SuperUser_AllBranches");
            DropColumn("dbo.AspNetUsers", "ApprovedByUserId");
            DropColumn("dbo.AspNetUsers", "IsDirectlyApproved");
            DropColumn("dbo.AspNetUsers", "UserCitizenship_Required");
            DropColumn("dbo.AspNetUsers", "UserCitizenship_Country");
            DropColumn("dbo.AspNetUsers", "Zip");
            DropColumn("dbo.AspNetUsers", "State");
            DropColumn("dbo.AspNetUsers", "Address");
            DropColumn("dbo.AspNetUsers", "Name");
            DropColumn("dbo.AspNetUsers", "DepartmentCode");
            DropColumn("dbo.AspNetUsers", "BranchCode");
            DropColumn("dbo.AspNetUsers", "ApprovalUpdateRequestEntityType");
            DropColumn("dbo.AspNetUsers", "ApprovalUpdateRequestUpdatedValues");
            DropColumn("dbo.AspNetUsers", "ApprovalUpdateRequestSessionCode");
            DropColumn("dbo.AspNetUsers", "BranchId");
            DropColumn("dbo.AspNetUsers", "BatchId");
            DropColumn("dbo.AspNetUsers", "BatchDepartmentId");
            DropColumn("dbo.AspNetUsers", "BatchYearId");
            DropTable("dbo.InstallmentTypeFee");
            DropTable("dbo.AspNetUsers");
            DropTable("dbo.Audits");
            DropTable("dbo.BranchMasters");
            DropTable("dbo.Batches");
            DropTable("dbo.Branches");
            DropTable("dbo.StudentAccounts");
            DropTable("dbo.StudentFeeStatus");
            DropTable("dbo.BatchDepartments");
            DropTable("dbo.Students");
        }
    }
}

/*
 * Entity Framework migration whose Up and Down are empty, so applying or reverting it issues no
 * schema operations.
 */
namespace Dalrilin.CommBus.KYC.DAL
{
    using System.Data.Entity.Migrations;
    
    public partial class kyc : DbMigration
    {
        public override void Up()
        {
        }
        
        public override void Down()
        {
        }
    }
}

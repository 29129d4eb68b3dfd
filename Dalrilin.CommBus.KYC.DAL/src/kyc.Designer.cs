namespace Dalrilin.CommBus.KYC.DAL
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class kyc : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(kyc));
        
        string IMigrationMetadata.Id
        {
            get { return "202201100554150_kyc"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return Resources.GetString("Source"); }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}

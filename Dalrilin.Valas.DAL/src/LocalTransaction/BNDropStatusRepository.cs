/*
 * Gives BaseRepository operations for TrxBNDropStatus rows, the status records that
 * BNDropRepository joins to requests by shared Id, and adds only a typed ValasContext field.
 */
using System.Data.Entity;



using Unity;

using Dalrilin.Valas.DAL.DBContext;



using Dalrilin.DAL;

using Dalrilin.Valas.DAL.Interface.LocalTransaction;

using Dalrilin.Valas.DomainModel.LocalTransaction;

using Dalrilin.DAL.Repositories;



using System.Data.Entity.Core.Objects.DataClasses;





namespace Dalrilin.Valas.DAL.LocalTransaction

{
    public class BNDropStatusRepository : BaseRepository<TrxBNDropStatus>, IBNDropStatusRepository

    {

        private ValasContext context;



        public BNDropStatusRepository(

            [Dependency("ValasContext")]IDbContext dbContext)

            : base(dbContext)

        {

            // Throws InvalidCastException if the "ValasContext" registration resolves to another
            // context type.
            context = (ValasContext)dbContext;

        }



    }

}

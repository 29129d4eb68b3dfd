/*
 * Answers questions from the EOD_Kurs set: whether a row exists for a date and which row that is.
 * Dates are compared as plain strings against SummaryDateYYYYMMDD, so the caller's format must
 * match the stored values exactly.
 */
using System.Linq;

using Unity;

using Dalrilin.DAL;

using Dalrilin.Valas.DAL.DBContext;

using Dalrilin.Valas.DAL.Interface.LocalTransaction;

using Dalrilin.Valas.DomainModel.LocalTransaction;

using Dalrilin.DAL.Repositories;





namespace Dalrilin.Valas.DAL.LocalTransaction

{
    public class EODKursSimulasiRepository : BaseRepository<EOD_Kurs>, IEODKursRepository

    {

        private ValasContext context;



        public EODKursSimulasiRepository(

            [Dependency("ValasContext")]IDbContext dbContext)

            : base(dbContext)

        {

            this.context = (ValasContext)dbContext;

        }



        public bool HasRunEOD(string DT_YYYYMMDD, string officecode)

        {

            var res = false;

            // Matches on the date string alone; officecode takes no part in the query.
            if (this.context.EOD_Kurs.Any(x => x.SummaryDateYYYYMMDD == DT_YYYYMMDD))

            {

                res = true;

            }



            return res;

        }



        public EOD_Kurs GetKursByDate(string DT_YYYYMMDD)

        {

            EOD_Kurs res = null;



            // Returns null when no row has the date; with several matches, FirstOrDefault without
            // an ordering leaves the choice of row to the database.
            res = context.EOD_Kurs.Where(x => x.SummaryDateYYYYMMDD == DT_YYYYMMDD).FirstOrDefault();



            return res;

        }

    }

}

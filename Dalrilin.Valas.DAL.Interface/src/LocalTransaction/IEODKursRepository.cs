/*
 * Extends IRepository<EOD_Kurs> with a bool check by date string and office, and a lookup by date
 * string alone.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface IEODKursRepository : IRepository<EOD_Kurs>
    {
        bool HasRunEOD(string DT_YYYYMMDD, string officecode);
        EOD_Kurs GetKursByDate(string DT_YYYYMMDD);
    }
}

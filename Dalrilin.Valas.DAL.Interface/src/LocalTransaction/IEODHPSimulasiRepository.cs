/*
 * Extends IRepository<EOD_HPSimulasi> with a bool check keyed by a date string, an office code and
 * an int type.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface IEODHPSimulasiRepository : IRepository<EOD_HPSimulasi>
    {
        bool HasRunEOD(string DT_YYYYMMDD, string officecode, int type);
    }
}

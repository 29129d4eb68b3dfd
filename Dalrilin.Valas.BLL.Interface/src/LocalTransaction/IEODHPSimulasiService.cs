/*
 * Stores EOD_HPSimulasi entries; HasRunEod answers per date string, office and int type.
 */
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface IEODHPSimulasiService
    {
        void CreateNewEODHPSimulasi(EOD_HPSimulasi TodayHPSimulasi);

        bool HasRunEod(string dt, string office, int type);
    }
}

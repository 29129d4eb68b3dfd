/*
 * Create, update and delete take a whole TrxPerkiraanCash, while GetRequest reads one by long id.
 */
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface ICashPerkiraanService
    {
        void CreateCP(TrxPerkiraanCash datatocreate);

        TrxPerkiraanCash GetRequest(long Id);

        void UpdateCP(TrxPerkiraanCash newdata);

        void DeleteCP(TrxPerkiraanCash newdata);
    }
}

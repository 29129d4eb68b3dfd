/*
 * Reads a TrxBN_OfficeD by id and writes one back through Update.
 */
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface IBNOfcTransDService
    {
        TrxBN_OfficeD GetBNOfcTransD(long Id);

        void Update(TrxBN_OfficeD data);
    }
}

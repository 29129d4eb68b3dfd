/*
 * Declares bulk insertion of MutasiBankAcc rows, which returns a list, a read of unused rows, and
 * a setter taking a row id and a reference id.
 */
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface IMutasiBankAccService
    {
        List<MutasiBankAcc> InsertBulkMutasiBankAcc(List<MutasiBankAcc> mutasiBankAccList);

        IList<MutasiBankAcc> GetUnusedMutasi();

        void SetUnusedMutasi(long MutasiAccId, long refid);
    }
}

/*
 * Stores bank statement lines while skipping any already present, and lets a stored line be tied
 * to another record through its ref_id. InsertBulkMutasiBankAcc looks each line up by TrxDt, Desc,
 * Branch, Amount, DbCr and Balance, and inserts only lines with no match.
 */
using Unity;
using System.Collections.Generic;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Exception;

using Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class MutasiBankAccService : PagingService, IMutasiBankAccService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IMutasiBankAccRepository MutasiBankAccRepository;

        public MutasiBankAccService([Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory,
                        IMutasiBankAccRepository mutasiBankAccRepository)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            MutasiBankAccRepository = mutasiBankAccRepository;
        }

        /// <summary>
        /// Returns the stored rows that matched, not the input lines. Each new line is committed in
        /// its own unit of work, so lines inserted before a failure stay saved.
        /// </summary>
        public List<MutasiBankAcc> InsertBulkMutasiBankAcc(List<MutasiBankAcc> mutasiBankAccList)
        {
            List<MutasiBankAcc> existed = new List<MutasiBankAcc>();
            foreach(MutasiBankAcc mutasi in mutasiBankAccList)
            {
                MutasiBankAcc mutasiAcc = MutasiBankAccRepository.GetMutasiBankAcc(mutasi.TrxDt, mutasi.Desc, mutasi.Branch, mutasi.Amount, mutasi.DbCr, mutasi.Balance);
                if (mutasiAcc != null)
                {
                    existed.Add(mutasiAcc);
                }
                else
                {
                    IUnitOfWork uow = m_unitOfWorkFactory.Create();
                    MutasiBankAccRepository.Create(mutasi);
                    uow.Commit();
                }
            }
            return existed;
        }

        public IList<MutasiBankAcc> GetUnusedMutasi()
        {
            return MutasiBankAccRepository.GetMutasiBankAccUnused();
        }

        /// <summary>
        /// Loads the row by id, sets its ref_id to refid and commits the update.
        /// </summary>
        public void SetUnusedMutasi(long MutasiAccId, long refid)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();
            MutasiBankAcc mutasi = MutasiBankAccRepository.FindById(MutasiAccId);
            mutasi.ref_id = refid;
            MutasiBankAccRepository.Update(mutasi);
            uow.Commit();
        }
               
    }
}

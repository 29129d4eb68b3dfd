/*
 * Creates and updates petty cash transactions and reads the branch-expense setup lists. Both
 * create methods stamp the counter-part type id and derive TRX_TYPE from the counter-part type
 * code; the general one also uses the sign of the amount. They then draw a number for the current
 * time, insert inside a unit of work, commit, and return the same object they were given. Reads
 * and list queries go straight to the repository.
 */
using System;
using System.Collections.Generic;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Dalrilin.Exception;
using System.ComponentModel.DataAnnotations;
using Unity;
using Dalrilin.DomainModel;
using Dalrilin.CommBus.ACCMT.DomainModel;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class PettyCashService : PagingService, IPettyCashService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IPettyCashRepository I_PettyCashRepository;

        public PettyCashService([Dependency("ValasContextUoW")] IUnitOfWorkFactory unitOfWorkFactory,
           IPettyCashRepository _PettyCashRepository
        )
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            I_PettyCashRepository = _PettyCashRepository;
        }


        #region TRX_PETTY_CASH

        public TrxPettyCash CreateNewRequest(TrxPettyCash datatocreate, Counter_Part_Type cp_type)
        {
            var unitOfWork = m_unitOfWorkFactory.Create();
            datatocreate.CP_TYPE_ID = cp_type.Id;
            // Code 001 splits on sign: -100 gives BIAYA, 100 gives PENDAPATAN, and 0 falls through
            // to LAIN-LAIN. Code 003 gives PEMBULATAN whatever the amount, and any other code
            // gives LAIN-LAIN.
            datatocreate.TRX_TYPE = datatocreate.AMOUNT < decimal.Zero && cp_type.CounterPartType_Code == "001"
                ? "BIAYA"
                : datatocreate.AMOUNT > decimal.Zero && cp_type.CounterPartType_Code == "001"
                    ? "PENDAPATAN"
                    : cp_type.CounterPartType_Code == "003"
                        ? "PEMBULATAN"
                        : "LAIN-LAIN";

            // The number is requested with the current time and assigned before the insert,
            // overwriting any TRX_NO the caller set.
            datatocreate.TRX_NO = I_PettyCashRepository.GetNewReqPettyCashNo(DateTime.Now);

            I_PettyCashRepository.Create(datatocreate);
            unitOfWork.Commit();

            return datatocreate;
        }

        public TrxPettyCash CreateNewRequest_ForBiayaCabang(TrxPettyCash datatocreate, Counter_Part_Type cp_type)
        {
            var unitOfWork = m_unitOfWorkFactory.Create();
            datatocreate.CP_TYPE_ID = cp_type.Id;
            // The amount plays no part here: code 003 gives PROFIT SHARING and every other code
            // gives BIAYA CABANG.
            datatocreate.TRX_TYPE = cp_type.CounterPartType_Code == "003"
                ? "PROFIT SHARING"
                : "BIAYA CABANG";

            datatocreate.TRX_NO = I_PettyCashRepository.GetNewReqPettyCashNo(DateTime.Now);

            I_PettyCashRepository.Create(datatocreate);
            unitOfWork.Commit();

            return datatocreate;
        }
        
        public TrxPettyCash GetRequest(long Id)
        {
            return I_PettyCashRepository.FindById(Id);
        }

        /// <summary>
        /// Looks up by the reference id passed in, not by the record's own id, and returns a single
        /// record.
        /// </summary>
        public TrxPettyCash GetRequestByRefPTCInput(long Id)
        {
            return I_PettyCashRepository.getPettyCashListByRefPTCInput(Id);
        }

        public void UpdateRequest(TrxPettyCash newdata)
        {
            // The caller's object is written as it is; TRX_TYPE and TRX_NO are not recomputed on
            // update.
            var unitOfWork = m_unitOfWorkFactory.Create();
            I_PettyCashRepository.Update(newdata);
            unitOfWork.Commit();

        }

        public IList<TrxPettyCash> getPettyCashListByCode(List<string> PTC_Code)
        {
            return I_PettyCashRepository.getPettyCashListByCode(PTC_Code);
        }
        #endregion
        #region TRX_PETTY_CASH_BIAYA_CABANG
        /// <summary>
        /// The branch-expense lookups below are read-only and open no unit of work.
        /// </summary>
        public TrxPettyCash_InitBiayaCabang_Office GetBiayaCabangOffice_ByCifNumber(string Cif)
        {
            return I_PettyCashRepository.getBiayaCabangOffice_ByCifNumber(Cif);
        }
        public IList<TrxPettyCash_InitBiayaCabang_Office> GetBiayaCabangOfficeList()
        {
            return I_PettyCashRepository.getBiayaCabangOfficeList();
        }

        public IList<TrxPettyCash_InitBiayaCabang> GetBiayaCabangList()
        {
            return I_PettyCashRepository.getBiayaCabangList();
        }
        #endregion
    }
}

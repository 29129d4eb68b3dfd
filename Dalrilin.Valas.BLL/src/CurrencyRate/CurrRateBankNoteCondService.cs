/*
 * Manages CurrRateBankNoteCond records, each pairing a CondBankNoteId with a CurrRateId. Reads go
 * straight to the repository, while writes are wrapped in a unit of work. Create and update first
 * check the (CondBankNoteId, CurrRateId) pair through GetBNCondByCodeRateAllList and throw a
 * business validation exception if another row already holds it; delete has no check. Each write
 * method creates its unit of work from the factory before touching the repository and commits once
 * at the end, so UpdateConditionOrder saves all its reorderings in one commit.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.DomainModel;
using Dalrilin.Exception;
using Dalrilin.Valas.BLL.Interface.CurrencyRate;
using Dalrilin.Valas.DAL.Interface.CurrencyRate;
using Dalrilin.Valas.DomainModel.CurrencyRate;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;

namespace Dalrilin.Valas.BLL.CurrencyRate
{

    /// <summary>
    /// Paged listing comes from the PagingService base, and the unit-of-work factory is injected
    /// under the registration name ValasContextUoW.
    /// </summary>
    public class CurrRateBankNoteCondService : PagingService, ICurrRateBankNoteCondService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ICurrRateBankNoteCondRepository m_currRateBankNoteCondRepository;

        public CurrRateBankNoteCondService(ICurrRateBankNoteCondRepository currRateBankNoteCondRepository, [Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_currRateBankNoteCondRepository = currRateBankNoteCondRepository;
        }


        /// <summary>
        /// this is a method to get All CurrRateBankNoteCond by searching criteria
        /// </summary>        
        /// <returns></returns>
        public PagerModel GetCurrRateBankNoteCondList(PagerDataRequest request)
        {
            // Paging of the repository's list is left to the PagingService base method, driven by
            // request.
            PagerModel CurrRateBankNoteConds = base.GetPageList(request, m_currRateBankNoteCondRepository.GetCurrRateBankNoteCondList());
            return CurrRateBankNoteConds;
        }
        public IList<CurrRateBankNoteCond> GetCurrRateBankNoteCondAllList()
        {
            IList<CurrRateBankNoteCond> list = m_currRateBankNoteCondRepository.GetCurrRateBankNoteCondAllList();
            return list;
        }
        public CurrRateBankNoteCond GetCurrRateBankNoteCondById(long id)
        {
            CurrRateBankNoteCond currRateBNC = m_currRateBankNoteCondRepository.FindById(id);
            return currRateBNC;
        }
        public CurrRateBankNoteCond GetByBNCondBNNKurs(long condbn_id, long currrate_id)
        {
            CurrRateBankNoteCond thiscurrRateBNC = m_currRateBankNoteCondRepository.GetBNCondByBNNoteNKurs(condbn_id, currrate_id);
            return thiscurrRateBNC;
        }

        public void CreateCurrRateBankNoteCond(CurrRateBankNoteCond _currRateBankNoteCond)
        {
            // The unit of work is created first, so the repository Create below is covered by the
            // Commit at the end.
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();

            // New records are always stored as active, whatever the caller set.
            _currRateBankNoteCond.IsActive = true;

            // Throws before anything is stored if the pair is already registered.
            ValidateCurrRateBNCondCreate(_currRateBankNoteCond);

            m_currRateBankNoteCondRepository.Create(_currRateBankNoteCond);

            unitOfWork.Commit();
        }


        public void UpdateCurrRateBankNoteCond(CurrRateBankNoteCond _currRateBankNoteCond)
        {
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();

            // Unlike create, IsActive is kept as the caller sent it, and validation ignores the
            // record's own id.
            ValidateCurrRateBNCondUpdate(_currRateBankNoteCond);

            m_currRateBankNoteCondRepository.Update(_currRateBankNoteCond);
            unitOfWork.Commit();
        }

        public void DeleteCurrRateBankNoteCond(CurrRateBankNoteCond _currRateBankNoteCond)
        {
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            // Deletes with no validation or existence check.
            m_currRateBankNoteCondRepository.Delete(_currRateBankNoteCond);
            unitOfWork.Commit();
        }

        public List<CurrRateBankNoteCond> GetBNCondRatesByCurrRatesNCondBNs(List<long> condbn_id, List<long> currrate_id)
        {
            List<CurrRateBankNoteCond> thiscurrRateBNC = m_currRateBankNoteCondRepository.GetBNCondsByBNNoteNListKurs(condbn_id, currrate_id);
            return thiscurrRateBNC;
        }

        public void UpdateConditionOrder(List<CurrRateBankNoteCond> dataorder)
        {
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();

            foreach (CurrRateBankNoteCond trx in dataorder)
            {
                // Each incoming item supplies only its id and OrderNo; the stored row is loaded
                // and only OrderNo is copied onto it, so any other changed fields in dataorder are
                // not saved.
                CurrRateBankNoteCond SpreadBN = m_currRateBankNoteCondRepository.FindById(trx.CurrRateBankNoteCondId);

                SpreadBN.OrderNo = trx.OrderNo;
              

                m_currRateBankNoteCondRepository.Update(SpreadBN);
            }

            // A single commit covers the whole list, so three items give three updates saved
            // together.
            unitOfWork.Commit();
        }

        #region " ----------------------- COMMON Methods ----------------------------"
        // Method is called from Create
        private void ValidateCurrRateBNCondCreate(CurrRateBankNoteCond datatovalidate)
        {

            List<ValidationResult> listResult = new List<ValidationResult>();

            // Any existing row with the same CondBankNoteId and CurrRateId blocks creation; a null
            // result is treated like no match.
            IList<CurrRateBankNoteCond> listType = m_currRateBankNoteCondRepository.GetBNCondByCodeRateAllList(datatovalidate.CondBankNoteId, datatovalidate.CurrRateId);
            if (listType != null)
            {
                if (listType.Count > 0)
                {
                    listResult.Add(new ValidationResult("pengaturan kondisi bank note sudah pernah didaftar."));
                    throw ExceptionHandling.HandleBusinessValidation(listResult);
                }
            }

            if (listResult.Count != 0)
                throw ExceptionHandling.HandleBusinessValidation(listResult);

        }

        private void ValidateCurrRateBNCondUpdate(CurrRateBankNoteCond datatovalidate)
        {

            List<ValidationResult> listResult = new List<ValidationResult>();

            IList<CurrRateBankNoteCond> listType = m_currRateBankNoteCondRepository.GetBNCondByCodeRateAllList(datatovalidate.CondBankNoteId, datatovalidate.CurrRateId);
            if (listType != null)
            {
                if (listType.Count > 0)
                {
                    // The record being updated is excluded by its id, so saving it with an
                    // unchanged pair passes. Only a different row with the same pair fails: if ids
                    // 5 and 8 share a pair, updating 5 throws.
                    CurrRateBankNoteCond cvrbnc = listType.Where(x => x.CurrRateBankNoteCondId != datatovalidate.CurrRateBankNoteCondId).FirstOrDefault();
                    if (cvrbnc != null)
                    {
                        listResult.Add(new ValidationResult("pengaturan kondisi bank note sudah ada."));
                        throw ExceptionHandling.HandleBusinessValidation(listResult);
                    }
                }
            }

            if (listResult.Count != 0)
                throw ExceptionHandling.HandleBusinessValidation(listResult);

        }

        #endregion

    }

}

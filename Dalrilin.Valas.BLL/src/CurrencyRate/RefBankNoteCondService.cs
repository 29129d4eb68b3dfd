/*
 * Manages bank-note condition reference records through one repository, and reads and updates the
 * related condition settings through a second one. Reads pass through to the repositories, with
 * the paged list going through the inherited GetPageList and the active-with-rate list filtered by
 * a base currency code. Writes create a unit of work, make their repository calls and commit once.
 * Updating a condition also copies a changed description onto every settings row linked to its id,
 * within the same commit.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.DomainModel;
using Dalrilin.Valas.BLL.Interface.CurrencyRate;
using Dalrilin.Valas.DAL.Interface.CurrencyRate;
using Dalrilin.Valas.DomainModel.CurrencyRate;
using System.Collections.Generic;

namespace Dalrilin.Valas.BLL.CurrencyRate
{
    public class RefBankNoteCondService : PagingService, IRefBankNoteCondService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IRefBankNoteCondRepository m_refBankNoteCondRepository;
        private readonly ICurrRateBankNoteCondRepository m_refBankNoteSettingRepository;

        public RefBankNoteCondService(IRefBankNoteCondRepository refBankNoteCondRepository, ICurrRateBankNoteCondRepository _refBankNoteSettingRepository ,
            [Dependency("ValasContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_refBankNoteCondRepository = refBankNoteCondRepository;
            m_refBankNoteSettingRepository = _refBankNoteSettingRepository;
        }

        public PagerModel GetRefBankNoteCondList(PagerDataRequest request)
        {
            var result = GetPageList(request, m_refBankNoteCondRepository.GetRefBankNoteCondList());
            return result;
        }

        public IList<RefBankNoteCond> GetRefBankNoteCondAllList()
        {
            var result = m_refBankNoteCondRepository.GetRefBankNoteCondAllList();
            return result;
        }

        public IList<RefBankNoteCond> GetRefBankNoteCondActiveAllList()
        {
            var result = m_refBankNoteCondRepository.GetRefBankNoteCondActiveAllList();
            return result;
        }

        /// <summary>
        /// Reads from the settings repository, not the condition repository, and passes basecurr
        /// through unchanged.
        /// </summary>
        public IList<CondBankNoteList> GetRefBankNoteCondActiveWithRate(string basecurr)
        {
            var result = m_refBankNoteSettingRepository.GetBNCondRateAllListActive(basecurr);
            return result;
        }

        public RefBankNoteCond GetRefBankNoteCondById(long id)
        {
            var result = m_refBankNoteCondRepository.FindById(id);
            return result;
        }

        public void CreateRefBankNoteCond(RefBankNoteCond refBankNoteCond)
        {
            var unitOfWork = m_unitOfWorkFactory.Create();
            m_refBankNoteCondRepository.Create(refBankNoteCond);
            unitOfWork.Commit();
        }

        public void UpdateRefBankNoteCond(RefBankNoteCond refBankNoteCond)
        {

            var unitOfWork = m_unitOfWorkFactory.Create();
            //Update Ref Table In Setting
            var refbncond = m_refBankNoteSettingRepository.GetBNCondByCodeAllList(refBankNoteCond.RefBankNoteCondId);

            string newDesc = "";
            // A null or empty lookup skips the propagation, and only the condition row is updated.
            if (refbncond != null)
            {
                if (refbncond.Count > 0)
                {
                    // Only the first linked row is compared. With rows "A" and "B" and a new Desc
                    // of "A", newDesc stays "" and row "B" keeps its value. A new Desc of "" is
                    // never propagated, while a differing null Desc is, because null is not equal
                    // to "".
                    newDesc = (refBankNoteCond.Desc != refbncond[0].Desc) ? refBankNoteCond.Desc : "";
                    if (newDesc != "")
                    {
                        foreach (var item in refbncond)
                        {
                            item.Desc = newDesc;
                            m_refBankNoteSettingRepository.Update(item);
                        }
                    }
                }
            }

            // The condition itself is updated after its settings rows, and both changes go out in
            // the single Commit that follows.
            m_refBankNoteCondRepository.Update(refBankNoteCond);
            unitOfWork.Commit();
        }

        public void DeleteRefBankNoteCond(RefBankNoteCond refBankNoteCond)
        {

            var unitOfWork = m_unitOfWorkFactory.Create();
            m_refBankNoteCondRepository.Delete(refBankNoteCond);
            unitOfWork.Commit();
        }
    }
}

/*
 * Creates, reads, updates and lists cash drawer requests through one repository. Writes follow a
 * fixed order: the repository call runs after a unit of work is created from the factory and
 * before Commit is called on it, so each create or update sits inside its own unit of work.
 * Creation also assigns the request number and derives the in/out type from the sign of the IDR
 * amount. The all-list search widens its date window before passing it on.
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

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class CashDrawerService : PagingService, ICashDrawerService
    {

        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ICashDrawerRepository I_CashDrawerRepository;

        public CashDrawerService([Dependency("ValasContextUoW")] IUnitOfWorkFactory unitOfWorkFactory,
           ICashDrawerRepository _CashDrawerRepository
        )
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            I_CashDrawerRepository = _CashDrawerRepository;
        }

        public void CreateNewRequest(TrxCashDrawer datatocreate)
        {
            // The request number comes from the repository before the unit of work is created, and
            // it overwrites any Req_No the caller set.
            datatocreate.Req_No = I_CashDrawerRepository.GetNewReqCashDrawerNo();
            var unitOfWork = m_unitOfWorkFactory.Create();

            // Only a negative amount counts as Out (2); zero and positive amounts both become 1.
            // For example, -250000 gives 2 and 0 gives 1.
            if (datatocreate.AmountIDR < decimal.Zero)
            {
                datatocreate.TrxType = 2; //Out
            }
            else
            {
                datatocreate.TrxType = 1;
            }

            I_CashDrawerRepository.Create(datatocreate);
            unitOfWork.Commit();
        }

        public TrxCashDrawer GetRequest(long Id)
        {
            return I_CashDrawerRepository.FindById(Id);
        }

        public void UpdateRequest(TrxCashDrawer newdata)
        {
            var unitOfWork = m_unitOfWorkFactory.Create();
            I_CashDrawerRepository.Update(newdata);
            unitOfWork.Commit();

        }

        public PagerModel SearchReqByKeyword(PagerDataRequest request)
        {
            // Paging is done by the inherited GetPageList, which receives the caller's paging
            // request together with the repository's request list.
            return this.GetPageList(request, I_CashDrawerRepository.GetRequestList());
        }

        public IList<TrxCashDrawer> GetCashDrawer_AllListSearch(DateTime dtfrom, DateTime dtto, long userid, string kodeoffice, int status, int trxtype, bool _IsReqApproval)
        {
            DateTime fromdate = dtfrom.AddDays(-1);
            // The upper bound moves one day past dtto and keeps its time of day, so an end at
            // 14:00 on day N reaches the repository as 14:00 on day N+1.
            DateTime todate = dtto.AddDays(1);
            if (dtfrom.Date == dtfrom.Date)
            {
                fromdate = dtfrom.Date;
            }

            return I_CashDrawerRepository.GetCashDrawer_AllListSearch(fromdate, todate, userid, kodeoffice, status, trxtype, _IsReqApproval);
        }

        public IList<TrxCashDrawer> GetCashDrawer_ListByCode(List<string> CashDrawerCode)
        {
            return I_CashDrawerRepository.GetCashDrawer_ListByCode(CashDrawerCode);
        }
    }
}

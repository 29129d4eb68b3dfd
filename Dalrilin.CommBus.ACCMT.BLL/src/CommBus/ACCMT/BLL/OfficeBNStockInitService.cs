/*
 * Creates, reads and updates office bank-note opening-stock records through
 * IOfficeBNStockInitRepository. Each create method opens a unit of work, calls the repository's
 * Create and then commits. The overloads that build a record from its parts first look up the
 * office by code, and they prefer a CIF register linked to that office over the one the caller
 * passes in. The balance read sums the Balance of every record the repository returns for a CIF
 * value.
 */
using Dalrilin.DAL.Interface.UnitOfWork;
using System;
using System.Linq;
using Unity;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.DAL.Interface.Repositories.Organization;
using Dalrilin.CommBus.ACCMT.DAL.Interface.Repositories;
using Dalrilin.CommBus.ACCMT.DomainModel;		

namespace Dalrilin.CommBus.ACCMT.BLL
{
    public class OfficeBNStockInitService : IOfficeBNStockInitService
    {
        private readonly IOfficeBNStockInitRepository m_BNStockInitRepository;
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IRefOfficeRepository m_RefOfficeRepository;
        private readonly ICIFRegisterRepository m_CIFRegisterRepository;
        private readonly ICounterPartRepository m_CounterPartRepository;

        /// <summary>
        /// The unit-of-work factory is resolved by the dependency name ACCMTContextUoW, and the
        /// repositories arrive through constructor injection.
        /// </summary>
        public OfficeBNStockInitService(IOfficeBNStockInitRepository StockInitRepository, [Dependency("ACCMTContextUoW")] IUnitOfWorkFactory unitOfWorkFactory, IRefOfficeRepository refOfficeRepository, ICIFRegisterRepository CIFRegisterRepository, ICounterPartRepository CounterPartRepository) {
            m_BNStockInitRepository = StockInitRepository;
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_RefOfficeRepository = refOfficeRepository;
            m_CIFRegisterRepository = CIFRegisterRepository;
            m_CounterPartRepository = CounterPartRepository;
        }

        public void CreateNewStock_Init(OfficeBankNoteStock_Init _BNStockInit)
        {
            // Create sits between opening the unit of work and calling Commit, so the new record
            // is committed with that unit of work.
            var uow = m_unitOfWorkFactory.Create();
            m_BNStockInitRepository.Create(_BNStockInit);
            uow.Commit();
         }

        public void CreateNewStock_Init_WithTransrefCode(CIF_Register CIFReg, string OfficeCode, decimal Balance, DateTime InitDate, string TransrefCode)
        {
            var office = m_RefOfficeRepository.GetRefOfficeByCode(OfficeCode);
            // Takes the first CIF register whose Ref_Id equals the office's RefOfficeId. The
            // lambda reads office.RefOfficeId, so OfficeCode must match an office whenever the
            // register list is not empty.
            var cifo = m_CIFRegisterRepository.GetCIFRegWithCPTypeCodeOfficeAllList().Where(x => x.Ref_Id.Equals(office.RefOfficeId)).FirstOrDefault();
            var uow = m_unitOfWorkFactory.Create();
            // If an office-linked register was found, its Id and CIF_Number are used; otherwise
            // both come from CIFReg. For example, with no match the record gets CIFReg.Id and
            // CIFReg.CIF_Number.
            var newBNstock = new OfficeBankNoteStock_Init
            {
                CifRegId = cifo != null  ? cifo.Id : CIFReg.Id,
                CIFNumber = cifo != null ? cifo.CIF_Number : CIFReg.CIF_Number,
                OfficeCode = OfficeCode,
                Balance = Balance,
                InitDate = InitDate,
                TransRefCode = TransrefCode
            };
            m_BNStockInitRepository.Create(newBNstock);
            uow.Commit();
        }

        /// <summary>
        /// Builds the record the same way as the TransrefCode overload but leaves TransRefCode
        /// unset.
        /// </summary>
        public void CreateNewStock_Init(CIF_Register CIFReg, string OfficeCode, decimal Balance, DateTime InitDate)
        {
            var office = m_RefOfficeRepository.GetRefOfficeByCode(OfficeCode);
            var cifo = m_CIFRegisterRepository.GetCIFRegWithCPTypeCodeOfficeAllList().Where(x => x.Ref_Id.Equals(office.RefOfficeId)).FirstOrDefault();
            var uow = m_unitOfWorkFactory.Create();
            var newBNstock = new OfficeBankNoteStock_Init
            {
                CifRegId = cifo != null ? cifo.Id : CIFReg.Id,
                CIFNumber = cifo != null ?cifo.CIF_Number : CIFReg.CIF_Number,
                OfficeCode = OfficeCode,
                Balance = Balance,
                InitDate = InitDate
            };
            m_BNStockInitRepository.Create(newBNstock);
            uow.Commit();
        }

        public decimal GetBalanceStock_Init(string CIF)
        {
            // Groups every returned record under the single key 1, so one Sum covers them all; for
            // example, balances 100 and 250 give 350.
            var BalOfficeBN = (from i in m_BNStockInitRepository.GetOfficeBankNoteInitSearch_ListByOffice(CIF)
                               group i by 1 into g
                               select new { TotalBalance = g.Sum(i => i.Balance) }).FirstOrDefault();
            // With no records there is no group, so FirstOrDefault yields null and the balance is
            // 0.
            decimal BalCIF = BalOfficeBN != null ? BalOfficeBN.TotalBalance : 0;
            return BalCIF;
        }


        public OfficeBankNoteStock_Init GetBankNoteStock_InitByRefCode(string RefCode)
        {
            return m_BNStockInitRepository.GetOfficeBankNoteInitByRefCode(RefCode);
        }

        /// <summary>
        /// Hands the record directly to the repository without opening or committing a unit of
        /// work.
        /// </summary>
        public void Update(OfficeBankNoteStock_Init data)
        {
            m_BNStockInitRepository.Update(data);
        }
    }
}

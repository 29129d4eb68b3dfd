/*
 * Reads and writes stock detail records through one repository, looking them up by transaction
 * number, id or parent id. Insert takes a stock transaction number from the repository for the
 * current time before saving. InsertWithData saves the caller's number and, on a unique constraint
 * violation, retries once with a generated one. Writes create a unit of work, call the repository
 * and commit.
 */
namespace Dalrilin.Valas.BLL.InternationalTrans
{
    using System.Collections.Generic;
    using Unity;
    using Dalrilin.BLL;
    using Dalrilin.DAL.Interface.UnitOfWork;
    using Dalrilin.Exception;
    using Dalrilin.Valas.BLL.Interface.InternationalTrans;
    using Dalrilin.Valas.DAL.Interface.InternationalTrans;
    using System;
    using Dalrilin.Valas.DomainModel.InternationalTrans;
    using System.ComponentModel.DataAnnotations;

    public class Trx_StockDService : PagingService, ITrx_StockDService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ITrx_StockD_Repository m_Trx_StockDRepository;

        public Trx_StockDService([Dependency("ValasContextUoW")] 
            IUnitOfWorkFactory unitOfWorkFactory, ITrx_StockD_Repository _stockDRepo)
        {
            this.m_unitOfWorkFactory = unitOfWorkFactory;
            this.m_Trx_StockDRepository = _stockDRepo;
        }
        public Trx_StockD GetTrxStockByTrxNo(string trxNo)
        {
            return m_Trx_StockDRepository.GetStockByTrxNo(trxNo);
        }

        public Trx_StockD GetTrxStockById(long Id)
        {
            return m_Trx_StockDRepository.FindById(Id);
        }

        public IList<Trx_StockD> GetListTrxStockByTrxNo(List<string> trxNo)
        {
            return m_Trx_StockDRepository.GetListStockByTrxNo(trxNo);
        }

        public void Update(Trx_StockD data)
        {
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();

            m_Trx_StockDRepository.Update(data);

            unitOfWork.Commit();
        }

        public void Insert(Trx_StockD data)
        {
            // The number is requested before the unit of work is created, and it replaces any
            // number already on the record.
            data.Stock_Trans_No = m_Trx_StockDRepository.GetNewReqStockNo(DateTime.Now);
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
            m_Trx_StockDRepository.Create(data);

            unitOfWork.Commit();
        }

        /// <summary>
        /// Returns the same object it was given; the Id check below decides whether the save counts
        /// as done.
        /// </summary>
        public Trx_StockD InsertWithData(Trx_StockD data)
        {
            IUnitOfWork unitOfWork = m_unitOfWorkFactory.Create();
                        

            try
            {
                m_Trx_StockDRepository.Create(data);

                unitOfWork.Commit();
            }
            catch (Exception ex)
            {
                // Only an exception whose message equals unique constraint violation, ignoring
                // case, starts the retry.
                if (ex.Message.ToLower() == "unique constraint violation")
                {
                    try
                    {
                        // The retry uses a fresh unit of work and a number built from ST, the
                        // current time down to hundredths of a second, and a random value from 0
                        // to 99. For example, ST plus sixteen timestamp digits plus 42. The random
                        // part has one or two digits, so the length of the number varies.
                        unitOfWork = m_unitOfWorkFactory.Create();

                        Random random = new Random();
                        int randomNumber = random.Next(100);

                        data.Stock_Trans_No = "ST" + DateTime.Now.ToString("yyyyMMddHHmmssff") + randomNumber.ToString();

                        m_Trx_StockDRepository.Create(data);

                        unitOfWork.Commit();
                    }
                    catch
                    {
                        // If the retry fails too, the error is passed to the caller.
                        throw;
                    }
                }
            }

            // An Id still 0 at this point is treated as no row saved and raises a business
            // validation error; otherwise the unit of work is committed again and the record is
            // returned.
            var validationresult = new List<ValidationResult>();
            validationresult.Add(new ValidationResult("Error Create detail Data."));
            if (data.Id == 0)
                throw ExceptionHandling.HandleBusinessValidation(validationresult);

            unitOfWork.Commit();

            return data;
        }

        public Trx_StockD GetTrxStockByParentId(long Id)
        {
            return m_Trx_StockDRepository.GetListStockByParentId(Id);
        }
    }
}

/*
 * Creates, reads, updates and deletes office buy and sell requests, giving each a request number
 * from the repository and a type of 1 for buy or 2 for sell. The creation paths share one pattern:
 * assign the number and type, set SentRecv_Status when SentRecv_Opt is 2, call Create, then Commit
 * a unit of work taken from the factory. CreateNewRequest adds a retry on duplicate numbers.
 * GetMyOFCTransBNRequest claims a request for a user by moving its status from 1 to 2, the state
 * the approval service requires. The approval list methods filter by the same type values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using Dalrilin.Exception;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;

using Inf = Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Unity;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class BNOfcTransService : PagingService, Inf.IBNOfcTransService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IBNOfcTransRepository m_BNOfcTransRepository;

        public BNOfcTransService([Dependency("ValasContextUoW")] IUnitOfWorkFactory unitOfWorkFactory,
                       IBNOfcTransRepository _BNOfcTransRepository)
        {
            this.m_unitOfWorkFactory = unitOfWorkFactory;
            this.m_BNOfcTransRepository = _BNOfcTransRepository;
        }

        public TrxBN_Office GetBNOfcTrans(long Id)
        {
            return m_BNOfcTransRepository.FindById(Id);
        }

        //Create Multi Detail
        public void CreateNewRequest(ref TrxBN_Office requestBuy, ref TrxBN_Office requestSell)
        {

            // One unit of work serves the buy side, the sell side and the final Commit. If a buy
            // retry replaces it, the sell side and the final Commit use the replacement. A side
            // with no detail rows is skipped entirely.
            var _unitOfWork = m_unitOfWorkFactory.Create();

            if (requestBuy.TrxBN_OFCD.Count > 0)
            {
                requestBuy.TrxBN_OFC_Code = m_BNOfcTransRepository.GetNewReqNumber_BuyBN();
                requestBuy.Office_Trans_Type = 1;

                // With SentRecv_Opt 2 a new request starts at SentRecv_Status 1, while
                // CreateNewRequestAndClose uses 3 instead.
                if (requestBuy.TrxBN_OFCStatus.SentRecv_Opt == 2)
                {
                    requestBuy.TrxBN_OFCStatus.SentRecv_Status = 1;
                }

                try
                {
                    m_BNOfcTransRepository.Create(requestBuy);
                    _unitOfWork.Commit();

                }
                catch (System.Exception exc)
                {

                    // Only an exception whose message equals this text in any letter case leads to
                    // a retry. Any other exception is not rethrown here, and the Id check below
                    // decides the outcome.
                    if (exc.Message.ToLower() == "unique constraint violation")
                    {

                        try
                        {
                            _unitOfWork = m_unitOfWorkFactory.Create();


                            // A fresh number gets a random suffix from 0 to 99 appended as text,
                            // so a number N with r = 42 becomes N followed by 42.
                            Random rnd = new Random();
                            int r = rnd.Next(100);
                            requestBuy.TrxBN_OFC_Code = m_BNOfcTransRepository.GetNewReqNumber_BuyBN() + r.ToString();

                            m_BNOfcTransRepository.Create(requestBuy);
                            _unitOfWork.Commit();
                        }
                        catch
                        {

                            // If the retry also fails, the whole method starts over with the same
                            // objects and fetches new numbers for both sides. It then returns, so
                            // this call does not process the sell side a second time.
                            CreateNewRequest(ref requestBuy, ref requestSell);
                            return;

                        }

                    }
                }

                List<ValidationResult> _validationResults = new List<ValidationResult>();
                _validationResults.Add(new ValidationResult("Error Create detail Data."));
                // An Id still 0 after the attempts counts as a failed insert and raises a business
                // validation error, which stops the method before the sell side.
                if (requestBuy.Id == 0)
                    throw ExceptionHandling.HandleBusinessValidation(_validationResults);
            }



            if (requestSell.TrxBN_OFCD.Count > 0)
            {
                requestSell.TrxBN_OFC_Code = m_BNOfcTransRepository.GetNewReqNumber_SellBN();
                requestSell.Office_Trans_Type = 2;

                if (requestSell.TrxBN_OFCStatus.SentRecv_Opt == 2)
                {
                    requestSell.TrxBN_OFCStatus.SentRecv_Status = 1;
                }

                try
                {
                    m_BNOfcTransRepository.Create(requestSell);
                    _unitOfWork.Commit();

                }
                catch (System.Exception exc)
                {

                    if (exc.Message.ToLower() == "unique constraint violation")
                    {

                        try
                        {
                            _unitOfWork = m_unitOfWorkFactory.Create();


                            Random rnd = new Random();
                            int r = rnd.Next(100);
                            requestSell.TrxBN_OFC_Code = m_BNOfcTransRepository.GetNewReqNumber_SellBN() + r.ToString();

                            m_BNOfcTransRepository.Create(requestSell);
                            _unitOfWork.Commit();
                        }
                        catch
                        {
                            // A failed sell retry passes its exception on to the caller, leaving
                            // the committed buy side as it is.
                            throw;

                        }

                    }
                }

                List<ValidationResult> _validationResults = new List<ValidationResult>();
                _validationResults.Add(new ValidationResult("Error Create detail Data."));
                if (requestSell.Id == 0)
                    throw ExceptionHandling.HandleBusinessValidation(_validationResults);
            }

            // Commits once more after both sides, through whichever unit of work is current at
            // that point.
            _unitOfWork.Commit();
        }

        //Create multi Detail & Close
        public void CreateNewRequestAndClose(ref TrxBN_Office requestBuy, ref TrxBN_Office requestSell)
        {
            // Unlike CreateNewRequest, both sides are created under one unit of work with a single
            // Commit at the end. There is no duplicate-number retry and no Id check. SentRecv_Opt
            // 2 sets SentRecv_Status to 3 rather than 1.
            var _unitOfWork = m_unitOfWorkFactory.Create();

            if (requestBuy.TrxBN_OFCD.Count > 0)
            {
                requestBuy.TrxBN_OFC_Code = m_BNOfcTransRepository.GetNewReqNumber_BuyBN();
                requestBuy.Office_Trans_Type = 1;

                if (requestBuy.TrxBN_OFCStatus.SentRecv_Opt == 2)
                {
                    requestBuy.TrxBN_OFCStatus.SentRecv_Status = 3;
                }
                m_BNOfcTransRepository.Create(requestBuy);
            }

            if (requestSell.TrxBN_OFCD.Count > 0)
            {
                requestSell.TrxBN_OFC_Code = m_BNOfcTransRepository.GetNewReqNumber_SellBN();
                requestSell.Office_Trans_Type = 2;

                if (requestSell.TrxBN_OFCStatus.SentRecv_Opt == 2)
                {
                    requestSell.TrxBN_OFCStatus.SentRecv_Status = 3;
                }
                m_BNOfcTransRepository.Create(requestSell);
            }

            _unitOfWork.Commit();
        }

        public TrxBN_Office CreateNewRequestSell(TrxBN_Office trxBnOffice_Trans)
        {
            // The number is fetched before the unit of work is created, and the passed instance
            // itself is returned after Commit.
            trxBnOffice_Trans.TrxBN_OFC_Code = m_BNOfcTransRepository.GetNewReqNumber_SellBN();
            trxBnOffice_Trans.Office_Trans_Type = 2;

            if (trxBnOffice_Trans.TrxBN_OFCStatus.SentRecv_Opt == 2)
            {
                trxBnOffice_Trans.TrxBN_OFCStatus.SentRecv_Status = 1;
            }

            var _unitOfWork = m_unitOfWorkFactory.Create();
            m_BNOfcTransRepository.Create(trxBnOffice_Trans);
            _unitOfWork.Commit();

            return trxBnOffice_Trans;
        }

        public TrxBN_Office CreateNewRequestBuy(TrxBN_Office trxBnOffice_Trans)
        {
            // Mirrors CreateNewRequestSell, using the buy number source and type 1.
            trxBnOffice_Trans.TrxBN_OFC_Code = m_BNOfcTransRepository.GetNewReqNumber_BuyBN();
            trxBnOffice_Trans.Office_Trans_Type = 1;

            if (trxBnOffice_Trans.TrxBN_OFCStatus.SentRecv_Opt == 2)
            {
                trxBnOffice_Trans.TrxBN_OFCStatus.SentRecv_Status = 1;
            }

            var _unitOfWork = m_unitOfWorkFactory.Create();
            m_BNOfcTransRepository.Create(trxBnOffice_Trans);
            _unitOfWork.Commit();

            return trxBnOffice_Trans;
        }

        public void DeleteRequest(TrxBN_Office trxBnOffice_Trans)
        {
            var _unitOfWork = m_unitOfWorkFactory.Create();
            m_BNOfcTransRepository.Delete(trxBnOffice_Trans);
            _unitOfWork.Commit();
        }

        public void UpdateRequest(TrxBN_Office trxBnOffice_Trans)
        {
            var _unitOfWork = m_unitOfWorkFactory.Create();
            m_BNOfcTransRepository.Update(trxBnOffice_Trans);
            _unitOfWork.Commit();
        }

        /// <summary>
        /// Claims or re-opens a request for a user. A request at Status 1 is taken over by setting
        /// Open_By and Status 2 and committing. At any other status the record is returned only
        /// when Open_By already equals userid, and otherwise null is returned. Example: a request
        /// at Status 2 opened by user 5, asked for by user 9, returns null.
        /// </summary>
        public TrxBN_Office GetMyOFCTransBNRequest(long Id, long userid, long officeid)
        {
            var data_bnlent = m_BNOfcTransRepository.FindById(Id);

            if (data_bnlent.TrxBN_OFCStatus.Status == 1)
            {
                var _unitOfWork = m_unitOfWorkFactory.Create();
                data_bnlent.TrxBN_OFCStatus.Open_By = userid;
                data_bnlent.TrxBN_OFCStatus.Status = 2;
                m_BNOfcTransRepository.Update(data_bnlent);
                _unitOfWork.Commit();
            }
            else
            {
                bool Error = false;
                if (!(data_bnlent.TrxBN_OFCStatus.Open_By == userid))
                {
                    Error = true;
                }
                else
                {
                    Error = false;
                }
                if (Error)
                {
                    data_bnlent = null;
                }

            }
            return data_bnlent;
        }

        /**
         * get Sell
         */
        public IList<TrxBN_Office> GetMyReqBNSellApproval_List(long userid, long officeid)
        {
            // The last argument matches Office_Trans_Type, so 2 here selects sell requests and 1
            // in the buy list selects buy requests.
            return m_BNOfcTransRepository.GetMyReqBNOfficeTransApproval_List(userid, officeid, 2);
        }

        public IList<TrxBN_Office> GetMyReqBNBuyApproval_List(long userid, long officeid)
        {
            return m_BNOfcTransRepository.GetMyReqBNOfficeTransApproval_List(userid, officeid, 1);
        }

        public IList<TrxBN_Office> GetTrxBNOfficeListByCode(List<string> BN_Code)
        {
            return m_BNOfcTransRepository.GetTrxBNOfficeListByCode(BN_Code);
        }
    }
}

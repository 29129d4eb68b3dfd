/*
 * Records international transactions for agents as a daily header with detail lines, and rebuilds
 * the running balance of those lines when a rate changes. Every write creates a unit of work from
 * the injected factory, makes its repository calls, then commits; reads go straight to the
 * repositories. Creating a header or a detail draws fresh numbers from the header repository. When
 * a save fails with a message that reads as a unique constraint violation, the method draws new
 * numbers and retries, and calls itself again if the retry also fails. Cancelling a line appends a
 * negated copy to the agent's header for today, creating that header if none exists. The two
 * rate-change methods walk all lines of a header in Id order and chain each line's balance onto
 * the one before it.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.CommBus.BLL.Interface;
using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.DomainModel.Organization;
using Dalrilin.DomainModel.User_Management;
using Dalrilin.Exception;
using Dalrilin.Valas.BLL.Interface.InternationalTrans;
using Dalrilin.Valas.DAL.Interface.InternationalTrans;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Dalrilin.Valas.BLL.InternationalTrans
{
    public class Trx_OverseasService : PagingService, ITrx_OverseasService
    {
        /// <summary>
        /// Factory resolved under the name ValasContextUoW; the write methods below create a unit
        /// of work from it before their repository calls and commit it afterwards, so the calls in
        /// between belong to that one commit.
        /// </summary>
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ITrx_Overseas_Repository m_TrxOverseasRepository;
        private readonly ITrx_Overseas_BC_Repository m_TrxOverseasBCRepository;
        private readonly ITrx_OverseasD_Repository m_TrxOverseasDetailRepository;
        private readonly ITrx_ChangeRate_Repository m_TrxOverseasChangeRateRepository;

        /// <summary>
        /// Unity resolves the factory by the named registration in the Dependency attribute and the
        /// repositories by their interface types.
        /// </summary>
        public Trx_OverseasService([Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory,
            ITrx_Overseas_Repository _TrxOverseasRepository,
            ITrx_OverseasD_Repository _TrxOverseasDetailRepository,
            ITrx_ChangeRate_Repository _TrxOverseasChangeRateRepository,
            ITrx_Overseas_BC_Repository trxOverseasBCRepository)
        {
            this.m_unitOfWorkFactory = unitOfWorkFactory;
            this.m_TrxOverseasRepository = _TrxOverseasRepository;
            this.m_TrxOverseasDetailRepository = _TrxOverseasDetailRepository;
            this.m_TrxOverseasChangeRateRepository = _TrxOverseasChangeRateRepository;
            this.m_TrxOverseasBCRepository = trxOverseasBCRepository;
        }
        /// <summary>
        /// Saves a new header with its detail lines only when the agent has no header for today;
        /// otherwise nothing is created and an empty string is returned. The result is the number
        /// given to the last detail whose number was blank. For example, with three details where
        /// the first and third arrive blank, it is the third one's new number; if none was blank it
        /// is an empty string.
        /// </summary>
        public string CreateNewTransOverseas(Trx_Overseas TrxOverseas)
        {
            IUnitOfWork uow = this.m_unitOfWorkFactory.Create();
            // The existing-header check runs before anything is numbered, so a second call for the
            // same agent on the same day goes straight to the final commit.
            Trx_Overseas TodayTrx = m_TrxOverseasRepository.GetTodayOverseas_ByAgent(TrxOverseas.Agent_Id);
            string transcode = "";
            // Records the details whose numbers this call fills in, so a retry can renumber
            // exactly those and the last fallback can blank them again before starting over.
            List<Trx_Overseas_D> generated = new List<Trx_Overseas_D>();

            if (TodayTrx == null)
            {

                // Header number, request time and the ddMMyyyy agent date are stamped here, and
                // the status starts at 1.
                TrxOverseas.Req_Date = DateTime.Now;
                TrxOverseas.TrxOverseas_No = m_TrxOverseasRepository.GetNewReqNumber_Overseas();
                TrxOverseas.Agent_Date_DDMMYYYY = string.Format("{0:ddMMyyyy}", DateTime.Now);

                TrxOverseas.TrxOverseas_Status = new Trx_Overseas_Status();
                TrxOverseas.TrxOverseas_Status.Status = 1;
                
                if (TrxOverseas.TrxOverseasDetails != null)
                {
                    if (TrxOverseas.TrxOverseasDetails.Count > 0)
                    {
                        foreach (Trx_Overseas_D det in TrxOverseas.TrxOverseasDetails)
                        {
                            // Null and empty both count as blank; the branches below give each
                            // blank detail a newly drawn number, while details that arrive with a
                            // number keep it.
                            if (string.IsNullOrEmpty(det.Overseas_TransCode_No)) generated.Add(det);
                            if (det.Overseas_TransCode_No == null)
                            {
                                det.Overseas_TransCode_No = m_TrxOverseasRepository.GetNewReqNumber_OverseasDetail();
                                transcode = det.Overseas_TransCode_No;
                            }
                            else
                            {
                                if (det.Overseas_TransCode_No == "")
                                {
                                    det.Overseas_TransCode_No = m_TrxOverseasRepository.GetNewReqNumber_OverseasDetail();
                                    transcode = det.Overseas_TransCode_No;
                                }
                            }
                        }
                    }
                }

                try
                {
                    m_TrxOverseasRepository.Create(TrxOverseas);
                    uow.Commit();
                }
                catch(System.Exception ex)
                {
                    // Only a failure whose lowercased message equals this text is retried; any
                    // other failure is swallowed here, leaving the header unsaved for the Id check
                    // below to report.
                    if (ex.Message.ToLower() == "unique constraint violation")
                    {
                        try
                        {
                            // The retry uses a fresh unit of work, and the numbers drawn in the
                            // first attempt are replaced rather than reused; numbers supplied by
                            // the caller are kept.
                            uow = this.m_unitOfWorkFactory.Create();
                            if (TrxOverseas.TrxOverseasDetails != null)
                            {
                                if (TrxOverseas.TrxOverseasDetails.Count > 0)
                                {
                                    foreach (Trx_Overseas_D det in TrxOverseas.TrxOverseasDetails)
                                    {
                                        // After the first pass no blank detail is null any more,
                                        // so those details are picked out here through the
                                        // generated list.
                                        if (det.Overseas_TransCode_No == null || generated.Contains(det))
                                        {
                                            det.Overseas_TransCode_No = m_TrxOverseasRepository.GetNewReqNumber_OverseasDetail();
                                            transcode = det.Overseas_TransCode_No;
                                        }
                                        else
                                        {
                                            if (det.Overseas_TransCode_No == "")
                                            {
                                                det.Overseas_TransCode_No = m_TrxOverseasRepository.GetNewReqNumber_OverseasDetail();
                                                transcode = det.Overseas_TransCode_No;
                                            }
                                        }
                                    }
                                }
                            }

                            m_TrxOverseasRepository.Create(TrxOverseas);
                            uow.Commit();
                        }
                        catch
                        {
                            // If the retry fails for any reason, the drawn numbers are set back to
                            // null and the whole method runs again from the start, including the
                            // today-header check; its result is returned directly and attempts are
                            // not counted.
                            foreach (Trx_Overseas_D det in generated)
                                det.Overseas_TransCode_No = null;
                            return CreateNewTransOverseas(TrxOverseas);
                        }
                    }
                }

                // An Id still at 0 after the save attempts is treated as a failed save and raised
                // as a business validation error; otherwise execution continues to the commit.
                List<ValidationResult> r = new List<ValidationResult>();
                r.Add(new ValidationResult("Error Create OV detail Data."));
                if (TrxOverseas.Id == 0)
                    throw ExceptionHandling.HandleBusinessValidation(r);

            }

            // Commits again on the success path; when a header already existed today this is the
            // only commit, and this method has written nothing.
            uow.Commit();

            return transcode;
        }

        /// <summary>
        /// Draws the next BC number, saves the record already carrying it and returns that number.
        /// Unlike the header and detail methods, this one does not retry on a failed save.
        /// </summary>
        public string CreateNewTransOverseasBC(Trx_Overseas_BC TrxOverseas)
        {
            IUnitOfWork uow = this.m_unitOfWorkFactory.Create();
            string transcode = "";
            TrxOverseas.TRX_NO = m_TrxOverseasBCRepository.GetNewReqNumber_Overseas_bc();
            m_TrxOverseasBCRepository.Create(TrxOverseas);
            transcode = TrxOverseas.TRX_NO;
            uow.Commit();
            return transcode;
        }

        

        public void UpdateTransOverseasBC(Trx_Overseas_BC TrxOverseas)
        {
            IUnitOfWork uow = this.m_unitOfWorkFactory.Create();

            this.m_TrxOverseasBCRepository.Update(TrxOverseas);

            uow.Commit();

        }

        public Trx_Overseas GetOverseas(long Id)
        {
            return this.m_TrxOverseasRepository.FindById(Id);
        }

        public Trx_Overseas GetTodayOverseasByAgent(long AgentId)
        {
            return this.m_TrxOverseasRepository.GetTodayOverseas_ByAgent(AgentId);
        }


        public List<Trx_Overseas> GetOverseasByAgentDateFrom(long AgentId, DateTime df, DateTime dt)
        {
            return this.m_TrxOverseasRepository.GetOverseas_ByAgentDateFromTo(AgentId, df, dt);
        }

        public List<Trx_Overseas_D> GetOverseasDetailToday(long CourierId, DateTime df, DateTime dt)
        {
            return this.m_TrxOverseasRepository.GetOverseasDetailToday(CourierId, df, dt);
        }

        /// <summary>
        /// Adds one detail line under the agent's header for today and returns its number. The
        /// number is drawn before the unit of work is created.
        /// </summary>
        public string AddNewTransOverseasDetail(Trx_Overseas_D trxoverseasdetail, long AgentId)
        {
            Trx_Overseas Header = this.m_TrxOverseasRepository.GetTodayOverseas_ByAgent(AgentId);
             
            trxoverseasdetail.Overseas_TransCode_No = m_TrxOverseasRepository.GetNewReqNumber_OverseasDetail();
            // The header is attached exactly as found, so when the agent has no header today the
            // detail is created with a null header.
            trxoverseasdetail.TrxOverseas = Header;

            IUnitOfWork uow = this.m_unitOfWorkFactory.Create();

            try
            {
                m_TrxOverseasDetailRepository.Create(trxoverseasdetail);
                uow.Commit();
            }
            catch(System.Exception ex)
            {
                if (ex.Message.ToLower() == "unique constraint violation")
                {
                    try
                    {
                        uow = this.m_unitOfWorkFactory.Create();
                        // On a clash the retry appends Random.Next(100), a value from 0 to 99, to
                        // a freshly drawn number, so the stored number is one or two digits longer
                        // than a plain one; a draw of 7, for example, adds the single digit 7.
                        Random rnd = new Random();
                        int val = rnd.Next(100);
                        trxoverseasdetail.Overseas_TransCode_No = m_TrxOverseasRepository.GetNewReqNumber_OverseasDetail() + val.ToString();
                        trxoverseasdetail.TrxOverseas = Header;
                        m_TrxOverseasDetailRepository.Create(trxoverseasdetail);
                        uow.Commit();
                    }
                    catch
                    {
                        // If the suffixed retry also fails, the method calls itself with the same
                        // detail object and ignores the returned string; the recursive call sets
                        // the number, and any Id, on that same object, which the check and return
                        // below then read.
                        AddNewTransOverseasDetail(trxoverseasdetail, AgentId);
                    }
                }
            }

            

            // An Id of 0 here means the detail was not saved, including after a non-clash failure
            // that was swallowed above, and a business validation error is thrown.
            List<ValidationResult> r = new List<ValidationResult>();
            r.Add(new ValidationResult("Error Create detail Data."));
            if (trxoverseasdetail.Id == 0)
                throw ExceptionHandling.HandleBusinessValidation(r);

            uow.Commit();

            return trxoverseasdetail.Overseas_TransCode_No;
        }

        /// <summary>
        /// Records a new IDR rate entry and copies its rate and timestamp onto the detail, so
        /// LastUpdateIDRRate on the detail equals Req_Date on the rate record. Both fields are set
        /// before the unit of work opens, and the create and the update are committed together.
        /// </summary>
        public void AddNewOverseasChangeRate(Trx_Overseas_ChangeRate oChangeRate, Trx_Overseas_D trxdetail)
        {

            oChangeRate.Req_Date = DateTime.Now;
            trxdetail.LastIDRRate = oChangeRate.IDRRates;
            trxdetail.LastUpdateIDRRate = oChangeRate.Req_Date ; 

            IUnitOfWork uow = this.m_unitOfWorkFactory.Create();
            m_TrxOverseasChangeRateRepository.Create(oChangeRate);
            m_TrxOverseasDetailRepository.Update(trxdetail);
            uow.Commit();
        }

        public Trx_Overseas_D GetOverseasDetail(long Id)
        {
            return this.m_TrxOverseasDetailRepository.FindById(Id);
        }

        /// <summary>
        /// The three string lookups here differ only in which repository query they call; this one
        /// is also the lookup that the delete and cancel methods use.
        /// </summary>
        public Trx_Overseas_D GetOverseasDetailByNo(string OverseasNo)
        {
            return m_TrxOverseasDetailRepository.GetOverseasD_ByNumber(OverseasNo);
        }

        public void updateOverseasD(Trx_Overseas_D Data)
        {
            IUnitOfWork uow = this.m_unitOfWorkFactory.Create();
            m_TrxOverseasDetailRepository.Update(Data);
            uow.Commit();
        }

        public Trx_Overseas_D GetOverseasD_ByTrxNo(string OverseasNo)
        {
            return m_TrxOverseasDetailRepository.GetOverseasD_ByTrxNo(OverseasNo);
        }

        public Trx_Overseas_D GetOverseasD_ByTransCodeNo(string OverseasNo)
        {
            return m_TrxOverseasDetailRepository.GetOverseasD_ByTransCodeNo(OverseasNo);
        }

        /// <summary>
        /// The lookup and the delete share one unit of work and one commit.
        /// </summary>
        public void DeleteOverseasDetail_ByTrxOverseas_No(string OverseasNo)
        {
            IUnitOfWork uow = this.m_unitOfWorkFactory.Create();
            Trx_Overseas_D det = this.m_TrxOverseasDetailRepository.GetOverseasD_ByNumber(OverseasNo);
            m_TrxOverseasDetailRepository.Delete(det);
            uow.Commit();
        }

        /// <summary>
        /// Voids a detail line by adding a reversing line instead of changing the original, which
        /// is left as stored. Quantity, fees and total are negated and the note is prefixed with
        /// [VOID]. The new balance continues from the latest nonzero balance on today's header or,
        /// failing that, from InitBalance.
        /// </summary>
        public void CancelOverseasDetail(string OverseasDtlNo, decimal InitBalance, CustAgent ThisAgent, RefUser req_user, RefRole req_role, RefOffice req_office)
        {
            IUnitOfWork uow = this.m_unitOfWorkFactory.Create();
            Trx_Overseas_D Det = this.m_TrxOverseasDetailRepository.GetOverseasD_ByNumber(OverseasDtlNo);
            // Today's header is found from the agent passed in rather than from the voided line's
            // own header, so the reversal can land on a header other than the original's.
            Trx_Overseas Header = this.m_TrxOverseasRepository.GetTodayOverseas_ByAgent(ThisAgent.CustAgentId);
            decimal PrevBalance = 0m;
            bool isdetail = true;

            if(Header != null)
            {
                if(Header.TrxOverseasDetails.Count > 0)
                {
                    // The most recent line by Id with a nonzero balance supplies the starting
                    // balance; lines with Id 7 at balance 500 and Id 9 at balance 0 give 500,
                    // because Id 9 is filtered out.
                    Trx_Overseas_D prevtrx = Header.TrxOverseasDetails.Where(x => x.Balance != 0m).OrderByDescending(x => x.Id).FirstOrDefault();
                    PrevBalance = prevtrx != null ? prevtrx.Balance : 0m;
                }
            }

            // With no header today, a new one is built from the requesting user, role, office and
            // agent, and its country is copied from the header of the line being voided.
            if(Header == null)
            {
                Header = new Trx_Overseas();
                Header.Req_UserId = req_user.RefUserId;
                Header.Req_RoleId = req_role.RefRoleId;
                Header.Req_RoleName = req_role.RoleName;
                Header.Req_OfficeCode = req_office.OfficeCode;
                Header.Req_OfficeId = req_office.RefOfficeId;
                Header.Req_UserName = req_user.UserName;
                Header.Agent_Id = ThisAgent.CustAgentId;
                Header.Agent_Name = ThisAgent.CustName;
                Header.Country_Id = Det.TrxOverseas.Country_Id;
                Header.Country_Name = Det.TrxOverseas.Country_Name;
                Header.Country_Code = Det.TrxOverseas.Country_Code;
                isdetail = false;
            }

            // A new header has no earlier balance, so InitBalance is used; the next check also
            // falls back to InitBalance when an existing header has no nonzero balance.
            if(!isdetail)
            {
                PrevBalance = InitBalance;
            }

            if(PrevBalance == 0m)
            {
                PrevBalance = InitBalance;
            }

            Trx_Overseas_D newDetail = new Trx_Overseas_D();
            if (Det != null)
            {
                newDetail.AssignAgentId = Det.AssignAgentId;
                newDetail.AssignCarrierId = Det.AssignCarrierId;
                newDetail.Currency_Code = Det.Currency_Code;
                newDetail.Currency_Id = Det.Currency_Id;
                newDetail.Rates = Det.Rates;
                newDetail.Ref_Id = Det.Ref_Id;
                newDetail.System_Rates = Det.System_Rates;
                newDetail.Overseas_TransCode_No = Det.Overseas_TransCode_No;
                newDetail.Overseas_TransCode_Name = Det.Overseas_TransCode_Name;
                newDetail.Overseas_TransCode = Det.Overseas_TransCode;
                newDetail.Fees = Det.Fees * -1m;
                newDetail.QTY = Det.QTY * -1m;
                newDetail.Total = Det.Total * -1m;
                // Continuing the example, a start of 500 and an original Total of 200 give a
                // reversal Total of -200 and a Balance of 300.
                newDetail.Balance = PrevBalance + ( Det.Total * -1m); 
                newDetail.IsChangeRate = Det.IsChangeRate;
                newDetail.LastIDRRate = Det.LastIDRRate;
                newDetail.LastUpdateIDRRate = Det.LastUpdateIDRRate;
                newDetail.Note = "[VOID] " + Det.Note;

                // The copied number is replaced with a new GUID string, so the reversal never
                // carries the voided line's transcode number.
                newDetail.Overseas_TransCode_No = Guid.NewGuid().ToString();
            }

            // The reversal is added to the header's in-memory list in both cases, so the Header
            // object reflects it whichever branch saves it.
            if(Header.TrxOverseasDetails == null)
            {
                List<Trx_Overseas_D> newlist = new List<Trx_Overseas_D>();
                newlist.Add(newDetail);
                Header.TrxOverseasDetails = newlist;
            }
            else
            {
                Header.TrxOverseasDetails.Add(newDetail);
            }
            

            // For an existing header only the new line is created. For a new header, the header is
            // numbered, dated and given status 1 as in CreateNewTransOverseas, and the reversal
            // reaches the repository only inside its detail list.
            if(isdetail)
            {
                newDetail.TrxOverseas = Header;
                m_TrxOverseasDetailRepository.Create(newDetail);
            }
            else
            {
                Header.Req_Date = DateTime.Now;
                Header.TrxOverseas_No = m_TrxOverseasRepository.GetNewReqNumber_Overseas();
                Header.Agent_Date_DDMMYYYY = string.Format("{0:ddMMyyyy}", DateTime.Now);

                Header.TrxOverseas_Status = new Trx_Overseas_Status();
                Header.TrxOverseas_Status.Status = 1;
                m_TrxOverseasRepository.Create(Header);
            }


            
            uow.Commit();

        }

        /// <summary>
        /// Sets a new rate on one line and rebuilds Total and Balance for every line of that line's
        /// header, updating each line and committing once. The header is returned with its detail
        /// list replaced by the sorted list.
        /// </summary>
        public Trx_Overseas ChangeOverseasRate(long DetailId, long UserReq, decimal NewRates)
        {
            Trx_Overseas_D newDet = this.m_TrxOverseasDetailRepository.FindById(DetailId);
            Trx_Overseas NewHeader = null;
            List<ValidationResult> v = new List<ValidationResult>();
            if(newDet != null)
            {
                IUnitOfWork uow = this.m_unitOfWorkFactory.Create();
                NewHeader = newDet.TrxOverseas;
                decimal NextBalance = 0m;
                bool loops = false;
                // Ascending Id is the order the balance chain runs in; each line that seeds the
                // chain receives its starting balance through NextBalance.
                List<Trx_Overseas_D> dlist = NewHeader.TrxOverseasDetails.OrderBy(x => x.Id).ToList();
                foreach(Trx_Overseas_D dt in dlist)
                {
                    // Lines for which seedsBalance ends false leave NextBalance untouched and do
                    // not start the chain.
                    bool seedsBalance = true;
                    if (DetailId == dt.Id)
                        dt.Rates = NewRates;
                   
                    International_Trans_Code ov_code = (International_Trans_Code)dt.Overseas_TransCode;

                    if(ov_code == International_Trans_Code.Buy_Foreign_Bankotes_On_Account ||
                        ov_code == International_Trans_Code.Buy_Invisible_Currency ||
                        ov_code == International_Trans_Code.Sell_Foreign_Bankotes_On_Account || ov_code == International_Trans_Code.Sell_Invisible_Currency )
                    {
                        // The first seeding line recovers the balance before it as its stored
                        // Balance minus its old Total, which must be read before Total is
                        // recomputed below; later lines take NextBalance as carried. For example,
                        // Balance 120, old Total 20, QTY 10 and new Rate 3 give a start of 100, a
                        // new Total of 30 and Balance 130. A following sell line with QTY 5 and
                        // Rate 4 then gets Total -20 and Balance 110.
                        NextBalance = loops ? NextBalance : dt.Balance - dt.Total;
                        if(ov_code == International_Trans_Code.Sell_Foreign_Bankotes_On_Account|| ov_code == International_Trans_Code.Sell_Invisible_Currency)
                        {
                            dt.Total = (dt.QTY * dt.Rates) * -1;
                            NextBalance += dt.Total;
                            dt.Balance = NextBalance;
                        }
                        else
                        {
                            dt.Total = (dt.QTY * dt.Rates);
                            NextBalance += dt.Total;
                            dt.Balance = NextBalance;
                        }
                    }
                    else
                    {
                        // These receipt lines neither change their own balance nor move
                        // NextBalance.
                        if(ov_code == International_Trans_Code.Pay_Off_From_Customer_Receipt || ov_code == International_Trans_Code.Pay_To_Travellers_Receipt)
                        {
                            seedsBalance = false;
                        }
                        else if(ov_code == International_Trans_Code.Buy_Foreign_Bankotes | ov_code == International_Trans_Code.Sell_Foreign_Bankotes )
                        {
                            NextBalance = loops ? NextBalance : dt.Balance - dt.QTY;
                            NextBalance += dt.QTY;
                            dt.Balance = NextBalance;
                        }
                        else if(ov_code == International_Trans_Code.Buy_Outstanding_USD_Payment || ov_code == International_Trans_Code.Pay_Off_Customer_Outstanding_USD_Payment)
                        {
                            // For a pay-off line with a nonzero balance, NextBalance is lowered by
                            // QTY while the line's stored Balance is left as it was. If this line
                            // starts the chain, the start is Balance minus QTY, so NextBalance
                            // ends at Balance minus twice QTY.
                            if(dt.Balance != 0m && ov_code == International_Trans_Code.Pay_Off_Customer_Outstanding_USD_Payment)
                            {
                                NextBalance = loops ? NextBalance : dt.Balance - dt.QTY;
                                NextBalance = NextBalance - dt.QTY;
                            }
                            else if(dt.Balance != 0m && ov_code == International_Trans_Code.Buy_Outstanding_USD_Payment)
                            {
                                // As in the other QTY-based branches, the prior balance is
                                // recovered by subtracting QTY.
                                NextBalance = loops ? NextBalance : dt.Balance - dt.QTY;
                                NextBalance += dt.QTY;
                                dt.Balance = NextBalance;
                            }
                            else
                            {
                                // Outstanding lines with a zero balance stay at zero and do not
                                // seed the chain.
                                dt.Balance = 0m;
                                seedsBalance = false;
                            }
                        }
                        else
                        {
                            // Every other code adds QTY to the chain, as the banknote lines do.
                            NextBalance = loops ? NextBalance : dt.Balance - dt.QTY;
                            NextBalance += dt.QTY;
                            dt.Balance = NextBalance;
                        }
                    }

                    
                    // Each line is written back whether or not its values changed, receipt lines
                    // included.
                    m_TrxOverseasDetailRepository.Update(dt);
                    // Set once a line has seeded NextBalance, which switches every later line
                    // from recovering its own prior balance to chaining onto NextBalance.
                    loops = loops || seedsBalance;
                }

                

                uow.Commit();

                // Replacing the header's list with the sorted list lets the caller see the lines
                // in the order their balances were chained.
                if (dlist != null)
                    NewHeader.TrxOverseasDetails = dlist;
            } 
            else
            {
                // No line has this Id, so nothing is written and a business validation error tied
                // to the Req N Status Agent member is thrown.
                v.Add(new ValidationResult("Transaksi Overseas Agent tidak ditemukan.", new string[] { "Req N Status Agent" }));
                throw ExceptionHandling.HandleBusinessValidation(v);
            }
            
            return NewHeader;
        }

        /// <summary>
        /// Runs the same balance rebuild as ChangeOverseasRate, except that a zero NewRates or
        /// RateIDR keeps the line's current value, so a caller can change just one of them.
        /// LastIDRRate is written back with the line but takes no part in the Total or Balance
        /// sums.
        /// </summary>
        public Trx_Overseas ChangeOverseasRateandRateIDR(long DetailId, long UserReq, decimal NewRates, decimal RateIDR)
        {
            Trx_Overseas_D newDet = this.m_TrxOverseasDetailRepository.FindById(DetailId);
            Trx_Overseas NewHeader = null;
            List<ValidationResult> v = new List<ValidationResult>();
            if (newDet != null)
            {
                IUnitOfWork uow = this.m_unitOfWorkFactory.Create();
                NewHeader = newDet.TrxOverseas;
                decimal NextBalance = 0m;
                bool loops = false;
                List<Trx_Overseas_D> dlist = NewHeader.TrxOverseasDetails.OrderBy(x => x.Id).ToList();
                foreach (Trx_Overseas_D dt in dlist)
                {
                    bool seedsBalance = true;
                    if (DetailId == dt.Id)
                    {
                        // For example, NewRates 0 and RateIDR 12 leave Rates as stored and set
                        // LastIDRRate to 12 on the chosen line only.
                        dt.Rates = NewRates == 0 ? dt.Rates : NewRates;
                        dt.LastIDRRate = RateIDR == 0 ? dt.LastIDRRate : RateIDR;
                    }
                      

                    International_Trans_Code ov_code = (International_Trans_Code)dt.Overseas_TransCode;

                    if (ov_code == International_Trans_Code.Buy_Foreign_Bankotes_On_Account ||
                        ov_code == International_Trans_Code.Buy_Invisible_Currency ||
                        ov_code == International_Trans_Code.Sell_Foreign_Bankotes_On_Account || ov_code == International_Trans_Code.Sell_Invisible_Currency)
                    {
                        // As in ChangeOverseasRate, the old Total is read here before it is
                        // replaced, to recover the balance that precedes the first seeding line.
                        NextBalance = loops ? NextBalance : dt.Balance - dt.Total;
                        if (ov_code == International_Trans_Code.Sell_Foreign_Bankotes_On_Account || ov_code == International_Trans_Code.Sell_Invisible_Currency)
                        {
                            dt.Total = (dt.QTY * dt.Rates) * -1;
                            NextBalance += dt.Total;
                            dt.Balance = NextBalance;
                        }
                        else
                        {
                            dt.Total = (dt.QTY * dt.Rates);
                            NextBalance += dt.Total;
                            dt.Balance = NextBalance;
                        }
                    }
                    else
                    {
                        if (ov_code == International_Trans_Code.Pay_Off_From_Customer_Receipt || ov_code == International_Trans_Code.Pay_To_Travellers_Receipt)
                        {
                            seedsBalance = false;
                        }
                        else if (ov_code == International_Trans_Code.Buy_Foreign_Bankotes | ov_code == International_Trans_Code.Sell_Foreign_Bankotes)
                        {
                            NextBalance = loops ? NextBalance : dt.Balance - dt.QTY;
                            NextBalance += dt.QTY;
                            dt.Balance = NextBalance;
                        }
                        else if (ov_code == International_Trans_Code.Buy_Outstanding_USD_Payment || ov_code == International_Trans_Code.Pay_Off_Customer_Outstanding_USD_Payment)
                        {
                            // A nonzero pay-off moves NextBalance down by QTY but keeps the line's
                            // stored Balance unchanged.
                            if (dt.Balance != 0m && ov_code == International_Trans_Code.Pay_Off_Customer_Outstanding_USD_Payment)
                            {
                                NextBalance = loops ? NextBalance : dt.Balance - dt.QTY;
                                NextBalance = NextBalance - dt.QTY;
                            }
                            else if (dt.Balance != 0m && ov_code == International_Trans_Code.Buy_Outstanding_USD_Payment)
                            {
                                NextBalance = loops ? NextBalance : dt.Balance - dt.QTY;
                                NextBalance += dt.QTY;
                                dt.Balance = NextBalance;
                            }
                            else
                            {
                                dt.Balance = 0m;
                                seedsBalance = false;
                            }
                        }
                        else
                        {
                            NextBalance = loops ? NextBalance : dt.Balance - dt.QTY;
                            NextBalance += dt.QTY;
                            dt.Balance = NextBalance;
                        }
                    }


                    m_TrxOverseasDetailRepository.Update(dt);
                    loops = loops || seedsBalance;
                }



                uow.Commit();

                if (dlist != null)
                    NewHeader.TrxOverseasDetails = dlist;
            }
            else
            {
                v.Add(new ValidationResult("Transaksi Overseas Agent tidak ditemukan.", new string[] { "Req N Status Agent" }));
                throw ExceptionHandling.HandleBusinessValidation(v);
            }

            return NewHeader;
        }

        /// <summary>
        /// The list of codes is passed through unchanged; the repository query decides what the
        /// codes are matched against.
        /// </summary>
        public IList<Trx_Overseas_D> GetOverseasD_ListByCode(List<string> Code)
        {
            return this.m_TrxOverseasDetailRepository.GetOverseasD_ListByCode(Code);
        }
    }
}

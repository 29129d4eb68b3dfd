/*
 * Creates, reads, updates and deletes sent/receive records (type 1 for sent, type 2 for receive)
 * together with their status row and detail lines, and passes most list and search queries
 * straight to the repository. Writes follow one pattern: get a unit of work from the injected
 * factory, call Create, Update or Delete on a repository, then Commit. The three create methods
 * generate a code, copy it onto every detail line and, if the first commit fails with a unique
 * constraint violation message, retry once with a code from GetNewSentRecvNumberForException. The
 * status value moves from 1 at creation to 2 when opened, 3 when closed and 4 when cancelled. The
 * claim and close methods return null instead of throwing when the record is held by a different
 * user.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

using Unity;

using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Exception;

using Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    /// <summary>
    /// Paging support comes from PagingService. The methods here do not keep any state between
    /// calls beyond the injected factory and repositories.
    /// </summary>
    public class BNSentReceiveService : PagingService, IBNSentReceiveService
    {
        /// <summary>
        /// Injected under the Unity registration name "ValasContextUoW". Each write method calls
        /// Create on it once before committing, and the create methods call it a second time when
        /// they retry.
        /// </summary>
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;

        /// <summary>
        /// Repository for the header records. Most methods read, write or query through this one.
        /// </summary>
        private readonly IBNSentReceiveRepository m_BNSentRecvRepository;
        /// <summary>
        /// The status and detail repositories are used only by DeleteBNSentRecv, which removes
        /// child rows before the header. Creates and updates reach those rows through the header's
        /// SentRecv_Status and TrxBN_SentRecvD.
        /// </summary>
        private readonly IBNSentReceiveStatusRepository m_BNSentRecvStatusRepository;
        private readonly IBNSentReceiveDRepository m_BNSentReceiveDRepository;

        public BNSentReceiveService(
            [Dependency("ValasContextUoW")] IUnitOfWorkFactory unitOfWorkFactory,
            IBNSentReceiveRepository _BNSentRecvRepository,
            IBNSentReceiveStatusRepository _BNSentRecvStatusRepos,
            IBNSentReceiveDRepository _BNSentReceiveDRepository
            )
        {
            m_unitOfWorkFactory = unitOfWorkFactory;

            m_BNSentRecvRepository = _BNSentRecvRepository;
            m_BNSentRecvStatusRepository = _BNSentRecvStatusRepos;
            m_BNSentReceiveDRepository = _BNSentReceiveDRepository;
        }

        /// <summary>
        /// Plain pass-through to FindById. The method adds no null check and no ownership check.
        /// </summary>
        public TrxBN_SentReceive GetSentReceiveBankNote(long Id)
        {
            return m_BNSentRecvRepository.FindById(Id);
        }

        /// <summary>
        /// Builds a sent record (type 1) whose status starts at 1, saves it and returns it. If Id
        /// is still 0 after the save and optional retry, a business validation error is thrown.
        /// </summary>
        public TrxBN_SentReceive CreateNewSentBankNotes(TrxBN_SentReceive Data_Sent, int ref_type, int shift_type, DateTime dtreq)
        {
            // The status row and the header point at each other, so a single Create on the header
            // carries the status row with it.
            TrxBN_SentReceiveStatus sent_status = new TrxBN_SentReceiveStatus();
            sent_status.Status = 1;
            sent_status.ShiftType = shift_type;
            sent_status.Ref_TrxBNSentRecv = Data_Sent;

            // SentRecv_Type 1 marks a sent record. The same value is passed to
            // GetNewSentRecvNumberForException in the retry below, so the replacement code comes
            // from the sent sequence.
            Data_Sent.SentRecv_Type = 1;
            Data_Sent.Ref_Type = ref_type;
            Data_Sent.SentRecv_Status = sent_status;

            // The code depends on dtreq. Each detail line gets a copy, so the header and all its
            // details share one SentRecv_Code.
            Data_Sent.SentRecv_Code = m_BNSentRecvRepository.GetNewSentNumber(dtreq);
            foreach (TrxBN_SentReceiveD item in Data_Sent.TrxBN_SentRecvD)
            {
                item.SentRecv_Code = Data_Sent.SentRecv_Code;
            }

            IUnitOfWork unit = m_unitOfWorkFactory.Create();
            try
            {
                m_BNSentRecvRepository.Create(Data_Sent);
                unit.Commit();
            }
            catch (System.Exception ex)
            {
                // Only an exception whose message equals "unique constraint violation", ignoring
                // case, leads to a retry. Any other exception is not rethrown here and is left for
                // the Id check below.
                if (ex.Message.ToLower() == "unique constraint violation")
                {
                    try
                    {
                        unit = m_unitOfWorkFactory.Create();
                        // The retry takes DateTime.Now rather than dtreq. The new code is copied
                        // to every detail line again so the details keep matching the header.
                        Data_Sent.SentRecv_Code = m_BNSentRecvRepository.GetNewSentRecvNumberForException(1, DateTime.Now);
                        foreach (TrxBN_SentReceiveD item in Data_Sent.TrxBN_SentRecvD)
                        {
                            item.SentRecv_Code = Data_Sent.SentRecv_Code;
                        }

                        m_BNSentRecvRepository.Create(Data_Sent);
                        unit.Commit();
                    }
                    catch
                    {
                        // If the retry fails too, the error is passed to the caller.
                        throw;
                    }
                }
            }

            // This check catches both a failed create that was not rethrown and any save that did
            // not assign an Id. In either case Id stays 0 and the business validation exception is
            // thrown.
            List<ValidationResult> validationErrors1 = new List<ValidationResult>();
            validationErrors1.Add(new ValidationResult("Error Create SentReceive Data."));
            if (Data_Sent.Id == 0)
                throw ExceptionHandling.HandleBusinessValidation(validationErrors1);

            return Data_Sent;
        }

        /// <summary>
        /// Same flow as CreateNewSentBankNotes with type 2 (receive), codes from GetNewRecvNumber,
        /// and the retry asking for type 2.
        /// </summary>
        public TrxBN_SentReceive CreateNewReceiveBankNotes(TrxBN_SentReceive Data_Receive, int ref_type, int shift_type, DateTime dtreq)
        {
            TrxBN_SentReceiveStatus sent_status = new TrxBN_SentReceiveStatus();
            sent_status.Status = 1;
            sent_status.Ref_TrxBNSentRecv = Data_Receive;
            sent_status.ShiftType = shift_type;
            Data_Receive.SentRecv_Type = 2;
            Data_Receive.Ref_Type = ref_type;
            Data_Receive.SentRecv_Status = sent_status;

            Data_Receive.SentRecv_Code = m_BNSentRecvRepository.GetNewRecvNumber(dtreq);
            foreach (TrxBN_SentReceiveD item in Data_Receive.TrxBN_SentRecvD)
            {
                item.SentRecv_Code = Data_Receive.SentRecv_Code;
            }

            IUnitOfWork unit = m_unitOfWorkFactory.Create();
            try
            {
                m_BNSentRecvRepository.Create(Data_Receive);
                unit.Commit();
            }
            catch (System.Exception ex)
            {
                if (ex.Message.ToLower() == "unique constraint violation")
                {
                    try
                    {
                        unit = m_unitOfWorkFactory.Create();
                        Data_Receive.SentRecv_Code = m_BNSentRecvRepository.GetNewSentRecvNumberForException(2, DateTime.Now);
                        foreach (TrxBN_SentReceiveD item in Data_Receive.TrxBN_SentRecvD)
                        {
                            item.SentRecv_Code = Data_Receive.SentRecv_Code;
                        }

                        m_BNSentRecvRepository.Create(Data_Receive);
                        unit.Commit();
                    }
                    catch
                    {
                        // If the retry fails too, the error is passed to the caller.
                        throw;
                    }
                }
            }

            List<ValidationResult> validationErrors1 = new List<ValidationResult>();
            validationErrors1.Add(new ValidationResult("Error Create SentReceive Data."));
            if (Data_Receive.Id == 0)
                throw ExceptionHandling.HandleBusinessValidation(validationErrors1);

            return Data_Receive;
        }

        /// <summary>
        /// Like CreateNewReceiveBankNotes, except the caller must supply SentRecv_Status already
        /// set. Only its ShiftType is overwritten here, so the caller chooses the starting Status.
        /// </summary>
        public TrxBN_SentReceive CreateNewReceiveBankNotesWithStatus(TrxBN_SentReceive Data_Receive, int ref_type, int shift_type, DateTime dtreq)
        {
            Data_Receive.SentRecv_Status.ShiftType = shift_type;
            Data_Receive.SentRecv_Type = 2;
            Data_Receive.Ref_Type = ref_type;
            Data_Receive.SentRecv_Code = m_BNSentRecvRepository.GetNewRecvNumber(dtreq);
            foreach (TrxBN_SentReceiveD item in Data_Receive.TrxBN_SentRecvD)
            {
                item.SentRecv_Code = Data_Receive.SentRecv_Code;
            }

            IUnitOfWork unit = m_unitOfWorkFactory.Create();
            try
            {
                m_BNSentRecvRepository.Create(Data_Receive);
                unit.Commit();
            }
            catch (System.Exception ex)
            {
                if (ex.Message.ToLower() == "unique constraint violation")
                {
                    try
                    {
                        unit = m_unitOfWorkFactory.Create();
                        Data_Receive.SentRecv_Code = m_BNSentRecvRepository.GetNewSentRecvNumberForException(2, DateTime.Now);
                        foreach (TrxBN_SentReceiveD item in Data_Receive.TrxBN_SentRecvD)
                        {
                            item.SentRecv_Code = Data_Receive.SentRecv_Code;
                        }

                        m_BNSentRecvRepository.Create(Data_Receive);
                        unit.Commit();
                    }
                    catch
                    {
                        // If the retry fails too, the error is passed to the caller.
                        throw;
                    }
                }
            }

            List<ValidationResult> validationErrors1 = new List<ValidationResult>();
            validationErrors1.Add(new ValidationResult("Error Create SentReceive Data."));
            if (Data_Receive.Id == 0)
                throw ExceptionHandling.HandleBusinessValidation(validationErrors1);

            return Data_Receive;
        }

        /// <summary>
        /// Commits whatever state the caller has put on the passed record. No status or ownership
        /// checks are made.
        /// </summary>
        public void UpdateSentReceiveBankNote(TrxBN_SentReceive Data_Sent)
        {
            IUnitOfWork unit = m_unitOfWorkFactory.Create();
            m_BNSentRecvRepository.Update(Data_Sent);
            unit.Commit();
        }

        /// <summary>
        /// Claims a record for a user. A record with status 1 is taken over by userid and moved to
        /// status 2 without checking the office. In any other status it is returned only if the
        /// user who opened it and the office both match; otherwise the method returns null.
        /// </summary>
        public TrxBN_SentReceive GetMySentRecvBN(long Id, long userid, long officeid)
        {
            TrxBN_SentReceive daftarkursku = m_BNSentRecvRepository.FindById(Id);

            // A FindById result of null would fail here, so Id must exist.
            if (daftarkursku.SentRecv_Status.Status == 1)
            {
                IUnitOfWork unit = m_unitOfWorkFactory.Create();
                daftarkursku.SentRecv_Status.Open_By = userid;
                daftarkursku.SentRecv_Status.Status = 2;
                m_BNSentRecvRepository.Update(daftarkursku);
                unit.Commit();
            }
            else
            {
                bool flag_ = false;
                // A mismatch in either check sets the flag. For example, the right user at a
                // different office still gets null.
                if (daftarkursku.SentRecv_Status.Open_By != userid)
                {
                    flag_ = true;
                }

                if (daftarkursku.SentRecv_OfficeId != officeid)
                {
                    flag_ = true;
                }

                if (flag_)
                {
                    daftarkursku = null;
                }
            }

            return daftarkursku;
        }

        /// <summary>
        /// This method and the list getters below pass their arguments straight to repository
        /// queries of the same or a similar name, with no filtering in this class.
        /// </summary>
        public IList<TrxBN_SentReceive> GetSentRecvByParentID_List(int reftype, List<long> refparentsID)
        {
            return m_BNSentRecvRepository.GetSentRecvByParent_List(reftype, refparentsID);
        }

        public IList<TrxBN_SentReceive> GetSentRecvByParentID(long refparentsID)
        {
            return m_BNSentRecvRepository.GetSentRecvByParent(refparentsID);
        }

        public IList<BNSentRecvList> GetMyDropBNSent_List(long userid, long officeid, int _ref_type)
        {
            return m_BNSentRecvRepository.GetMyDropBNSent_List(userid, officeid, _ref_type);
        }

        public IList<BNSentRecvList> GetMyDropBNRecv_List(long userid, long officeid, int _ref_type)
        {
            return m_BNSentRecvRepository.GetMyDropBNRecv_List(userid, officeid, _ref_type);
        }

        public IList<BNSentRecvList> GetMyLoanBNSent_List(long userid, long officeid, int _ref_type)
        {
            return m_BNSentRecvRepository.GetMyLoanBNSent_List(userid, officeid, _ref_type);
        }

        public IList<BNSentRecvList> GetMyLoanBNRecv_List(long userid, long officeid, int _ref_type)
        {
            return m_BNSentRecvRepository.GetMyLoanBNRecv_List(userid, officeid, _ref_type);
        }

        /// <summary>
        /// Assigns a DO number and a courier. Before any change it throws a business validation
        /// error if userid is not the user who opened the record or if the status is not
        /// SentRecvStatusEnum.Open.
        /// </summary>
        public TrxBN_SentReceive CreateDO(long Id, long userid, long courierid)
        {
            List<ValidationResult> validationErrors = new List<ValidationResult>();
            TrxBN_SentReceive daftarkursku = m_BNSentRecvRepository.FindById(Id);

            if (daftarkursku.SentRecv_Status.Open_By != userid)
            {
                validationErrors.Add(new ValidationResult("Pengajuan ini, bukan milik user"));
                throw ExceptionHandling.HandleBusinessValidation(validationErrors);
            }

            if (daftarkursku.SentRecv_Status.Status != (int)SentRecvStatusEnum.Open)
            {
                validationErrors.Add(new ValidationResult("Status pada Pengajuan ini belum di OPEN"));
                throw ExceptionHandling.HandleBusinessValidation(validationErrors);
            }

            // The first two characters of the code are replaced with "SJ". For example, the code
            // "AB0001" gives "SJ0001". A code shorter than two characters makes Remove throw.
            daftarkursku.DO_Number = "SJ" + daftarkursku.SentRecv_Code.Remove(0, 2);
            daftarkursku.Ref_CouerirId = courierid;
            m_BNSentRecvRepository.Update(daftarkursku);
            // Unlike the other writes, this one persists through the repository's Save instead of
            // a unit-of-work Commit.
            m_BNSentRecvRepository.Save();

            return daftarkursku;
        }

        /// <summary>
        /// Closes a record: when it is Open and opened by userid, status becomes 3 and the first
        /// detail line's Amount_SentRecv is set to recv_amount. The record needs at least one
        /// detail, or FirstOrDefault yields null and the assignment fails.
        /// </summary>
        public TrxBN_SentReceive GetMyRecvNClose(long Id, decimal recv_amount, long userid)
        {
            TrxBN_SentReceive daftarkursku = m_BNSentRecvRepository.FindById(Id);
            //close status recv here
            if (daftarkursku.SentRecv_Status.Status == (int)SentRecvStatusEnum.Open && daftarkursku.SentRecv_Status.Open_By == userid)
            {
                IUnitOfWork unit = m_unitOfWorkFactory.Create();
                daftarkursku.SentRecv_Status.Status = 3;
                daftarkursku.TrxBN_SentRecvD.FirstOrDefault().Amount_SentRecv = recv_amount;
                m_BNSentRecvRepository.Update(daftarkursku);
                unit.Commit();
            }
            else
            {
                // Null is returned only when the opener differs. If the right user calls while the
                // status is not Open, the loaded record comes back unchanged and nothing is
                // written.
                bool this_ = false;
                if (daftarkursku.SentRecv_Status.Open_By != userid)
                {
                    this_ = true;
                }
                if (this_)
                {
                    daftarkursku = null;
                }
            }
            return daftarkursku;
        }

        /// <summary>
        /// Same open-and-owner rule as GetMyRecvManyNClose's siblings, but it copies
        /// Amount_SentRecv from each entry of daftar_recv to the detail line with the same Id.
        /// </summary>
        public TrxBN_SentReceive GetMyRecvManyNClose(long Id, List<TrxBN_SentReceiveD> daftar_recv, long userid)
        {
            TrxBN_SentReceive daftarkursku = m_BNSentRecvRepository.FindById(Id);
            //close status recv here
            if (daftarkursku.SentRecv_Status.Status == (int)SentRecvStatusEnum.Open && daftarkursku.SentRecv_Status.Open_By == userid)
            {
                IUnitOfWork unit = m_unitOfWorkFactory.Create();
                daftarkursku.SentRecv_Status.Status = 3;

                foreach (TrxBN_SentReceiveD sent_child in daftar_recv)
                {
                    // First throws if an entry's Id matches no detail line of this record. That
                    // exception leaves the method before Update and Commit run.
                    daftarkursku.TrxBN_SentRecvD.Where(x => x.Id == sent_child.Id).First().Amount_SentRecv = sent_child.Amount_SentRecv;
                }
                m_BNSentRecvRepository.Update(daftarkursku);
                unit.Commit();
            }
            else
            {
                bool this_ = false;
                if (daftarkursku.SentRecv_Status.Open_By != userid)
                {
                    this_ = true;
                }
                if (this_)
                {
                    daftarkursku = null;
                }
            }
            return daftarkursku;
        }

        /// <summary>
        /// Close with a note. The note is written and status set to 3 under the same open-and-owner
        /// rule.
        /// </summary>
        public TrxBN_SentReceive GetMySentRecvNCloseWithNote(long Id, decimal recv_amount, long userid, string note)
        {
            TrxBN_SentReceive daftarkursku = m_BNSentRecvRepository.FindById(Id);
            //close status recv here
            if (daftarkursku.SentRecv_Status.Status == (int)SentRecvStatusEnum.Open && daftarkursku.SentRecv_Status.Open_By == userid)
            {
                IUnitOfWork unit = m_unitOfWorkFactory.Create();
                daftarkursku.Note = note;
                daftarkursku.SentRecv_Status.Status = 3;
                // A recv_amount of 0 keeps the first detail's existing amount. Any other value
                // replaces it, including negatives.
                if (recv_amount != 0)
                {
                    daftarkursku.TrxBN_SentRecvD.FirstOrDefault().Amount_SentRecv = recv_amount;
                }
                m_BNSentRecvRepository.Update(daftarkursku);
                unit.Commit();
            }
            else
            {
                bool this_ = false;
                if (daftarkursku.SentRecv_Status.Open_By != userid)
                {
                    this_ = true;
                }
                if (this_)
                {
                    daftarkursku = null;
                }
            }
            return daftarkursku;
        }

        /// <summary>
        /// Closes to status 3 under the open-and-owner rule without touching amounts or the note,
        /// and returns null when another user opened it.
        /// </summary>
        public TrxBN_SentReceive GetMySentRecvNClose(long Id, long userid)
        {
            TrxBN_SentReceive daftarkursku = m_BNSentRecvRepository.FindById(Id);
            //close status recv here
            if (daftarkursku.SentRecv_Status.Status == (int)SentRecvStatusEnum.Open && daftarkursku.SentRecv_Status.Open_By == userid)
            {
                IUnitOfWork unit = m_unitOfWorkFactory.Create();
                daftarkursku.SentRecv_Status.Status = 3;
                m_BNSentRecvRepository.Update(daftarkursku);
                unit.Commit();
            }
            else
            {
                bool this_ = false;
                if (daftarkursku.SentRecv_Status.Open_By != userid)
                {
                    this_ = true;
                }
                if (this_)
                {
                    daftarkursku = null;
                }
            }
            return daftarkursku;
        }

        /// <summary>
        /// These four pass through to the repository's OFC-named queries, which have different
        /// method names from these.
        /// </summary>
        public IList<BNSentRecvList> GetMySellBNSent_List(long userid, long officeid, int _ref_type)
        {
            return m_BNSentRecvRepository.GetMyOFCSellBNSent_List(userid, officeid, _ref_type);
        }

        public IList<BNSentRecvList> GetMySellBNRecv_List(long userid, long officeid, int _ref_type)
        {
            return m_BNSentRecvRepository.GetMyOFCSellBNRecv_List(userid, officeid, _ref_type);
        }

        public IList<BNSentRecvList> GetMyBuyBNSent_List(long userid, long officeid, int _ref_type)
        {
            return m_BNSentRecvRepository.GetMyOFCBuyBNSent_List(userid, officeid, _ref_type);
        }

        public IList<BNSentRecvList> GetMyBuyBNRecv_List(long userid, long officeid, int _ref_type)
        {
            return m_BNSentRecvRepository.GetMyOFCBuyBNRecv_List(userid, officeid, _ref_type);
        }

        public IList<BNSentRecvList> GetMyWeSellSent_AllList(long userid, long officeid, int _ref_type, int shift_type)
        {
            return m_BNSentRecvRepository.GetMyWeSellBNSent_AllList(userid, officeid, _ref_type, shift_type);
        }

        public IList<BNSentRecvList> GetMyWeSellSent_List(long userid, long officeid, int _ref_type, int status, int shift_type)
        {
            return m_BNSentRecvRepository.GetMyWeSellBNSent_List(userid, officeid, _ref_type, status, shift_type);
        }

        public IList<BNSentRecvList> GetMyWeSellSentTransNo_List(string transno, long userid, long officeid, int _ref_type, int status, int shift_type)
        {
            return m_BNSentRecvRepository.GetMyWeSellBNSentTransNo_List(transno, userid, officeid, _ref_type, status, shift_type);
        }

        public IList<BNSentRecvList> GetMyWeBuySent_AllList(long userid, long officeid, int _ref_type, int shift_type)
        {
            return m_BNSentRecvRepository.GetMyWeBuyBNSent_AllList(userid, officeid, _ref_type, shift_type);
        }

        public IList<BNSentRecvList> GetMyWeBuySent_List(long userid, long officeid, int _ref_type, int status, int shift_type)
        {
            return m_BNSentRecvRepository.GetMyWeBuyBNSent_List(userid, officeid, _ref_type, status, shift_type);
        }

        /// <summary>
        /// A sentrecv_type of 1 selects the sent query. Every other value, not just 2, selects the
        /// receive query.
        /// </summary>
        public IList<BNSentRecvList> GetMyWeBuyTransNo_List(string transno, long userid, long officeid, int _ref_type, int sentrecv_type, int status, int shift_type)
        {
            IList<BNSentRecvList> ret_val = null;
            if (sentrecv_type == 1)
            {
                ret_val = m_BNSentRecvRepository.GetMyWeBuyBNSentTransNo_List(transno, userid, officeid, _ref_type, status, shift_type);
            }
            else
            {
                ret_val = m_BNSentRecvRepository.GetMyWeBuyBNRecvTransNo_List(transno, userid, officeid, _ref_type, status, shift_type);
            }
            return ret_val;
        }

        public IList<BNSentRecvList> GetMyWeSellRecv_AllList(long userid, long officeid, int _ref_type, int shift_type)
        {
            return m_BNSentRecvRepository.GetMyWeSellBNRecv_AllList(userid, officeid, _ref_type, shift_type);
        }

        public IList<BNSentRecvList> GetMyWeSellRecv_List(long userid, long officeid, int _ref_type, int status, int shift_type)
        {
            return m_BNSentRecvRepository.GetMyWeSellBNRecv_List(userid, officeid, _ref_type, status, shift_type);
        }


        /// <summary>
        /// Looks the record up by code and forces status 2 with the given note. No owner, office or
        /// current-status check is made, and a code that finds nothing makes the status access
        /// fail.
        /// </summary>
        public TrxBN_SentReceive GetMySentRecvBNAndOpen(String SentRecvCode, String note)
        {
            TrxBN_SentReceive trx = m_BNSentRecvRepository.GetSentRecvByCode(SentRecvCode);
            trx.SentRecv_Status.Status = 2;
            trx.Note = note;
            IUnitOfWork unit = m_unitOfWorkFactory.Create();
            m_BNSentRecvRepository.Update(trx);
            unit.Commit();

            return trx;
        }

        /// <summary>
        /// Sets status 4 and replaces the note for the record with this code, regardless of its
        /// current status or owner.
        /// </summary>
        public TrxBN_SentReceive GetMySentRecvBNAndCancel(String SentRecvCode, String note)
        {
            IUnitOfWork unit = m_unitOfWorkFactory.Create();
            TrxBN_SentReceive trx = m_BNSentRecvRepository.GetSentRecvByCode(SentRecvCode);
            trx.Note = note;
            trx.SentRecv_Status.Status = 4;
            m_BNSentRecvRepository.Update(trx);
            unit.Commit();

            return trx;
        }

        /// <summary>
        /// Pass-through. The argument order matches the repository's GetSentRecvByParent overload
        /// taking office, parent, ref type and sent/receive type.
        /// </summary>
        public TrxBN_SentReceive GetMySentRecvBNByParentId(long ofcid, long parentid, int reftype, int sentrecvtype)
        {
            return m_BNSentRecvRepository.GetSentRecvByParent(ofcid, parentid, reftype, sentrecvtype);
        }

        /// <summary>
        /// The repository takes reftype first, so the two arguments are swapped relative to this
        /// method's parameters.
        /// </summary>
        public List<TrxBN_SentReceive> GetMySentRecvList_ByParentId(long parentid, int reftype)
        {
            return m_BNSentRecvRepository.GetSentRecvList_ByParentId(reftype, parentid);
        }

        public IList<BNSentRecvList> GetMyReturnIDRSent_List(string transno, long userid, long officeid, int _ref_type, int status)
        {
            return m_BNSentRecvRepository.GetMyReturnIDRSentTransNo_List(transno, userid, officeid, _ref_type, status);
        }

        /// <summary>
        /// Widens the date range before querying: the end bound becomes one day after dtto, and the
        /// start bound is dtfrom's date at midnight. For example, dtto 10 March 14:00 gives an end
        /// bound of 11 March 14:00.
        /// </summary>
        public IList<BNSentRecvList> GetSentRecv_AllListSearch(DateTime dtfrom, DateTime dtto, long userid, long officeid, int ref_type, int shift, int status, int sentrecvType)
        {
            DateTime dtfrom_ = dtfrom.AddDays(-1);
            DateTime dtto_ = dtto.AddDays(1);
            if (dtfrom.Date == dtfrom.Date)
            {
                dtfrom_ = dtfrom.Date;
            }

            // The SellCashDrawer and BuyCashDrawer ref types go to a separate query that takes no
            // shift argument. All other ref types use the general search with shift.
            if (ref_type == (int)TrxBNSentRecvRefTypeEnum.SellCashDrawer || ref_type == (int)TrxBNSentRecvRefTypeEnum.BuyCashDrawer)
            {
                return m_BNSentRecvRepository.GetMySentRecvCashDrawer_AllListSearch(dtfrom_, dtto_, userid, officeid, ref_type, status, sentrecvType);
            }
            else
            {
                return m_BNSentRecvRepository.GetMySentRecv_AllListSearch(dtfrom_, dtto_, userid, officeid, ref_type, shift, status, sentrecvType);
            }
        }

        /// <summary>
        /// Removes the details, then the status row, then the header, all under one unit of work
        /// that is committed at the end.
        /// </summary>
        public void DeleteBNSentRecv(TrxBN_SentReceive order)
        {
            IUnitOfWork unit = m_unitOfWorkFactory.Create();
            // The count is read once before the loop. The loop runs once per detail present at the
            // start and always deletes whatever is at index 0.
            for (int x = 0, xMax = order.TrxBN_SentRecvD.Count(); x < xMax; x++)
            {
                m_BNSentReceiveDRepository.Delete(order.TrxBN_SentRecvD[0]);
            }
            m_BNSentRecvStatusRepository.Delete(order.SentRecv_Status);
            m_BNSentRecvRepository.Delete(order);

            unit.Commit();
        }

        /// <summary>
        /// Unlike GetMySentRecvBNAndOpen, which reads one record by code, this returns the
        /// repository's list of records matching codeno.
        /// </summary>
        public List<TrxBN_SentReceive> GetSentRecvByCode(string codeno)
        {
            return m_BNSentRecvRepository.GetSentRecvListByCode(codeno);
        }
    }
}

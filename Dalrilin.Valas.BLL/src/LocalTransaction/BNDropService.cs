/*
 * Manages drop requests (TrxBNDrop): it creates them with a generated request code and a linked
 * status record, and it updates, deletes and queries them through IBNDropRepository. Each write
 * opens a unit of work from the injected factory, calls the repository, and then commits. A new
 * request is accepted only when exactly one of its two office codes equals the head-office code.
 * Status starts at 1 on creation. GetMyDropBNRequest moves it to 2 and records the opener the
 * first time a user opens the request, and afterwards returns the request only to that user.
 */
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
    public class BNDropService : PagingService, IBNDropService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly IBNDropRepository m_BNDropRepository;
        private readonly IBNDropStatusRepository m_BNDropStatusRepository;

        /// <summary>
        /// Unity injects the unit-of-work factory registered under the name "ValasContextUoW", and
        /// resolves the two repositories by type.
        /// </summary>
        public BNDropService([Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory, IBNDropRepository _BNDropRepository, IBNDropStatusRepository _BNDropStatusRepository)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_BNDropRepository = _BNDropRepository;
            m_BNDropStatusRepository = _BNDropStatusRepository;
        }

        public TrxBNDrop CreateNewRequest(TrxBNDrop trxBnDrop, string OfficeCodeFrom, string OfficeCodeTo, string HO_CP_Code)
        {
            // Validation runs first, so an invalid office pair throws before a request number is
            // taken or anything is written.
            ValidateReqBNCreate(OfficeCodeFrom, OfficeCodeTo, HO_CP_Code); 

            TrxBNDropStatus StatusBN = new TrxBNDropStatus();
            // The status and the request reference each other, so both are persisted together when
            // the request is created. Trx_Status 1 is the value GetMyDropBNRequest treats as never
            // opened.
            StatusBN.Ref_TrxBNDrop = trxBnDrop;
            StatusBN.Trx_Status = 1;
            trxBnDrop.TrxBNDropStatus = StatusBN;

            // The request code comes from the repository before the insert, so the returned object
            // already carries it.
            trxBnDrop.RequestDropBN_Code = m_BNDropRepository.GetNewReqNumber();

            // The unit of work is created before the repository call so the insert is saved on
            // Commit.
            var unitofwork = m_unitOfWorkFactory.Create();
            m_BNDropRepository.Create(trxBnDrop);
            unitofwork.Commit();

            return trxBnDrop;
        }
        #region private function
        private void ValidateReqBNCreate(string OfficeCodeFrom, string OfficeCodeTo, string HO_CP_Code)
        { 
            List<ValidationResult> vResults = new List<ValidationResult>();

            if (IsValidOfficeFromNTo(OfficeCodeFrom, OfficeCodeTo, HO_CP_Code) == false)
            {
                vResults.Add(new ValidationResult("mutasi harus dari pusat ke cabang atau cabang ke pusat."));
                // The exception is thrown with the single validation result collected above, so
                // the caller never reaches request creation.
                throw ExceptionHandling.HandleBusinessValidation(vResults);
            }

        }
        #endregion
        /// <summary>
        /// This returns false for zero and for any value whose text contains a minus sign, so only
        /// positive amounts pass. For example, 0 gives false, -5.5 gives false and 5.5 gives true.
        /// </summary>
        public bool IsValidMutationValue(decimal _mutasi)
        {
            if (_mutasi == decimal.Zero)
            {
                return false;
            }
            else if (_mutasi.ToString().Contains('-'))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This returns true only when exactly one of the two codes equals HO_KodeCP, which means a
        /// transfer from head office to another office or the reverse. If both codes equal the
        /// head-office code, or neither does, it returns false. The comparison uses string
        /// equality, so case and spacing matter.
        /// </summary>
        public bool IsValidOfficeFromNTo(string kode_CP_From, string Kode_CP_To, string HO_KodeCP)
        {

            bool kodeoffice_From_isHO = false;
            bool kodeoffice_To_isHO = false;
            if (kode_CP_From == HO_KodeCP)
            {
                kodeoffice_From_isHO = true;
            }
            if (Kode_CP_To == HO_KodeCP)
            {
                kodeoffice_To_isHO = true;
            }

            if (kodeoffice_From_isHO == true && kodeoffice_To_isHO == true)
            {
                return false;
            }
            else if (kodeoffice_From_isHO == false && kodeoffice_To_isHO == false)
            {
                return false;
            }

            return true;
        }

        public TrxBNDrop UpdateRequest(TrxBNDrop trxBnDrop)
        {
            var unitofwork = m_unitOfWorkFactory.Create();
            m_BNDropRepository.Update(trxBnDrop);
            unitofwork.Commit();

            return trxBnDrop;
        }

        public void DeleteRequest(TrxBNDrop trxBnDrop)
        {
            var unitofwork = m_unitOfWorkFactory.Create();
            m_BNDropRepository.Delete(trxBnDrop);
            unitofwork.Commit();
        }

        public TrxBNDrop GetDropBNRequest(long Id)
        {
            return m_BNDropRepository.FindById(Id);
        }

        public IList<TrxBNDrop> GetBNDropReqCode(string code)
        {
            return m_BNDropRepository.GetBNDropReqCode(code);
        }

        public TrxBNDrop GetDropBN(long Id, long UserId)
        {
            return m_BNDropRepository.GetDropBN(Id, UserId);
        }

        /// <summary>
        /// On first open this claims the request for the user, and on later calls it hands the
        /// request back only to that same user.
        /// </summary>
        public TrxBNDrop GetMyDropBNRequest(long Id, long userid, long officeid)
        {
            var data_bndrop = m_BNDropRepository.FindById(Id);

            // Status 1 means no one has opened the request yet. The opener and the new status 2
            // are saved in one commit, and ApprovalDropBN then requires both.
            if (data_bndrop.TrxBNDropStatus.Trx_Status == 1)
            {
                // ACTION JIKA PERTAMA KALI DIBUKA
                var unitofwork = m_unitOfWorkFactory.Create();
                data_bndrop.TrxBNDropStatus.Open_By = userid;
                data_bndrop.TrxBNDropStatus.Trx_Status = 2;

                m_BNDropRepository.Update(data_bndrop);
                unitofwork.Commit();
            }
            else
            {
                // ACTION JIKA USER 2 BUKA KASUS YG SAMA
                bool err = false;
                // Once the request is opened, any user other than the one stored in Open_By gets
                // null instead of the request.
                if (data_bndrop.TrxBNDropStatus.Open_By != userid)
                {
                    err = true;
                }

                if (err == true)
                {
                    data_bndrop = null;
                }
            }

            return data_bndrop;
        }

        public IList<TrxBNDrop> GetMyReqBNDropApproval_List(long userid, long officeid)
        {
            return m_BNDropRepository.GetMyReqBNDropApproval_List(userid, officeid);
        }

        public IList<TrxBNDrop> GetMyReqBNDropApproval_ListForStandbyTeam(long officeid)
        {
            return m_BNDropRepository.GetMyReqBNDropApproval_ListForStandbyTeam(officeid);
        }

        public IList<TrxBNDrop> GetReqBNDrop_List(System.DateTime tglrequest_from,
            System.DateTime tglrequest_to, long officeid,
            List<long> SearchOfficeTo)
        {
            return m_BNDropRepository.GetReqBNDrop_List(tglrequest_from, tglrequest_to, officeid, SearchOfficeTo);
        }

        public IList<TrxBNDrop> GetBNDropListByCode(List<string> code)
        {
            return m_BNDropRepository.GetBNDropListByCode(code);
        }
    }
}

/*
 * Contract for TrxBNDrop requests. Creation takes origin, destination and HO_CP_Code office codes.
 * Separate bool checks cover a mutation amount and an office pair. Lookups go by id, code,
 * requesting user, approval queue or date range.
 */
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface IBNDropService
    {
        TrxBNDrop CreateNewRequest(TrxBNDrop trxBnDrop, string OfficeCodeFrom, string OfficeCodeTo, string HO_CP_Code);

        /// <summary>
        /// Both checks return bool and take the same kinds of values CreateNewRequest receives, so
        /// callers can run them before creating.
        /// </summary>
        bool IsValidMutationValue(decimal _mutasi);

        bool IsValidOfficeFromNTo(string kode_CP_From, string Kode_CP_To, string HO_KodeCP);

        TrxBNDrop UpdateRequest(TrxBNDrop trxBnDrop);

        void DeleteRequest(TrxBNDrop trxBnDrop);

        TrxBNDrop GetDropBNRequest(long Id);

        IList<TrxBNDrop> GetBNDropReqCode(string code);

        TrxBNDrop GetDropBN(long Id, long UserId);

        TrxBNDrop GetMyDropBNRequest(long Id, long userid, long officeid);

        IList<TrxBNDrop> GetMyReqBNDropApproval_List(long userid, long officeid);

        /// <summary>
        /// The standby-team variant takes only an office id, with no user id.
        /// </summary>
        IList<TrxBNDrop> GetMyReqBNDropApproval_ListForStandbyTeam(long officeid);

        IList<TrxBNDrop> GetReqBNDrop_List(System.DateTime tglrequest_from, System.DateTime tglrequest_to, long officeid, List<long> SearchOfficeTo);

        IList<TrxBNDrop> GetBNDropListByCode(List<string> code);
    }
}

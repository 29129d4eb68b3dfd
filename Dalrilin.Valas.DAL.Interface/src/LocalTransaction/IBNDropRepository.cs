/*
 * Extends IRepository<TrxBNDrop> with a number generator, single and list lookups by id or code,
 * approval lists keyed by user and office, and a date-span search.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Collections.Generic;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface IBNDropRepository : IRepository<TrxBNDrop>
    {
        TrxBNDrop GetDropBN(long trxid, long userid);
        IList<TrxBNDrop> GetBNDropReqCode(string code);
        string GetNewReqNumber();
        IList<TrxBNDrop> GetMyReqBNDropApproval_List(long userid, long officeid);
        /// <summary>
        /// Unlike GetMyReqBNDropApproval_List, this takes only an office id and no user id.
        /// </summary>
        IList<TrxBNDrop> GetMyReqBNDropApproval_ListForStandbyTeam(long officeid);
        /// <summary>
        /// FromOfficeId and the ListOffice collection are separate arguments, so one call can name
        /// several office ids.
        /// </summary>
        IList<TrxBNDrop> GetReqBNDrop_List(DateTime dtdari, DateTime dtsampai,long FromOfficeId, List<long> ListOffice);
        IList<TrxBNDrop> GetBNDropListByCode(List<string> code);
    }
}

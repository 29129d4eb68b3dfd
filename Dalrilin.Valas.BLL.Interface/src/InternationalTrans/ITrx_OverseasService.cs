/*
 * Contract for Trx_Overseas headers, their Trx_Overseas_D detail rows, Trx_Overseas_BC records and
 * rate changes. The create methods for headers, BC records and details return a string rather than
 * void. A detail can be fetched by id, by one of several number fields, or in a batch by a list of
 * codes, and it can be cancelled or re-rated.
 */
using System;
using System.Collections.Generic;
using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DomainModel.Organization;
using Dalrilin.DomainModel.User_Management;
using Dalrilin.Valas.DomainModel.InternationalTrans;

namespace Dalrilin.Valas.BLL.Interface.InternationalTrans
{
    public interface ITrx_OverseasService
    {
        string CreateNewTransOverseas(Trx_Overseas TrxOverseas);

        string CreateNewTransOverseasBC(Trx_Overseas_BC TrxOverseas);

        void UpdateTransOverseasBC(Trx_Overseas_BC TrxOverseas);

        Trx_Overseas GetOverseas(long Id);

        Trx_Overseas GetTodayOverseasByAgent(long AgentId);

        List<Trx_Overseas> GetOverseasByAgentDateFrom(long AgentId, DateTime df, DateTime dt);

        List<Trx_Overseas_D> GetOverseasDetailToday(long CourierId, DateTime df, DateTime dt);

        /// <summary>
        /// Takes the agent id along with the detail row.
        /// </summary>
        string AddNewTransOverseasDetail(Trx_Overseas_D trxoverseasdetail, long AgentId);

        void AddNewOverseasChangeRate(Trx_Overseas_ChangeRate oChangeRate, Trx_Overseas_D trxdetail);

        Trx_Overseas_D GetOverseasDetail(long Id);

        Trx_Overseas_D GetOverseasDetailByNo(string OverseasNo);

        void updateOverseasD(Trx_Overseas_D Data);

        Trx_Overseas_D GetOverseasD_ByTrxNo(string OverseasNo);

        Trx_Overseas_D GetOverseasD_ByTransCodeNo(string OverseasNo);

        void DeleteOverseasDetail_ByTrxOverseas_No(string OverseasNo);

        /// <summary>
        /// Cancelling goes by detail number and takes a decimal initial balance plus the agent,
        /// user, role and office objects.
        /// </summary>
        void CancelOverseasDetail(string OverseasDtlNo, decimal InitBalance, CustAgent ThisAgent, RefUser req_user, RefRole req_role, RefOffice req_office);

        /// <summary>
        /// Takes a detail id but returns the Trx_Overseas header.
        /// </summary>
        Trx_Overseas ChangeOverseasRate(long DetailId, long UserReq, decimal NewRates);

        /// <summary>
        /// Same as ChangeOverseasRate with an extra RateIDR value.
        /// </summary>
        Trx_Overseas ChangeOverseasRateandRateIDR(long DetailId, long UserReq, decimal NewRates, decimal RateIDR);

        IList<Trx_Overseas_D> GetOverseasD_ListByCode(List<string> Code);
    }
}

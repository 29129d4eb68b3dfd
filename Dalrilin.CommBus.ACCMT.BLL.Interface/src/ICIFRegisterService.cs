/*
 * Declares the CIF register operations of the business layer: paged and full lists, and lookups by
 * id, by number, by counterpart and by reference id with counterpart type. It also covers create
 * and update, a fresh number per counterpart id, and find-by-kind getters for offices, customers,
 * agents, users and user carriers. A name sync is keyed by reference id and counterpart type code.
 */
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.DomainModel;
using System.Collections.Generic;

namespace Dalrilin.CommBus.ACCMT.BLL.Interface
{
    /// <summary>
    /// CIF registers: numbering within a counterpart's range and lookups by counterpart, type and reference.
    /// </summary>
    public interface ICIFRegisterService
    {
        PagerModel GetCIFRegisterList(PagerDataRequest request);
        IList<CIF_Register> GetCIFRegisterAllList();
        CIF_Register GetCIFReg(long id);
        /// <summary>
        /// The counterpart code and counterpart type code come as separate strings beside the
        /// register.
        /// </summary>
        void CreateCIFReg(CIF_Register _CIFReg, string Kode_CP, string CP_Type_Code);
        void UpdateCIFReg(CIF_Register _CIFReg);
        /// <summary>
        /// _refid is nullable here and in the office and agent forms, while the customer and user
        /// forms require a value.
        /// </summary>
        CIF_Register GetManualCIFReg(string _kodeCP, string _CPTypeCode, long? _refid);
        CIF_Register GetOfficeCIFReq(string _kodeCP, long? _refid);
        CIF_Register GetCustomerCIFReq(string _kodeCP, long _refid, string customername);
        CIF_Register GetCustomerCIFReqOnly(string _kodeCP, long _refid, string customername);
        CIF_Register GetAgentCIFReq(string _kodeCP, long? _refid);
        CIF_Register GetUserCIFReq(long _refid, string _UserName, string _OfficeCode);
        CIF_Register GetUserCarrierCIFReq(long _refid, string _UserName, string _OfficeCode);
        bool IsCIFRegisterAvailable(string _CIFNo, string _Name, long _CPId, long RefId);
        /// <summary>
        /// Takes the counterpart's numeric id, not its code, and returns the new number as a
        /// string.
        /// </summary>
        string GetNewCIFReg(long _CounterPartId);
        IList<CIF_Register> GetCIFRegisterAllListByCP(string Kode_CP, string CP_Type_Code);
        IList<CIF_Register> GetCIFRegisterAllListByCPList(List<string> Kode_CPs, string CP_Type_Code);
        /// <summary>
        /// Widens GetCIFRegisterAllListByCPList from one counterpart type code to a list of them.
        /// </summary>
        IList<CIF_Register> GetCIFRegisterAllListByCPNTypeList(List<string> Kode_CPs, List<string> CP_Type_Code);
        CIF_Register GetCIFRegByNo(string _CIFNo);
        CIF_Register GetCIFRegByNo_CP(string _CIFNo, long Counter_Part_Id);
        IList<CIF_Register> GetCIFRegisterAllListByCPType(string CPTypeCode);
        CIF_Register GetCIFRegByRefNCPType(long _RefId, long _CPTypeId);
        IList<CIF_Register> GetCIFRegListByRefNCPType(List<long> _RefId, long _CPTypeId);
        IList<CIF_Register> GetCIFListByHOCustBranch();
        IList<CIF_Register> GetCIFByHOCustBranch_ByNameOrCif(List<string> CP_Code_List, string param);
        IList<CIF_Register> GetCIFByHOCustBranchCusotmerOnly();
        void Sync_CIFName(long RefId, string NewName, string CPTypeCode);
    }
}

/*
 * Declares CIF_Register lookups on top of IRepository<CIF_Register>. They filter by CIF number,
 * reference id, counter-part id, counter-part type id or type code, and lists of counter-part
 * codes. Some return one register and others an enumerable or list. Several methods exist in a
 * single-value form and a list-valued form of the same filter.
 */
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL.Interface.Repositories;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.CommBus.ACCMT.DAL.Interface
{
    public interface ICIFRegisterRepository : IRepository<CIF_Register>
    {
        IQueryable GetCIFRegList();
        IEnumerable<CIF_Register> GetCIFRegAllList();
        /// <summary>
        /// Takes one long counter-part type id; GetCIFRegWithCPCodeNTypeAllList below takes a
        /// List&lt;long&gt; instead.
        /// </summary>
        IEnumerable<CIF_Register> GetCIFRegWithCPCodeAllList(List<string> CP_Code_List, long CPType_Id);
        CIF_Register GetCIFRegByNo(string CIFNo);
        /// <summary>
        /// Narrows GetCIFRegByNo with a counter-part id, returning one register.
        /// </summary>
        CIF_Register GetCIFRegByNo_CP(string CIFNo,long Counter_Part_Id);
        CIF_Register GetCIFRegByRefId(long RefId, long CounterPartId);

        IEnumerable<CIF_Register> GetCIFRegWithCPCodeNTypeAllList(List<string> CP_Code_List, List<long> CPType_Id);
        IEnumerable<CIF_Register> GetCIFRegWithCPTypeAllList(long CPType_Id);

        CIF_Register GetCIFRegWithRefNCPType(long RefId, long CPType_Id);

        /// <summary>
        /// List form of GetCIFRegWithRefNCPType: many reference ids, one counter-part type id.
        /// </summary>
        IList <CIF_Register> GetCIFRegWithRefListNCPType(List<long> RefId, long CPType_Id);
        IList<CIF_Register> GetCIFRegByCIFNumbers(List<string> CIFNumbers);

        IList<CIF_Register> GetCIFRegWithCPTypeCodeOfficeAllList();
        IList<CIF_Register> GetCIFRegWithCPTypeCodeAllList(string CPType_Code);

        IList<CIF_Register> GetCIFByHOCustBranch();
        /// <summary>
        /// Adds a list of counter-part codes and one free string param to the parameterless
        /// GetCIFByHOCustBranch.
        /// </summary>
        IList<CIF_Register> GetCIFByHOCustBranch_ByNameOrCif(List<string> CP_Code_List,string param);
        IList<CIF_Register> GetCIFByHOCustBranchCusotmerOnly();
    }
}

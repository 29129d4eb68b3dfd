/*
 * Reads CIF_Register rows from the ACCMT context, mostly with their counterpart and counterpart
 * type eagerly loaded, filtered by CIF number, reference id, counterpart id, counterpart code or
 * type code. Two private helpers build the shared base queries: one adds both includes, and the
 * other also narrows to type codes 001 to 003, so public methods only add their own filters on
 * top. Methods that return IEnumerable hand back a deferred query that runs against the context
 * when enumerated. IList methods run the query at once with ToList, and single-row methods return
 * null when nothing matches.
 */
using Unity;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;

namespace Dalrilin.CommBus.ACCMT.DAL
{
    public class CIFRegisterRepository : BaseRepository<CIF_Register>, ICIFRegisterRepository
    {
        /// <summary>
        /// Same instance as the base repository's context, kept as the concrete type so its
        /// CIF_Registers set can be queried directly.
        /// </summary>
        private ACCMTContext context;
        public CIFRegisterRepository(
            [Dependency(nameof(ACCMTContext))] IDbContext dbContext) :
            base(dbContext)
        {
            // The cast throws InvalidCastException if the resolved IDbContext is not an
            // ACCMTContext, so the named Unity registration must supply one.
            context = (ACCMTContext)dbContext;
        }
        public IQueryable GetCIFRegList()
        {
            // The identity Select adds no filter, so the result is the whole set as a non-generic
            // query that has not yet run.
            var CIFLists = context.CIF_Registers.Select(CIFReg => CIFReg);
            return CIFLists;
        }
        public IEnumerable<CIF_Register> GetCIFRegAllList()
        {
            var CIFLists = context.CIF_Registers.Include(x => x.CounterPart);
            return CIFLists;
        }
        public IEnumerable<CIF_Register> GetCIFRegWithCPCodeAllList(List<string> CP_Code_List,long CPType_Id)
        {
            // A row must match both conditions: its counterpart type must equal CPType_Id and its
            // CP_Code must be in the list. An empty code list matches no rows.
            var CIFLists = context.CIF_Registers.Include(x => x.CounterPart).Include(x => x.CounterPart.CounterPart_Type).Where(CifRegs => CifRegs.CounterPart.Counter_Part_TypeId.Equals(CPType_Id) & CP_Code_List.Contains(CifRegs.CounterPart.CP_Code));
            return CIFLists;
        }
        public IEnumerable<CIF_Register> GetCIFRegWithCPCodeNTypeAllList(List<string> CP_Code_List,List<long> CPType_Id)
        {
            var CIFLists = context.CIF_Registers.Include(x => x.CounterPart).Include(x => x.CounterPart.CounterPart_Type).Where(CifRegs => CPType_Id.Contains(CifRegs.CounterPart.Counter_Part_TypeId) & CP_Code_List.Contains(CifRegs.CounterPart.CP_Code));
            return CIFLists;
        }
        public CIF_Register GetCIFRegByNo(string CIFNo)
        {
            // No ordering is applied, so if several rows share a CIF number, the one returned is
            // whichever the database yields first.
            var CIFLists = context.CIF_Registers.Where(x => x.CIF_Number == CIFNo).Include(x => x.CounterPart).FirstOrDefault();
            return CIFLists;
        }
        public CIF_Register GetCIFRegByNo_CP(string CIFNo,long Counter_Part_Id)
        {
            var CIFLists = context.CIF_Registers.Where(x => x.CIF_Number == CIFNo && x.Counter_Part_Id == Counter_Part_Id).Include(x => x.CounterPart).FirstOrDefault();
            return CIFLists;
        }
        public CIF_Register GetCIFRegByRefId(long RefId, long CounterPartId)
        {
            var CIFLists = context.CIF_Registers.Where(x => x.Ref_Id == RefId & x.Counter_Part_Id ==CounterPartId).Include(x => x.CounterPart).FirstOrDefault();
            return CIFLists;
        }
        public IEnumerable<CIF_Register> GetCIFRegWithCPTypeAllList(long CPType_Id)
        {
            var CIFLists = context.CIF_Registers.Include(x => x.CounterPart).Include(x => x.CounterPart.CounterPart_Type).Where(CifRegs => CifRegs.CounterPart.Counter_Part_TypeId.Equals(CPType_Id));
            return CIFLists;
        }
        public CIF_Register GetCIFRegWithRefNCPType(long RefId, long CPType_Id)
        {
            // Null when the reference has no register under this counterpart type.
            var CIFLists = CIFRegsWithCPType().Where(x => x.Ref_Id == RefId && x.CounterPart.Counter_Part_TypeId == CPType_Id).FirstOrDefault();
            return CIFLists;
        }
        public IList<CIF_Register> GetCIFRegWithRefListNCPType(List<long> RefId, long CPType_Id)
        {
            // Rows with a null Ref_Id are excluded before the list lookup. For example, RefId {5,
            // 9} with type 2 returns registers whose reference is 5 or 9 and whose counterpart has
            // type id 2.
            var CIFLists = CIFRegsWithCPType().Where(x => x.Ref_Id.HasValue && RefId.Contains(x.Ref_Id.Value) && x.CounterPart.Counter_Part_TypeId == CPType_Id).ToList();
            return CIFLists;
        }
        public IList<CIF_Register> GetCIFRegByCIFNumbers(List<string> CIFNumbers)
        {
            var CIFLists = CIFRegsWithCPType().Where(x => CIFNumbers.Contains(x.CIF_Number)).ToList();
            return CIFLists;
        }
        public IList<CIF_Register> GetCIFRegWithCPTypeCodeOfficeAllList()
        {
            // Offices are the head office ("001") and branch ("002") counterpart types.
            var CIFLists = CIFRegsWithCPType().Where(x => x.CounterPart.CounterPart_Type.CounterPartType_Code == "001" || x.CounterPart.CounterPart_Type.CounterPartType_Code == "002").ToList();
            return CIFLists;
        }
        public IList<CIF_Register> GetCIFRegWithCPTypeCodeAllList(string CPType_Code)
        {
            var CIFLists = CIFRegsWithCPType().Where(x => x.CounterPart.CounterPart_Type.CounterPartType_Code == CPType_Code).ToList();
            return CIFLists;
        }
        public IList<CIF_Register> GetCIFByHOCustBranch()
        {
            return CIFRegsOfHOCustBranch().ToList();
        }
        public IList<CIF_Register> GetCIFByHOCustBranch_ByNameOrCif(List<string> CP_Code_List, string param)
        {
            // A row needs a listed counterpart code, and the text must also appear in either its
            // name or its CIF number.
            var CIFLists = CIFRegsOfHOCustBranch().Where(x => CP_Code_List.Contains(x.CounterPart.CP_Code) && (x.Name.Contains(param) || x.CIF_Number.Contains(param))).ToList();
            return CIFLists;
        }
        public IList<CIF_Register> GetCIFByHOCustBranchCusotmerOnly()
        {
            // Returns the customer subset only, leaving out the head office and branch rows that
            // GetCIFByHOCustBranch also returns.
            var CIFLists = CIFRegsWithCPType().Where(x => x.CounterPart.CounterPart_Type.CounterPartType_Code == "003").ToList();
            return CIFLists;
        }
        private IQueryable<CIF_Register> CIFRegsWithCPType()
        {
            // Loading both levels means callers can read CounterPart.CounterPart_Type without
            // another database round trip.
            return context.CIF_Registers.Include(x => x.CounterPart).Include(x => x.CounterPart.CounterPart_Type);
        }
        private IQueryable<CIF_Register> CIFRegsOfHOCustBranch()
        {
            // Head office ("001"), branches ("002") and customers ("003").
            var CPTypeCodes = new List<string> { "001", "002", "003" };
            // The local list is translated into an IN test on the type code within the same query.
            return CIFRegsWithCPType().Where(x => CPTypeCodes.Contains(x.CounterPart.CounterPart_Type.CounterPartType_Code));
        }
    }
}

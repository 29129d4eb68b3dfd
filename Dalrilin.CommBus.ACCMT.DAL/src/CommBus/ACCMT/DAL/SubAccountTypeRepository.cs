/*
 * Looks up SubAccount_Type rows in the ACCMTContext, either as a lightweight projection, as full
 * entities, or as a single row matched by code alone or by code plus master account. The lookups
 * return the first match or null, and the list methods hand back queries that run only when
 * enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.CommBus.ACCMT.DAL;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL;
using Dalrilin.DAL.Interface;
using Unity;
using Dalrilin.CommBus.ACCMT.DAL.Interface;


namespace Dalrilin.CommBus.ACCMT.DAL
{
    public class SubAccountTypeRepository : Dalrilin.DAL.Repositories.BaseRepository<SubAccount_Type>, ISubAccountTypeRepository
    {
        private ACCMTContext context;
                
        public SubAccountTypeRepository([Dependency("ACCMTContext")]IDbContext dbContext)
            : base(dbContext)
        {
            this.context = (ACCMTContext)dbContext;
        }

        public IQueryable GetSubAccTypeList()
        {
            // Projecting to an anonymous type fetches only Id, code and name, and returning the
            // non-generic IQueryable means callers can reach those members only through reflection
            // or dynamic binding.
            var SubAccType = context.SubAccount_Types.Select(
            Acc => new { Acc.Id, Acc.SubAccType_Code, Acc.Name });
            return SubAccType;
        }

        public IEnumerable<SubAccount_Type> GetSubAccTypeAllList()
        {
            // Nothing is read here; each enumeration of the result loads the whole table.
            return context.SubAccount_Types.AsEnumerable();
        }

        public SubAccount_Type GetSubAccTypeByCode(String _SubAcc_TypeCode)
        {
            var subAccType = context.SubAccount_Types.Where(SubAccType => SubAccType.SubAccType_Code.Equals(_SubAcc_TypeCode)).FirstOrDefault();
            return subAccType;

        }

        public Dalrilin.CommBus.ACCMT.DomainModel.SubAccount_Type GetSystemSubAccType(Int64 Acc_Id)
        {
            // Code "000" is treated as the system subtype of a master account; null comes back
            // when that account has none.
            var subAccType = context.SubAccount_Types.Where(SubAccType => SubAccType.SubAccType_Code.Equals("000") & SubAccType.Master_Account_Id.Equals(Acc_Id)).FirstOrDefault();
            return subAccType;

        }

        public SubAccount_Type GetSubAccTypeByCodeAccount(String _SubAcc_TypeCode, Int64 Acc_Id)
        {
            // Code and master account must both match; a code used under other accounts is not
            // returned.
            var subAccType = context.SubAccount_Types.Where(SubAccType => SubAccType.SubAccType_Code.Equals(_SubAcc_TypeCode) & SubAccType.Master_Account_Id.Equals(Acc_Id)).FirstOrDefault();
            return subAccType;

        }
    }
}

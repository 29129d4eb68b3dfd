/*
 * Reads Account_Type rows through the injected context, which is kept as ACCMTContext for its
 * typed sets while the base repository gets the same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Interface;
using Dalrilin.DAL.Repositories;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;

namespace Dalrilin.CommBus.ACCMT.DAL
{
	public class AccountTypeRepository : BaseRepository<Account_Type>, IAccountTypeRepository
	{
		private ACCMTContext context;

		public AccountTypeRepository([Dependency("ACCMTContext")] IDbContext dbContext)
			: base(dbContext)
		{
			// The cast throws InvalidCastException if the registered context is any other
			// IDbContext implementation.
			context = (ACCMTContext)dbContext;
		}

		public IQueryable GetAccTypeList()
		{

			// Callers get a non-generic IQueryable of an anonymous type with only these four
			// columns, run when enumerated.
			var _Acc_Type = from AccType in context.Account_Types select new {AccType.Id,AccType.AccType_Code,AccType.Name,AccType.Description };

			return _Acc_Type;
		}

		public IEnumerable<Account_Type> GetAccTypeAllList()
		{

			var _Acc_Type = context.Account_Types.AsEnumerable();

			return _Acc_Type;
		}

		public Account_Type GetAccTypeByCode(string _Acc_TypeCode)
		{

			// Returns null when no code matches; with no ordering, duplicates give whichever row
			// comes first.
			var _Acc_Type = context.Account_Types.Where(AccType => AccType.AccType_Code.Equals(_Acc_TypeCode)).FirstOrDefault();

			return _Acc_Type;
		}

	}
}

/*
 * Reads Master_Account rows through the ACCMTContext. The filtered lookups and
 * FindByIdIncludeRelations eagerly load Cif_Reg, Acc_Type and SubAccountTypes with Entity
 * Framework Include, so those navigation properties are filled once the query runs; GetAccList and
 * GetAccAllList skip these includes.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Unity;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL;
using Dalrilin.DAL.Interface;
using Dalrilin.DAL.Repositories;
using Dalrilin.CommBus.ACCMT.DAL.Interface;

namespace Dalrilin.CommBus.ACCMT.DAL
{
	public class MasterAccountRepository : BaseRepository<Master_Account>, IMasterAccountRepository
	{
		private ACCMTContext context;

		public MasterAccountRepository([Dependency("ACCMTContext")] IDbContext dbContext)
			: base(dbContext)
		{
			context = (ACCMTContext)dbContext;
		}

		public IQueryable GetAccList()
		{
			// Nothing is fetched until the caller enumerates this untyped query.
			var _Acc = from Acc in context.Accounts select Acc;

			return _Acc;
		}


		public IEnumerable<Master_Account> GetAccAllList()
		{

			// AsEnumerable moves later LINQ to memory, so a caller's filter runs only after every
			// account is loaded.
			var _Acc = context.Accounts.AsEnumerable();

			return _Acc;
		}

		public IList<Master_Account> GetAccListByCIF(string CIFNo)
		{


			IList<Master_Account> _Acc = 
				context.Accounts.Where(b => b.CIFNumber == CIFNo)
				.Include(b => b.Cif_Reg)
				.Include(b => b.Acc_Type)
				.Include(b => b.SubAccountTypes).ToList();

			return _Acc;
		}

		public Master_Account GetAccForAccountType(string CIFNo, string CurrCode, string Acc_Type_Code)
		{


			// The & operator joins the three conditions as AND in the translated query; no match
			// returns null, and with no ordering the database decides which match comes first.
			var _Acc = context.Accounts.Where(b => b.CIFNumber == CIFNo & b.Acc_Type.AccType_Code == Acc_Type_Code & b.Currency_Code == CurrCode)
				.Include(b => b.Cif_Reg)
				.Include(b => b.Acc_Type)
				.Include(b => b.SubAccountTypes)
				.FirstOrDefault();

			return _Acc;
		}

		public IList<Master_Account> GetAccListByCIFList(string CIFNo, List<string> CurrCode, string Acc_Type_Code)
		{

			// CurrCode.Contains becomes an IN list over the given codes, so an empty list matches
			// no account.
			IList<Master_Account> _Acc = context.Accounts.Where(b => b.CIFNumber == CIFNo & b.Acc_Type.AccType_Code == Acc_Type_Code & CurrCode.Contains(b.Currency_Code))
				.Include(b => b.Cif_Reg)
				.Include(b => b.Acc_Type)
				.Include(b => b.SubAccountTypes).ToList();

			return _Acc;
		}

		public Master_Account FindByIdIncludeRelations(long id)
		{
			// Returns null for an unknown id and throws if more than one row has that Id.
			var _Acc = context.Accounts
				.Include(b => b.Cif_Reg)
				.Include(b => b.Acc_Type)
				.Include(b => b.SubAccountTypes)
				.SingleOrDefault(a => a.Id == id);

			return _Acc;
		}

	}
}

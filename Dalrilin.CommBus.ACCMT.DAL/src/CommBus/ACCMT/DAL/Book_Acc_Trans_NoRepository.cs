/*
 * Looks up Book_AccTrans_No rows through the ACCMTContext, either by reference transaction code or
 * by ticket.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL;
using Dalrilin.DAL.Interface;
using Dalrilin.DAL.Repositories;
using Dalrilin.CommBus.ACCMT.DAL.Interface;

namespace Dalrilin.CommBus.ACCMT.DAL
{
	public class Book_Acc_Trans_NoRepository : BaseRepository<Book_AccTrans_No>, IBook_AccTrans_NoRepository
	{
		private ACCMTContext context;

		public Book_Acc_Trans_NoRepository([Dependency("ACCMTContext")] IDbContext dbContext)
			: base(dbContext)
		{
			context = (ACCMTContext)dbContext;
		}

		public IList<Book_AccTrans_No> GetBookAccTransNoByTransCode(string _TransCode)
		{
			// Sorted descending, so element 0 holds the largest AccTrans_No; an unknown code
			// yields an empty list.
			IList<Book_AccTrans_No> _BookAccTransNo = context.Book_AccTransNo.Where(b => b.RefTrans_Code == _TransCode).OrderByDescending(o => o.AccTrans_No).ToList();
				
			return _BookAccTransNo;
		}

		public Book_AccTrans_No GetBookAccTransNoByTicket(Guid _TicketId)
		{
			// TicketId is compared as a string, so the Guid becomes its hyphenated ToString form;
			// a stored value in another layout, such as with braces, will not match, and no match
			// returns null.
			Book_AccTrans_No _BookAccTransNo = context.Book_AccTransNo.Where(f => f.TicketId == _TicketId.ToString()).FirstOrDefault();

			return _BookAccTransNo;
		}

	}
}

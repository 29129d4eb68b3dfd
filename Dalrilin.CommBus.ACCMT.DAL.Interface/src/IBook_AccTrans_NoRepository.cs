/*
 * Declares Book_AccTrans_No lookups over IRepository<Book_AccTrans_No>: a list by transaction
 * code, or one record by Guid ticket.
 */
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL.Interface.Repositories;
using System;
using System.Collections.Generic;

namespace Dalrilin.CommBus.ACCMT.DAL.Interface
{
    public interface IBook_AccTrans_NoRepository : IRepository<Book_AccTrans_No>
    {
        IList<Book_AccTrans_No> GetBookAccTransNoByTransCode(string _TransCode);
        /// <summary>
        /// Returns a single record, so the contract expects at most one match per ticket.
        /// </summary>
        Book_AccTrans_No GetBookAccTransNoByTicket(Guid _TicketId);
    }
}

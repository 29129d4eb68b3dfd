/*
 * Issues and removes transaction numbers per transaction code, each tied to a ticket id. A new
 * number is one more than the number on the first record the repository returns for the code, or 1
 * when there is none. Each change is written at once through the repository's own Save rather than
 * a committed unit of work. Deleting looks up the row by ticket and saves only when one is found.
 */
using Dalrilin.BLL;
using Dalrilin.CommBus.ACCMT.BLL.Interface;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.DomainModel;
using Dalrilin.Exception;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;


namespace Dalrilin.CommBus.ACCMT.BLL
{

    public class BookTransNoService : PagingService, IBookAccTransNoService
    {
        private readonly IBook_AccTrans_NoRepository m_BookAccTransNoRepository;
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;

        #region CONSTRUCTOR

        public BookTransNoService(IBook_AccTrans_NoRepository BookAccTransNoRepository, [Unity.Dependency("ACCMTContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            this.m_BookAccTransNoRepository = BookAccTransNoRepository;

            this.m_unitOfWorkFactory = unitOfWorkFactory;
        }

        #endregion CONSTRUCTOR

        #region FUNCTIONS

        public Book_AccTrans_No GetBookTransNo(long id)
        {
            return this.m_BookAccTransNoRepository.FindById(id);
        }

        public Book_AccTrans_No CreateNewBookTransNo(string transcode, Guid ticketid)
        {
            // The repository may return null here; that case is turned into an empty list below.
            IList<Book_AccTrans_No> _trans= m_BookAccTransNoRepository.GetBookAccTransNoByTransCode(transcode);

            Book_AccTrans_No _accTrans = new Book_AccTrans_No();
            _accTrans.RefTrans_Code = transcode;
            // The Guid is kept in its string form.
            _accTrans.TicketId = ticketid.ToString();

            if (_trans == null)
                _trans = new List<Book_AccTrans_No>();

            // Example: if the first returned record holds 7, the new number is 8; with no records
            // for the code it starts at 1.
            if (_trans.Count == 0)
                _accTrans.AccTrans_No = 1;
            else
                _accTrans.AccTrans_No = (_trans.First().AccTrans_No + 1);

            this.m_BookAccTransNoRepository.Create(_accTrans);
            // Save writes the new row immediately, so the caller gets back a persisted record.
            this.m_BookAccTransNoRepository.Save();

            return _accTrans;
        }

        public void DeleteBookTransNo(Guid ticketid)
        {
            Book_AccTrans_No _trans = m_BookAccTransNoRepository.GetBookAccTransNoByTicket(ticketid);

            // An unknown ticket is a no-op, with no delete and no Save.
            if (_trans != null)
            {
                m_BookAccTransNoRepository.Delete(_trans);
                this.m_BookAccTransNoRepository.Save();
            }
        }

        #endregion FUNCTIONS
    }

}

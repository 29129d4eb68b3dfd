using Dalrilin.CommBus.ACCMT.DomainModel;
using System;

namespace Dalrilin.CommBus.ACCMT.BLL.Interface
{
    /// <summary>
    /// Running booking numbers per transaction code.
    /// </summary>
    public interface IBookAccTransNoService
    {
        Book_AccTrans_No GetBookTransNo(long id);
        Book_AccTrans_No CreateNewBookTransNo(string transcode, Guid ticketid);
        void DeleteBookTransNo(Guid ticketid);
    }
}

/*
 * Adds an untyped query and a full list of RefForm rows, the menu screens that roles reach through
 * AuthForm.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrilin.DomainModel.Application_Management;

namespace Dalrilin.DAL.Interface.Repositories.Application_Management
{
    public interface IRefFormRepository : IRepository<RefForm>
    {
        IQueryable GetRefFormList();

        IList<RefForm> GetRefFormAllList();
    }
}

/*
 * Reads offices: all of them, one by office code, or those whose RefOfficeId is in a given id
 * list. RefOfficeRepository implements it on AMContext.
 */
using System.Collections.Generic;
using Dalrilin.DomainModel.Organization;

namespace Dalrilin.DAL.Interface.Repositories.Organization
{
    public interface IRefOfficeRepository : IRepository<RefOffice>
    {
        IList<RefOffice> GetRefOfficeAllList();

        RefOffice GetRefOfficeByCode(string officeCode);

        IList<RefOffice> GetRefOfficeByListId(List<long> refOfficeIds);
    }
}

using System.Collections.Generic;
using Dalrilin.DomainModel.Organization;

namespace Dalrilin.DAL.Interface.Repositories.Organization
{
    /// <summary>
    /// Repository of transaction types (RefTransTypeRepository).
    /// </summary>
    public interface IRefTransType : IRepository<RefTransType>
    {
        IList<RefTransType> GetTransList();
    }
}

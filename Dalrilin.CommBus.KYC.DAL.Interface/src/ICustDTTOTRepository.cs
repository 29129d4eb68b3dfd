using Dalrilin.CommBus.KYC.DomainModel;
using Dalrilin.DAL.Interface.Repositories;

namespace Dalrilin.CommBus.KYC.DAL.Interface
{
    /// <summary>
    /// Watch-list (DTTOT) entries, looked up by identity number.
    /// </summary>
    public interface ICustDTTOTRepository : IRepository<CustDTTOT>
    {
        CustDTTOT GetCustDttotByIDNo(string id);
    }
}

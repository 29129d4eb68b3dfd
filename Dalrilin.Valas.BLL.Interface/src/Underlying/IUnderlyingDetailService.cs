/*
 * Declares create, update and delete for Underlyings_Detail rows, and lookups by id, by
 * transaction number, or as a list under one header id.
 */
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.Underlying;

namespace Dalrilin.Valas.BLL.Interface.Underlying
{
    public interface IUnderlyingDetailService
    {
        Underlyings_Detail Create(Underlyings_Detail data);

        Underlyings_Detail GetUnderlyingById(long ID);

        Underlyings_Detail GetUnderlyingByTrxNo(string TRXNO);

        List<Underlyings_Detail> GetUnderlyingByHeaderId(long ID);

        void Update(Underlyings_Detail data);

        void Delete(Underlyings_Detail data);
    }
}

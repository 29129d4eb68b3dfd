/*
 * Declares fetch by id or by date, create (returning the row), update and delete for RateInput
 * rows.
 */
using System;
using Dalrilin.Valas.DomainModel.Underlying;

namespace Dalrilin.Valas.BLL.Interface.Underlying
{
    public interface IRateInputService
    {
        RateInput FindById(long Id);

        RateInput FindByDate(DateTime date);

        RateInput CreateRate(RateInput data);

        void UpdateRate(RateInput data);

        void DeleteRate(RateInput data);
    }
}

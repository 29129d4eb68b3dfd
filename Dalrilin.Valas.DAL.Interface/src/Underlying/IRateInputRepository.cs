/*
 * Repository contract for RateInput that adds a lookup returning a single RateInput for a given
 * DateTime.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.Underlying;
using System;

namespace Dalrilin.Valas.DAL.Interface.Underlying
{
    public interface IRateInputRepository : IRepository<RateInput>
    {
        RateInput FindByDate(DateTime date);
    }
}

/*
 * Declares an internal class with no members, giving nothing callable.
 */
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Dalrilin.DAL.Interface.Repositories;
using System.Linq.Expressions;

namespace Dalrilin.Valas.DAL.Interface.InternationalTrans
{
    class ITrx_International_TaskAssignment_DRepository
    {
    }
}

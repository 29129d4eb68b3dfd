/*
 * Declares an internal class with no members, giving nothing callable.
 */
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Dalrilin.DAL.Interface.Repositories;
using System.Linq.Expressions;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    class ITrx_Local_TaskAssignment_DRepository
    {
    }
}

/*
 * Extends IRepository<Locking_Limit_Usage> with two list queries: one by transaction date, two
 * currency codes and an office id, and one by a reference id.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Collections.Generic;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface ILocking_Limit_UseRepository : IRepository<Locking_Limit_Usage>
    {
        IList<Locking_Limit_Usage> GetLimitListByDate(DateTime TransDate, string basecurrcode, string currcode,long officeid);
        IList<Locking_Limit_Usage> GetLimitListByRef_Id(long RefId);
    }
}

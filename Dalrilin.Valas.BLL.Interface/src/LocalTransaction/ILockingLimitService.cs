/*
 * Declares the contract for Locking_Limit_Usage records: reading one by id, getting a decimal
 * limit for a date, a currency pair and an office, using limits, and deleting by a reference id.
 */
using System;
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface ILockingLimitService
    {
        Locking_Limit_Usage getLockingLimit(long Id);

        decimal getLastLockLimitByDate(DateTime TransDT, String BaseCurrCode, String CurrCode, decimal current_lockLimitset, long refofficeid);

        /// <summary>
        /// LockingLimitUsed maps string keys to decimal amounts, all passed together with one
        /// RefId, date and office.
        /// </summary>
        void UsingLockLimit(DateTime TransDT, Dictionary<string, decimal> LockingLimitUsed, long RefId, string kodeoffice, long refofficeid);

        void DeleteLockLimitByRefId(long RefId);
    }
}

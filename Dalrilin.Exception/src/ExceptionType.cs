/*
 * Lists general failure kinds; each name is also the resource key for CustomException's message.
 */
using System;

namespace Dalrilin.Exception
{
    public enum ExceptionType
    {
        DbException = 0
       , ConcurrencyModified = 1
       , ConcurrencyDeleted = 2
       , DeletedByOtherUser = 3
       , RetryLimit = 4
       , TaskTakenByOtherUser = 5
       , TaskNotFound = 6
       ,TaskHasClose = 7
    }
}

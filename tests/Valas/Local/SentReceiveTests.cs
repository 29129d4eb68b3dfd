using System;
using System.Collections.Generic;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Xunit;

namespace Dalrilin.Tests.Valas.Local
{
    [Collection(LocalValas.Collection)]
    public class SentReceiveTests
    {
        internal static TrxBN_SentReceive Notes(long parentId, long officeId = 1)
        {
            return new TrxBN_SentReceive
            {
                Ref_Parent_Id = parentId, SentRecv_OfficeId = officeId, DtmCrt = DateTime.Now,
                TrxBN_SentRecvD = new List<TrxBN_SentReceiveD> { new TrxBN_SentReceiveD { Curr_Code = "USD", Amount_SentRecv = 100 } }
            };
        }
    }
}

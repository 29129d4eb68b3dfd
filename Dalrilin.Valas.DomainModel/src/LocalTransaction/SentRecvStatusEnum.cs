namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    /// <summary>
    /// TrxBN_SentReceiveStatus.Status: a record is created at 1, opened at 2, closed at 3 and
    /// cancelled at 4 (BNSentReceiveService); only the open state is named by the code.
    /// </summary>
    public enum SentRecvStatusEnum
    {
        Open = 2
    }
}

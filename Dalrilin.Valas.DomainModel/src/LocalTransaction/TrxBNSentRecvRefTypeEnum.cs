namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    /// <summary>
    /// TrxBN_SentReceive.Ref_Type values of the cash-drawer sends and receives. Nothing in the
    /// code fixes these numbers (other ref types stored: 9 and 14); they follow declaration order.
    /// </summary>
    public enum TrxBNSentRecvRefTypeEnum
    {
        SellCashDrawer = 1,
        BuyCashDrawer = 2
    }
}

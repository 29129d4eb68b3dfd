namespace Dalrilin.CommBus.ACCMT.DomainModel
{
    /// <summary>
    /// Names the posting code gives to Account_Transaction.Status. The numbers are those of
    /// Status_BankNote (1 in stock, 2 will come in, 3 will go out, 4 out of stock), which the
    /// pieces that write plain numbers use for the same legs.
    /// </summary>
    public enum Acc_Trans_Status
    {
        Release = 1,
        Kredit = 2,
        Debet = 4,
        Cancel = 4
    }

    public enum EStatusAccTrans
    {
        Available = 1,
        Recieved = 2,
        AvailablePairing = 3,
        Pairing = 4
    }

    public enum StatusMataUangOfficeTrans
    {
        ON_HAND = 1,
        IN_COUNTERPART_STOCK = 2,
        TO_COUNTERPART = 3,
        AFTER_CUTOFF = 4
    }

    /// <summary>
    /// A cash drawer approval writes the cashier leg as Finance and the teller leg as Teller; the
    /// teller's receipt moves them to Complete and Confirm, as a send moves 3 to 4 and a receipt
    /// 2 to 1.
    /// </summary>
    public enum CashDrawerStatus
    {
        Confirm = 1,
        Teller = 2,
        Finance = 3,
        Complete = 4
    }

    public static class Common_Struct
    {
        /// <summary>
        /// Office buy/sell requests: the sending leg waits as SentRequest (3) and the receiving
        /// leg as ReceiveRequest (2) until each is confirmed (4 and 1).
        /// </summary>
        public enum RecordStatusACCMT
        {
            ConfirmReceiveRequest = 1,
            ReceiveRequest = 2,
            SentRequest = 3,
            ConfimSendRequest = 4
        }
    }
}

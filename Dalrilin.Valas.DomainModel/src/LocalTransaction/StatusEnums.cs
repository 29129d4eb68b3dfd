namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    /// <summary>
    /// Desk step status of a local transaction (TrxLocalHStatus.FrontdeskStat, CheckValasStat,
    /// PnyrhanValasStat). Both closed states are 3, as the RefTrans repository compares them.
    /// </summary>
    public enum TrxDeskStatuses
    {
        NewTrx = 1,
        ClosedbyTeller = 3,
        ClosedbyChecker = 3
    }

    /// <summary>
    /// TrxLocalH.IsAssigned: 0 until the transaction is put in a local task assignment (then 1).
    /// </summary>
    public enum MyTaskStatuses
    {
        NotAssigned = 0
    }

    /// <summary>
    /// Front-desk states shown in monitoring (TrxLocalHStatus.FrontdeskStat 0, 1 and 2).
    /// </summary>
    public enum TL_SELL_CASH_FRONTDESK_STATUS
    {
        NEW = 0,
        INPROGRESS = 1,
        CLOSED = 2
    }

    /// <summary>
    /// TrxBN_SentReceive.Ref_Type of the bank-note movements tied to a local buy.
    /// </summary>
    public enum BN_REF_TYPE
    {
        REF_WEBUY = 9,
        REF_WEBUY_FINANCE_MADIUN = 14
    }

    /// <summary>
    /// TrxBN_SentReceive.SentRecv_Type: BNSentReceiveService writes 1 for a sent record and 2 for
    /// a received one.
    /// </summary>
    public enum BN_SENT_RECV_TYPE
    {
        RECEIVE = 2
    }

    /// <summary>
    /// PaymentStatus of payment receipts and orders: new, opened by a teller, approved.
    /// </summary>
    public enum Trans_Status
    {
        NEW = 1,
        OPEN = 2,
        Approved = 3
    }

    /// <summary>
    /// Payment source: REMITTANCE (receipts) is source 1 and ORDER source 2 in PaymentUnion.
    /// </summary>
    public enum Type_Payment
    {
        RECEIVE = 0,
        REMITTANCE = 1,
        ORDER = 2
    }

    /// <summary>
    /// Values of TrxPaymentMethod (a string column), as TrxPaymentReceiveH and TrxPaymentOrderH
    /// name them.
    /// </summary>
    public static class Type_PaymentMethod
    {
        public const string CASH = TrxPaymentReceiveH.TRX_PAYMENT_METHOD_CASH;
        public const string TRANSFER = TrxPaymentReceiveH.TRX_PAYMENT_METHOD_TRANSFER;
    }
}

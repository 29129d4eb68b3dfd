using System;

namespace Dalrilin.CommBus.ACCMT.DomainModel
{
    public static class Common_DB_Conts
    {
        /// <summary>
        /// Account_Transaction.Status of the two legs of a move: the leg giving stock is Cancel
        /// (4, Status_BankNote.Out_Stock), the leg taking it is Complete (1, In_Stock).
        /// </summary>
        public enum Account_Trans_Status
        {
            Complete = 1,
            Cancel = 4
        }

        /// <summary>
        /// Trans_TypeCode values, the same codes as System_TrxType_Code.
        /// </summary>
        public static class newTransType
        {
            public const String RemitanceBeli = System_TrxType_Code.RemitanceNewOrderBuy_Type_Code;
            public const String FeeBarter = System_TrxType_Code.FeeBarter;
            public const String FeeBarterExecution_IDR = System_TrxType_Code.FeeBarterExecution;
            public const String Convertcurr = System_TrxType_Code.CurrencyConversion;
        }
    }
}

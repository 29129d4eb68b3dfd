namespace Dalrilin.CommBus.ACCMT.DomainModel.Helper.Financial
{
    public static class CashHelper
    {
        /// <summary>
        /// Account_Transaction.Status values that make up cash in an office: the same 1, 3 and 4
        /// that the stock queries add up (status 2, stock still on its way in, is left out).
        /// </summary>
        public enum IsStockStatus
        {
            NonUsed = 1,
            OnProgress = 3,
            Used = 4
        }
    }
}

namespace Rdm.ValasMovement
{
    /// <summary>
    /// Account_Transaction.Status values as the office stock balance reads them: the current
    /// balance adds MIDownload, Reconciled and WillIn (statuses 1, 3 and 4, the cash rule of the
    /// stock queries); WillOut (2) is shown as the will-in figure and Reconciled (3) as the
    /// will-out figure, as Status_BankNote names them.
    /// </summary>
    public enum OfficeTransactionStatus
    {
        MIDownload = 1,
        WillOut = 2,
        Reconciled = 3,
        WillIn = 4
    }
}

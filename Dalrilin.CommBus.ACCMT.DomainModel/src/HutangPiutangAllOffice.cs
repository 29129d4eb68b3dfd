/*
 * Two plain result shapes with no mapping attributes. HutangPiutangAllOffice holds CASH and HP
 * amounts per CIF, office and currency; DetailRekap holds one balance per currency and CIF.
 */
#region NAMESPACES
#endregion

namespace Dalrilin.CommBus.ACCMT.DomainModel
{
    #region CLASS

    public class HutangPiutangAllOffice
    {
        public string CIFNumber { get; set; }
        public string Nama { get; set; }
        public string Tipe { get; set; }
        public decimal CASH { get; set; }
        public decimal HP { get; set; }
        public string Office_Code { get; set; }
        public string Currency_Code { get; set; }
    }

    public class DetailRekap
    {
        public string CurrCode { get; set; }
        public string CIFNumber { get; set; }
        public string Nama { get; set; }
        public string Tipe { get; set; }
        public decimal Balance { get; set; }
        /// <summary>
        /// Filled by whoever builds the object; nothing in this class rounds Balance.
        /// </summary>
        public decimal BalanceRounded { get; set; }
        public string Office_Code { get; set; }
    }
    #endregion
}

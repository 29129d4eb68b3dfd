/*
 * Result shapes and entities for office stock. StockOffice_ByStatement holds statement balances
 * per currency, office and CIF, and StockDealing_ByCurrCode holds a balance per currency.
 * OfficeAsset_Init, StockSheetNotes and OfficeBankNoteStock_Init are BaseEntity entities with
 * database-generated Int64 keys, and OfficeStock_Info summarises stock, limits and IDR values for
 * one currency.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.DomainModel;


namespace Dalrilin.CommBus.ACCMT.DomainModel
{
    /// <summary>
    /// Uses the same balance names as EOD_RekapValas but has no LAST_REKAP or date strings, and
    /// adds LOCKING_CASH, LOCKING_OTW and WILL_OUT_STOCK. No mapping between the two classes is
    /// defined in this file.
    /// </summary>
    public class StockOffice_ByStatement
    {
        public Decimal REKAP { get; set; }
        public Decimal CASH { get; set; }
        public Decimal OTW_STOCK { get; set; }
        public Decimal HUTANG_HO { get; set; }
        public Decimal OTW_STOCKHO { get; set; }
        public Decimal HUTANG_PIUTANG_EKS { get; set; }
        

        public String Curr_Code { get; set; }
        public String Office_Code { get; set; }
        public String CIFNumber { get; set; }
        public Int64 CIFRegId { get; set; }

        public Decimal AGENT_BALANCE { get; set; }
        public Decimal RANGER_BALANCE { get; set; }
        public Decimal TT_BALANCE { get; set; }

        public Decimal LOCKING_CASH { get; set; }
        public Decimal LOCKING_OTW { get; set; }
        public Decimal WILL_OUT_STOCK { get; set; }
    }

    public class StockDealing_ByCurrCode
    {
        public Decimal Balance { get; set; }

        public String Curr_Code { get; set; }
    }

    /// <summary>
    /// No field carries Required, so CurrCode may be null; only its length is capped at 20.
    /// </summary>
    public class OfficeAsset_Init : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public Int64 Id { get; set; }

        [StringLength(20)]
        public String CurrCode { get; set; }
        public Decimal Qty { get; set; }
        public Decimal Rate_US { get; set; }
        public Decimal Total_US { get; set; }

        public String Notes { get; set; }
        public Boolean IsActive { get; set; }
    }

    public class StockSheetNotes : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public Int64 Id { get; set; }

        /// <summary>
        /// Capped at seven characters, while EOD_RekapValas allows thirty for Office_Code, so
        /// longer office codes fit there but fail validation here.
        /// </summary>
        [Required, StringLength(7)]
        public String OfficeCode { get; set; }

        [Required, StringLength(20)]
        public String CurrencyCode { get; set; }

        /// <summary>
        /// A single Int64 id with no foreign-key attribute; IsAgent is the field stored beside it.
        /// </summary>
        public Int64 CustOrAgentId { get; set; }

        public Boolean IsAgent { get; set; }

        [StringLength(60)]
        public String TransRefCode { get; set; }

        public String TransNote { get; set; }

        [StringLength(10)]
        public String CompanyName { get; set; }

        public Boolean IsPriority { get; set; }
    }

    public class OfficeBankNoteStock_Init : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public Int64 Id { get; set; }

        /// <summary>
        /// Unlike Master_Account.Cif_Reg_Id, this id has no ForeignKey attribute or navigation
        /// property.
        /// </summary>
        public Int64 CifRegId { get; set; }

        [Required, StringLength(7)]
        public String CIFNumber { get; set; }

        [StringLength(7)]
        public String OfficeCode { get; set; }

        public String TransRefCode { get; set; }

        public Decimal Balance { get; set; }

        /// <summary>
        /// Non-nullable DateTime, so an unset value is DateTime.MinValue rather than null.
        /// </summary>
        public DateTime InitDate { get; set; }

        [StringLength(10)]
        public String CompanyName { get; set; }
    }

    public class OfficeStock_Info
    {
        public String CurrCode { get; set; }
        public Decimal Office_Stock { get; set; }
        public Decimal OTW { get; set; }
        public Decimal Limit_Sell { get; set; }
        public Decimal Lock_Limit { get; set; }
        public Decimal Stock_IDR { get; set; }
        public Decimal OTW_Stock_IDR { get; set; }
        public Decimal EstimasiStock_IDR { get; set; }


    }
}

/*
 * A plain data class that pairs a date and an office code with two decimal amounts, IDR_Amount and
 * InitBankNoteOffice_Amount.
 */
using System;

namespace Dalrilin.Valas.DomainModel
{
    public class IDRPositionDetail
    {
        public DateTime IDRPosition_Date { get; set; }
        public decimal IDR_Amount { get; set; }
        public decimal InitBankNoteOffice_Amount { get; set; }
        public string OfficeCode { get; set; }
    }
}

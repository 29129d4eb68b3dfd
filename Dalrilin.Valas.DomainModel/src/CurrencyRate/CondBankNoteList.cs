/*
 * Plain data carrier, with no mapping attributes and no base class, that pairs a currency code
 * with a base currency code and holds sell and buy discounts, a description and two condition ids.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.CurrencyRate
{
    /// <summary>
    /// CondBankNoteList
    /// </summary>
    public class CondBankNoteList
    {
        public Int64 CurrRateBankNoteCondId { get; set; }
        public Int64 BankNoteCondId { get; set; }
        public string currcode { get; set; }
        public string basecurrcode { get; set; }
        public decimal DiscSell { get; set; }
        public decimal DiscBuy { get; set; }
        public string Desc { get; set; }
    }
}

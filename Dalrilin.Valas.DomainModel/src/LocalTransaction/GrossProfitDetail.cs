/*
 * Holds one office's gross-profit figures for a summary date: IDR position, foreign-currency
 * stock, total, difference and two recap differences. Each decimal or date value is paired with a
 * string meant for display. The class has no mapping attributes and no base class.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Dalrilin.DomainModel;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class GrossProfitDetail
    {
        public string OfficeCode { get; set; }
        public DateTime SummaryDate { get; set; }
        /// <summary>
        /// SummaryDateView and FormatSummaryDate are plain strings that nothing here derives from
        /// SummaryDate, so code that sets the date must fill them as well.
        /// </summary>
        public string SummaryDateView { get; set; }
        public string FormatSummaryDate { get; set; }
        public decimal PosisiIDR { get; set; }
        /// <summary>
        /// Each View string is likewise independent of its decimal and goes stale if only the
        /// number changes.
        /// </summary>
        public string PosisiIDRView { get; set; }
        public decimal StockValas { get; set; }
        public string StockValasView { get; set; }
        public decimal Total { get; set; }
        public string TotalView { get; set; }
        public decimal Selisih { get; set; }
        public string SelisihView { get; set; }
        public decimal RekapSelisih { get; set; }
        public string RekapSelisihView { get; set; }
        public decimal RekapSelisihNCalculate { get; set; }
        public string RekapSelisihNCalculateView { get; set; }
    }//end-GrossProfitDetail
}

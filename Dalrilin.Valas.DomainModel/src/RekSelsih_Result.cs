/*
 * A result shape that pairs a list of SelisihData rows, each with an office code, date text,
 * currency code and amount, with an ErrorCode and an ErrorMessage.
 */
using System;
using System.Collections.Generic;

namespace Dalrilin.Valas.DomainModel
{
    public class RekapSelisih_Result
    {
        public List<SelisihData> RekapSelisih { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class SelisihData
    {
        public string Office_Code { get; set; }
        public string TglSelisih { get; set; }
        public string Curr_Code { get; set; }
        public Decimal Amount { get; set; }
    }
}

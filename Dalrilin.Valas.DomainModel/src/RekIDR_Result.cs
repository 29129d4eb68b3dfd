/*
 * A result shape that pairs a list of RekapData rows, each with an office code, date text and
 * amount, with an ErrorCode and an ErrorMessage.
 */
using System;
using System.Collections.Generic;

namespace Dalrilin.Valas.DomainModel
{
    public class RekapIDR_Result
    {
        public List<RekapData> Rekaps { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class RekapData
    {
        public string Office_Code { get; set; }
        public string TglRekap { get; set; }
        public Decimal Amount { get; set; }
    }

}

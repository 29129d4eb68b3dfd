/*
 * Two carriers for remittance quantities. One holds office, customer, type and currency together
 * with both QTY and Exec_QTY; the other holds only Exec_QTY. The two share the RemitanceDId field.
 */
using System;

namespace Dalrilin.CommBus.ACCMT.DomainModel
{
    public class Remitance_Balance_Unex_QTY
    {
        public String OfficeCode { get; set; }
        public Int64 CustId { get; set; }
        public String Trx_typeCode { get; set; }
        public String Curr_Code { get; set; }
        public Int64 RemitanceDId { get; set; }
        public Decimal QTY { get; set; }
        public Decimal Exec_QTY { get; set; }
    }

    public class Remitance_Balance_Exec_QTY
    {
        public Int64 RemitanceDId { get; set; }
        public Decimal Exec_QTY { get; set; }
    }

}

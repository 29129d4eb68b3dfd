/*
 * Flat holder, with no mapping attributes and no base class, that gathers one payment's details
 * into a single shape. These cover its id, number, type and source, request date and amount,
 * status as a number and as text, customer, method, requester and paid amount.
 */
using System;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class PaymentUnion
    {
        public long PaymentId { get; set; }
        public string PaymentNo { get; set; }
        public int PaymentTypeNumber { get; set; }
        public string PaymentSourceType { get; set; }
        public int PaymentSourceTypeNumber { get; set; }
        public DateTime RequestDate { get; set; }
        public decimal ReqAmt { get; set; }
        public int PaymentStatus { get; set; }
        public string PaymentStatusView { get; set; }
        public long CustId { get; set; }
        public string PaymentMethod { get; set; }
        public string ReqByUsername { get; set; }
        public decimal PaymentAmt { get; set; }
    }
}

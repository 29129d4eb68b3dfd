/*
 * Reads payment order headers from the ValasContext and builds new payment order numbers. The
 * constructor keeps the injected context, cast to ValasContext, in a field. Every query runs
 * against its TrxPaymentOrderHs set and is materialised with ToList or FirstOrDefault before
 * returning. The list queries combine filters on payment type, status, order number, customer,
 * office, date range and username. The number generator keeps querying the same set until it finds
 * a number that no stored header has.
 */
using Dalrilin.DAL;
using Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DAL.LocalTransaction
{
    public class PaymentOrderRepository : BaseRepository<TrxPaymentOrderH>, IPaymentOrderRepository
    {
        /// <summary>
        /// Same context object that is given to the base class, kept typed so the queries can reach
        /// TrxPaymentOrderHs directly.
        /// </summary>
        ValasContext context;
        public PaymentOrderRepository([Dependency("ValasContext")] IDbContext dbContext) : base(dbContext) 
        {
            // The cast throws InvalidCastException if the named registration resolves to a context
            // of another type.
            context = (ValasContext)dbContext;
        }

        /// <summary>
        /// Builds a number from "PO", a yyyyMMddHHmmss stamp of the current local time moved back 5
        /// to 60 seconds, and an unpadded run number from 1 to 998, so results are 17 to 19
        /// characters long.
        /// </summary>
        public string GetPaymentOrderNumber()
        {
            DateTime today = DateTime.Now;
            Random rnd = new Random();
            double myMin = -5;
            double myMax = -60;

            // myMax - myMin is -55 and NextDouble lies in [0, 1), so the value lies in (-60, -5]
            // and rounds to a whole number from -60 to -5. For NextDouble 0.2 it is 0.2 * -55 - 5
            // = -16, so the stamp is taken 16 seconds before now.
            double bulan = Math.Round((rnd.NextDouble() * (myMax - myMin) + myMin));
            int number = 1;
            int maxvalue = 999;
            // Next excludes its upper bound, so the run number is 1 to 998.
            int rndrun = rnd.Next(number, maxvalue);

            string reqnotext = string.Format("PO{0}",string.Format("{0:yyyyMMddHHmmss}", today.AddSeconds(bulan)));
            // Run number 7 gives a 17-character number, and 512 gives a 19-character one.
            string reqno_max = string.Format("{0}{1}", reqnotext, rndrun);

            // Equals on the number column is an exact match, and null comes back when no header
            // has it, which ends the loop.
            var cekdata = context.TrxPaymentOrderHs.Where(x => x.TrxPaymentOrderNo.Equals(reqno_max)).Select(p => p.TrxPaymentOrderNo).FirstOrDefault();

            // Each pass keeps the same base time but draws a new offset and run number, then
            // checks again. The loop ends only once a candidate matches no stored header.
            while (!string.IsNullOrEmpty(cekdata))
            {
                bulan = Math.Round((rnd.NextDouble() * (myMax - myMin) + myMin));
                rndrun = rnd.Next(number, maxvalue);
                reqnotext = string.Format("PO{0}",string.Format("{0:yyyyMMddHHmmss}", today.AddSeconds(bulan)));
                reqno_max = string.Format("{0}{1}", reqnotext, rndrun);

                cekdata = context.TrxPaymentOrderHs.Where(x => x.TrxPaymentOrderNo.Equals(reqno_max)).Select(p => p.TrxPaymentOrderNo).FirstOrDefault();
            }

            return reqno_max;
        }

        /// <summary>
        /// Exact match on both number and type, returning an empty list when nothing matches.
        /// </summary>
        public IList<TrxPaymentOrderH> GetPaymentOrder_List(string payment_no, int pay_type)
        {
            var data = from a in context.TrxPaymentOrderHs
                       where a.PaymentType == pay_type && a.TrxPaymentOrderNo == payment_no
                       select a;

            return data.ToList();
        }

        public IList<TrxPaymentOrderH> GetMyPaymentOrder_List(int pay_type, int status)
        {
            var data = from a in context.TrxPaymentOrderHs
                       where a.PaymentType == pay_type && a.PaymentStatus == status
                       select a;

            return data.ToList();
        }

        /// <summary>
        /// A header qualifies when its type is anywhere in pay_type, so an empty list matches no
        /// rows and returns an empty list.
        /// </summary>
        public IList<TrxPaymentOrderH> GetMyPaymentOrderManyType_List(List<int> pay_type, int status)
        {
            var data = from a in context.TrxPaymentOrderHs
                       where pay_type.Contains(a.PaymentType) && a.PaymentStatus == status
                       select a;

            return data.ToList();
        }

        /// <summary>
        /// payno is matched anywhere within the order number, not only as a prefix.
        /// </summary>
        public IList<TrxPaymentOrderH> GetMyPaymentOrder_ListBySearch(int pay_type, int status, string payno)
        {
            var data = from a in context.TrxPaymentOrderHs
                       where a.PaymentType == pay_type && a.PaymentStatus == status && a.TrxPaymentOrderNo.Contains(payno)
                       select a;

            return data.ToList();
        }

        public IList<TrxPaymentOrderH> GetMyPaymentOrderManyType_ListBySearch(List<int> pay_type, int status, string payno)
        {
            var data = from a in context.TrxPaymentOrderHs
                       where pay_type.Contains(a.PaymentType) && a.PaymentStatus == status && a.TrxPaymentOrderNo.Contains(payno)
                       select a;

            return data.ToList();
        }

        /// <summary>
        /// ListCustomers restricts results to headers whose CustId is in it, and an empty list
        /// gives an empty result.
        /// </summary>
        public IList<TrxPaymentOrderH> GetMyPaymentOrder_ListBySearchCustomer(int pay_type, int status, string payno, List<Int64> ListCustomers)
        {
            var data = from a in context.TrxPaymentOrderHs
                       where a.PaymentType == pay_type && a.PaymentStatus == status && a.TrxPaymentOrderNo.Contains(payno)
                       && ListCustomers.Contains(a.CustId)
                       select a;

            return data.ToList();
        }

        public IList<TrxPaymentOrderH> GetMyPaymentOrder_ListBySearchCustomerManyPayType(List<int> pay_type, int status, string payno, List<Int64> ListCustomers)
        {
            var data = from a in context.TrxPaymentOrderHs
                       where pay_type.Contains(a.PaymentType) && a.PaymentStatus == status && a.TrxPaymentOrderNo.Contains(payno)
                       && ListCustomers.Contains(a.CustId)
                       select a;

            return data.ToList();
        }

        /// <summary>
        /// Treats statuses 1 and 2 as new and open, and returns headers of the given type in either
        /// status.
        /// </summary>
        public IList<TrxPaymentOrderH> GetMyPaymentOrderNewOpen_List(int pay_type)
        {
            var newstatus = 1;
            var openstatus = 2;

            var data = from a in context.TrxPaymentOrderHs
                       where a.PaymentType == pay_type && (a.PaymentStatus == newstatus || a.PaymentStatus == openstatus)
                       select a;

            return data.ToList();
        }

        /// <summary>
        /// Date bounds are inclusive at both ends. Status 0 returns the office's orders in the
        /// range that have status 1 from any requester, plus orders in every other status requested
        /// by usernm. Status 1 returns status-1 orders of pay_type from any requester. Any other
        /// status returns orders in that status requested by usernm. pay_type filters only the
        /// status-1 branch.
        /// </summary>
        public IList<TrxPaymentOrderH> GetPaymentOrder_AllListSearch(DateTime dtfrom, DateTime dtto, string usernm, string officecode, int status, int pay_type)
        {
            var newstatus = 1;
            List<TrxPaymentOrderH> data = null;

            if (status == 0)
            {
                var data1 = from a in context.TrxPaymentOrderHs
                                where (a.PaymentDt >= dtfrom && a.PaymentDt <= dtto && a.OfficeCode == officecode
                                             && a.PaymentStatus == newstatus)
                                   || (a.PaymentDt >= dtfrom && a.PaymentDt <= dtto && a.OfficeCode == officecode
                                                && a.PaymentStatus != newstatus && a.ReqByUsername == usernm)
                                       select a;

                data = data1.ToList();
            }
            else if(status == 1)
            {
                var data1 = from a in context.TrxPaymentOrderHs
                            where a.PaymentDt >= dtfrom && a.PaymentDt <= dtto && a.PaymentType == pay_type && a.OfficeCode == officecode
                                             && a.PaymentStatus == status
                            select a;

                data = data1.ToList();
            }
            else
            {
                var data1 = from a in context.TrxPaymentOrderHs
                                where a.PaymentDt >= dtfrom && a.PaymentDt <= dtto && a.OfficeCode == officecode
                                             && a.PaymentStatus == status && a.ReqByUsername == usernm
                       select a;

                data = data1.ToList();
            }


            return data;
        }

        /// <summary>
        /// Returns the first header with this reference number, or null when there is none. With
        /// several matches, no ordering fixes which one is returned.
        /// </summary>
        public TrxPaymentOrderH GetPaymentOrder_RefNo(string refno)
        {
            var data = from a in context.TrxPaymentOrderHs
                       where a.RefNo == refno
                       select a;

            return data.FirstOrDefault();
        }

        /// <summary>
        /// Same lookup, but the payment method must match as well.
        /// </summary>
        public TrxPaymentOrderH GetPaymentOrder_RefNoMethod(string refno, string method)
        {
            var data = from a in context.TrxPaymentOrderHs
                       where a.RefNo == refno && a.TrxPaymentMethod == method
                       select a;

            return data.FirstOrDefault();
        }

        /// <summary>
        /// Ids that are not found are simply absent from the result, and an empty id list returns
        /// an empty list.
        /// </summary>
        public IList<TrxPaymentOrderH> GetListPaymentOrder_ByListId(List<long> PaymentsId)
        {
            IList<TrxPaymentOrderH> validations = context.TrxPaymentOrderHs.Where(x => PaymentsId.Contains(x.TrxPaymentOrderHId)).ToList();

            return validations;
        }

        /// <summary>
        /// Only TRANSFER orders of the listed types in the listed offices are returned. An empty or
        /// null PaymenNo skips the number filter, and status 2 (open) further limits results to
        /// orders opened by username.
        /// </summary>
        public List<TrxPaymentOrderH> GetMyCustomerPaymentOrderNewOpen_List(List<int> pay_type, string PaymenNo, int status, string username, List<string> OfficeCodes)
        {
            int statusOpen = 2;

            List<TrxPaymentOrderH> data = null;

            if (string.IsNullOrEmpty(PaymenNo))
            {

                // Without a number and with a status other than open, orders from any user are
                // returned for the given payment types in the given offices.
                if (status != statusOpen)
                {
                    var data1 = from paymentdata in context.TrxPaymentOrderHs
                                where paymentdata.TrxPaymentMethod == "TRANSFER" && pay_type.Contains(paymentdata.PaymentType) && paymentdata.PaymentStatus == status
                                && OfficeCodes.Contains(paymentdata.OfficeCode)
                                select paymentdata;

                    data = data1.ToList();
                }
                else
                {

                    // Open status: only orders opened by the given username are returned.
                    var data1 = from paymentdata in context.TrxPaymentOrderHs
                                where paymentdata.TrxPaymentMethod == "TRANSFER" && pay_type.Contains(paymentdata.PaymentType) && paymentdata.PaymentStatus == status
                                && paymentdata.OpenByUsername == username
                                && OfficeCodes.Contains(paymentdata.OfficeCode)
                                select paymentdata;

                    data = data1.ToList();
                }
            }
            else
            {

                // With a number and a status other than open, orders from any user in the given
                // offices are matched by substring on the number.
                if (status != statusOpen)
                {
                    var data1 = from paymentdata in context.TrxPaymentOrderHs
                                where paymentdata.TrxPaymentMethod == "TRANSFER" && pay_type.Contains(paymentdata.PaymentType) && paymentdata.PaymentStatus == status
                                && paymentdata.TrxPaymentOrderNo.Contains(PaymenNo)
                                && OfficeCodes.Contains(paymentdata.OfficeCode)
                                select paymentdata;

                    data = data1.ToList();
                }
                else
                {
                    // Open status with a number: the number is matched by substring, and results
                    // are limited to orders opened by username.
                    var data1 = from paymentdata in context.TrxPaymentOrderHs
                                where paymentdata.TrxPaymentMethod == "TRANSFER" && pay_type.Contains(paymentdata.PaymentType) && paymentdata.TrxPaymentOrderNo.Contains(PaymenNo) && paymentdata.PaymentStatus == status
                                && paymentdata.OpenByUsername == username
                                && OfficeCodes.Contains(paymentdata.OfficeCode)
                                select paymentdata;

                    data = data1.ToList();

                }
            }

            return data;
        }

        /// <summary>
        /// Matches whole order numbers exactly, unlike the substring searches above.
        /// </summary>
        public IList<TrxPaymentOrderH> GetListPaymentOrder_ByListCode(List<string> PaymentsCode)
        {
            IList<TrxPaymentOrderH> validations = context.TrxPaymentOrderHs.Where(x => PaymentsCode.Contains(x.TrxPaymentOrderNo)).ToList();

            return validations;
        }
    }
}

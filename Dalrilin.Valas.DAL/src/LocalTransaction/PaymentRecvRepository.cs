/*
 * Reads payment-receive header rows through the Valas database context and generates new receive
 * numbers for them. The constructor keeps the injected context as a ValasContext, and each query
 * method filters its TrxPaymentReceiveHs set directly. Transfer totals also join the detail set,
 * and the combined search unions in the payment-order set. List methods run their query at once
 * with ToList, so callers get materialized lists; finder methods return the first match or null.
 */
namespace Dalrilin.Valas.DAL.LocalTransaction
{
    using Dalrilin.DAL;
    using Dalrilin.DAL.Interface.Repositories;
    using Dalrilin.DAL.Repositories;
    using Dalrilin.Valas.DAL.DBContext;
    using Dalrilin.Valas.DAL.Interface.LocalTransaction;
    using Dalrilin.Valas.DomainModel;
    using Dalrilin.Valas.DomainModel.LocalTransaction;
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using Unity;

    public class PaymentRecvRepository : BaseRepository<TrxPaymentReceiveH>, IPaymentRecvRepository
    {
        /// <summary>
        /// Typed view of the same context passed to the base class; every query here goes through
        /// it rather than the base repository.
        /// </summary>
        ValasContext context;
        /// <summary>
        /// Resolves the context registered under the name "ValasContext"; if that registration is
        /// anything other than a ValasContext, the cast below throws InvalidCastException at
        /// construction.
        /// </summary>
        public PaymentRecvRepository([Dependency("ValasContext")] IDbContext dbContext)
            : base(dbContext)
        {
            context = (ValasContext)dbContext;
        }

        /// <summary>
        /// Builds "PR" + a yyyyMMddHHmmss timestamp shifted 5 to 60 seconds into the past + a
        /// random number from 1 to 998, retrying until no stored header has that number. For
        /// example, a clock of 10:00:30 with an offset of -17 and a random 42 gives a time part of
        /// 100013 followed by "42".
        /// </summary>
        public string GetPaymentRecvNumber()
        {
            /* GENERATE PAYMENT_RECVNO = PR + DATE TIME + ADD RAND VALUE AND SECOND */
            DateTime dtnow = DateTime.Now;
            // A single Random instance serves both the first attempt and every retry, so each
            // attempt draws fresh values.
            Random random = new Random();
            double milliSeconds;
            double randomizedSeconds;
            int rnd_min = 1;
            int rnd_max = 999;
            double minSeconds = -5;
            double maxSeconds = -60;
            int rndnumber;

            // NextDouble is in [0,1), so this yields a value in (-60, -5]; after rounding, the
            // offset is a whole number of seconds from -60 to -5.
            milliSeconds = random.NextDouble() * (maxSeconds - minSeconds) + minSeconds;
            randomizedSeconds = Math.Round(milliSeconds);
            // The upper bound of Next is exclusive, so the suffix is 1 to 998 and is not
            // zero-padded, giving one to three trailing digits.
            rndnumber = random.Next(rnd_min, rnd_max);

            string inv_code = string.Format("PR{0}", string.Format("{0:yyyyMMddHHmmss}", dtnow.AddSeconds(randomizedSeconds)));
            string reqno_max = string.Format("{0}{1}", inv_code, rndnumber);

            var getdata = context.TrxPaymentReceiveHs
                .Where(x => x.TrxPaymentReceiveNo.Equals(reqno_max))
                .Select(p => p.TrxPaymentReceiveNo).FirstOrDefault();

            // dtnow never changes inside the loop, so retries vary only the seconds offset and the
            // suffix.
            while (!string.IsNullOrEmpty(getdata))
            {
                milliSeconds = random.NextDouble() * (maxSeconds - minSeconds) + minSeconds;
                randomizedSeconds = Math.Round(milliSeconds);
                rndnumber = random.Next(rnd_min, rnd_max);

                inv_code = string.Format("PR{0}", string.Format("{0:yyyyMMddHHmmss}", dtnow.AddSeconds(randomizedSeconds)));
                reqno_max = string.Format("{0}{1}", inv_code, rndnumber);

                getdata = context.TrxPaymentReceiveHs
                    .Where(x => x.TrxPaymentReceiveNo.Equals(reqno_max))
                    .Select(p => p.TrxPaymentReceiveNo).FirstOrDefault();
            }

            return reqno_max;
        }

        /// <summary>
        /// Exact match on type, transaction number and receive number together, so it returns at
        /// most the rows sharing that receive number.
        /// </summary>
        public IList<TrxPaymentReceiveH> GetPaymentRecv_List(string trxno, string payment_no, int pay_type)
        {
            var qry = context.TrxPaymentReceiveHs
                .Where(a => a.PaymentType == pay_type && a.TrxNo == trxno && a.TrxPaymentReceiveNo == payment_no);

            return qry.ToList();
        }

        public IList<TrxPaymentReceiveH> GetMyPaymentRecv_List(int pay_type, int status)
        {
            var qry = context.TrxPaymentReceiveHs
                .Where(a => a.PaymentType == pay_type && a.PaymentStatus == status);

            return qry.ToList();
        }

        /// <summary>
        /// Same as the single-type list, but any payment type in the list qualifies; an empty list
        /// returns nothing.
        /// </summary>
        public IList<TrxPaymentReceiveH> GetMyPaymentRecvManyType_List(List<int> pay_type, int status)
        {
            var qry = context.TrxPaymentReceiveHs
                .Where(a => pay_type.Contains(a.PaymentType) && a.PaymentStatus == status);

            return qry.ToList();
        }

        /// <summary>
        /// Contains on the receive number is a substring search, so a partial number such as "PR10"
        /// matches every number that includes it.
        /// </summary>
        public IList<TrxPaymentReceiveH> GetMyPaymentRecv_ListBySearch(int pay_type, int status, string payno)
        {
            var qry = context.TrxPaymentReceiveHs
                .Where(a => a.PaymentType == pay_type && a.PaymentStatus == status && a.TrxPaymentReceiveNo.Contains(payno));

            return qry.ToList();
        }

        public IList<TrxPaymentReceiveH> GetMyPaymentRecvManyType_ListBySearch(List<int> pay_type, int status, string payno)
        {
            var qry = context.TrxPaymentReceiveHs
                .Where(a => pay_type.Contains(a.PaymentType) && a.PaymentStatus == status && a.TrxPaymentReceiveNo.Contains(payno));

            return qry.ToList();
        }


        /// <summary>
        /// Adds a customer filter to the substring search; only rows whose CustId is in
        /// ListCustomers are returned.
        /// </summary>
        public IList<TrxPaymentReceiveH> GetMyPaymentRecv_ListBySearchCustomer(int pay_type, int status, string payno, List<long> ListCustomers)
        {
            var qry = context.TrxPaymentReceiveHs
                .Where(a => a.PaymentType == pay_type && a.PaymentStatus == status && a.TrxPaymentReceiveNo.Contains(payno) && ListCustomers.Contains(a.CustId));

            return qry.ToList();
        }

        public IList<TrxPaymentReceiveH> GetMyPaymentRecv_ListBySearchCustomerManyPayType(List<int> pay_type, int status, string payno, List<long> ListCustomers)
        {

            var qry = context.TrxPaymentReceiveHs
                .Where(a => pay_type.Contains(a.PaymentType) && a.PaymentStatus == status && a.TrxPaymentReceiveNo.Contains(payno) && ListCustomers.Contains(a.CustId));

            return qry.ToList();
        }




        /// <summary>
        /// Returns rows of the given type whose status is 1 or 2.
        /// </summary>
        public IList<TrxPaymentReceiveH> GetMyPaymentRecvNewOpen_List(int pay_type)
        {
            int newstatus = 1;
            int openstatus = 2;

            var qry = context.TrxPaymentReceiveHs
                .Where(a => a.PaymentType == pay_type && (a.PaymentStatus == newstatus || a.PaymentStatus == openstatus));

            return qry.ToList();
        }

        /// <summary>
        /// Adds two totals for one local transaction and customer: cash receipts summed from header
        /// amounts, and approved transfers summed from detail paid amounts. With cash headers of
        /// 100 and transfer details of 50 and 25, the result is 175.
        /// </summary>
        public decimal GetPaymentRecv_CustomerTrans(string officecode, long transid, long custid)
        {
            // The cash total also requires the RECEIVE payment type and the office code;
            // DefaultIfEmpty makes an empty match sum to 0.
            decimal cash_amt = context.TrxPaymentReceiveHs
                .Where(a => a.PaymentType == (int)Type_Payment.RECEIVE
                    && a.TrxLocalHId == transid && a.OfficeCode == officecode && a.CustId == custid
                    && a.TrxPaymentMethod == Type_PaymentMethod.CASH)
                .Select(a => a.PaymentAmount.Value).DefaultIfEmpty().Sum();

            // Each transfer header is paired with its detail rows, so one header with several
            // details adds every PaidAmount. This half does not filter on office code or payment
            // type.
            decimal trf_amt = context.TrxPaymentReceiveHs.Join(context.TrxPaymentReceiveDs,
                    a => a.TrxPaymentReceiveHId, b => b.TrxPaymentReceiveHId,
                    (a, b) => new { a, b })
                .Where(h => h.a.PaymentStatus == (int)Trans_Status.Approved
                    && h.a.TrxPaymentMethod == Type_PaymentMethod.TRANSFER
                    && h.a.TrxLocalHId == transid 
                    && h.a.CustId == custid)
                .Select(h => h.b.PaidAmount.Value).DefaultIfEmpty().Sum();


            return cash_amt + trf_amt;
        }

        /// <summary>
        /// Both date bounds are inclusive, and office and payment type always apply; status decides
        /// how the requester filter is used.
        /// </summary>
        public IList<TrxPaymentReceiveH> GetPaymentRecv_AllListSearch(DateTime dtfrom, DateTime dtto, string usernm, string officecode, int status, int pay_type)
        {
            
            int newstatus = (int)Trans_Status.NEW;

            List<TrxPaymentReceiveH> ListResult = null;
            if (status == 0) //SEMUA STATUS
            {
                // With status 0, NEW rows are returned for every requester, while rows in any
                // other status are returned only if usernm requested them.
                var qry = context.TrxPaymentReceiveHs
                    .Where(a =>
                    (a.PaymentDt >= dtfrom && a.PaymentDt <= dtto && a.PaymentType == pay_type && a.OfficeCode == officecode && a.PaymentStatus == newstatus)
                    ||
                    (a.PaymentDt >= dtfrom && a.PaymentDt <= dtto && a.PaymentType == pay_type && a.OfficeCode == officecode && a.PaymentStatus != newstatus && a.ReqByUsername == usernm)
                 );
                ListResult = qry.ToList();
            }
            else if (status == 1)//BARU
            {
                var qry = context.TrxPaymentReceiveHs
                    .Where(a => a.PaymentDt >= dtfrom && a.PaymentDt <= dtto
                        && a.PaymentType == pay_type && a.OfficeCode == officecode && a.PaymentStatus == status);
                ListResult = qry.ToList();
            }
            else
            {
                // Any other status returns only rows in that exact status that usernm requested.
                var qry = context.TrxPaymentReceiveHs
                    .Where(a => a.PaymentDt >= dtfrom && a.PaymentDt <= dtto
                        && a.PaymentType == pay_type && a.OfficeCode == officecode && a.PaymentStatus == status && a.ReqByUsername == usernm);
                ListResult = qry.ToList();
            }

            return ListResult;
        }

        #region PAYMENT_ORDER_UNION

        /// <summary>
        /// Merges receive headers and order headers created in the inclusive date range into one
        /// PaymentUnion list. Status 0 means any status of zero or more; any other value must match
        /// exactly.
        /// </summary>
        public IList<PaymentUnion> GetAllPayment_Search(DateTime dtfrom, DateTime dtto, int status)
        {
            // Receive rows are tagged with source number 1 and the REMITTANCE label, and both
            // ReqAmt and PaymentAmt come from PaymentAmount.
            var qryrmt = context.TrxPaymentReceiveHs
                    .Where(x =>
                     x.DtmCrt >= dtfrom
                    && x.DtmCrt <= dtto
                    && (status == 0 ? ((x.PaymentStatus >= status)) : (x.PaymentStatus == status))
                    ).Select(x => new PaymentUnion
                    {
                        PaymentId = x.TrxPaymentReceiveHId,
                        PaymentNo = x.TrxPaymentReceiveNo,
                        CustId = x.CustId,
                        PaymentSourceTypeNumber = 1,
                        PaymentSourceType = Type_Payment.REMITTANCE.ToString(),
                        PaymentTypeNumber = x.PaymentType,
                        ReqAmt = x.PaymentAmount.Value,
                        RequestDate = x.DtmCrt,
                        PaymentStatus = x.PaymentStatus,
                        PaymentStatusView = ((Trans_Status)x.PaymentStatus).ToString(),
                        PaymentMethod = x.TrxPaymentMethod,
                        PaymentAmt = x.PaymentAmount.Value,
                        ReqByUsername = x.ReqByUsername
                    });

            // Order rows are tagged with source number 2, and PaymentAmt here comes from
            // PaidAmount rather than PaymentAmount.
            var qryord = context.TrxPaymentOrderHs
                    .Where(y => y.DtmCrt >= dtfrom
                    && y.DtmCrt <= dtto
                    && (status == 0 ? ((y.PaymentStatus >= status)) : (y.PaymentStatus == status))
                    ).Select(y => new PaymentUnion
                    {
                        PaymentId = y.TrxPaymentOrderHId,
                        PaymentNo = y.TrxPaymentOrderNo,
                        CustId = y.CustId,
                        PaymentSourceTypeNumber = 2,
                        PaymentSourceType = Type_Payment.ORDER.ToString(),
                        PaymentTypeNumber = y.PaymentType,
                        ReqAmt = y.PaymentAmount.Value,
                        RequestDate = y.DtmCrt,
                        PaymentStatus = y.PaymentStatus,
                        PaymentStatusView = ((Trans_Status)y.PaymentStatus).ToString(),
                        PaymentMethod = y.TrxPaymentMethod,
                        PaymentAmt = y.PaidAmount,
                        ReqByUsername = y.ReqByUsername
                    });


            // Union has set semantics, so two projected rows with identical values in every field
            // appear once.
            var combinedResult = qryrmt.Union(qryord);

            return combinedResult.ToList();
        }

        #endregion

        /// <summary>
        /// Matches header ids against the list; an empty list returns an empty result.
        /// </summary>
        public IList<TrxPaymentReceiveH> GetListPaymentReceive_ByListId(List<long> PaymentsId)
        {
            IList<TrxPaymentReceiveH> listPayments = context.TrxPaymentReceiveHs.Where(x => PaymentsId.Contains(x.TrxPaymentReceiveHId)).ToList();
            return listPayments;
        }

        /// <summary>
        /// Returns transfer payments in the given types, status and offices. When status is OPEN,
        /// results are also restricted to rows opened by username. A non-empty PaymenNo adds a
        /// substring match on the receive number.
        /// </summary>
        public List<TrxPaymentReceiveH> GetMyCustomerPaymentRecvNewOpen_List(List<int> pay_type, string PaymenNo, int status, string username, List<string> OfficeCodes)
        {
            int openstatus = (int)Trans_Status.OPEN;
            string paymentno = string.IsNullOrEmpty(PaymenNo) ? string.Format("{0}", "PO") : PaymenNo;
            List<TrxPaymentReceiveH> ListResult = null;

            #region IF_PAYMENT_IS_NULL
            // Null or empty PaymenNo skips the number filter entirely.
            if (string.IsNullOrEmpty(PaymenNo))
            {
                if (status != openstatus)
                {
                    var qry = context.TrxPaymentReceiveHs.Where(
                        paymentdata => paymentdata.TrxPaymentMethod == Type_PaymentMethod.TRANSFER
                        && pay_type.Contains(paymentdata.PaymentType)
                        && paymentdata.PaymentStatus == status
                        && OfficeCodes.Contains(paymentdata.OfficeCode));
                    ListResult = qry.ToList();
                }
                else
                {
                    var qry = context.TrxPaymentReceiveHs.Where(
                        paymentdata => paymentdata.TrxPaymentMethod == Type_PaymentMethod.TRANSFER
                        && pay_type.Contains(paymentdata.PaymentType)
                        && paymentdata.PaymentStatus == status
                        && paymentdata.OpenByUsername == username
                        && OfficeCodes.Contains(paymentdata.OfficeCode));
                    ListResult = qry.ToList();
                }
            }
            else //PAYMENT IS NOT NULL
            {
                if (status != openstatus)
                {
                    // This branch filters by office, like the other three.
                    var qry = context.TrxPaymentReceiveHs.Where(
                       paymentdata => paymentdata.TrxPaymentMethod == Type_PaymentMethod.TRANSFER
                       && pay_type.Contains(paymentdata.PaymentType)
                       && paymentdata.PaymentStatus == status
                       && paymentdata.TrxPaymentReceiveNo.Contains(PaymenNo)
                       && OfficeCodes.Contains(paymentdata.OfficeCode));
                    ListResult = qry.ToList();
                }
                else
                {
                    // Same filters as the branch without a number, plus the substring match on the
                    // receive number.
                    var qry = context.TrxPaymentReceiveHs.Where(
                        paymentdata => paymentdata.TrxPaymentMethod == Type_PaymentMethod.TRANSFER
                        && pay_type.Contains(paymentdata.PaymentType)
                        && paymentdata.TrxPaymentReceiveNo.Contains(PaymenNo)
                        && paymentdata.PaymentStatus == status
                        && paymentdata.OpenByUsername == username
                        && OfficeCodes.Contains(paymentdata.OfficeCode));
                    ListResult = qry.ToList();
                }
            }
            #endregion

            return ListResult;
        }

        /// <summary>
        /// Exact match on the receive number; returns null when none exists.
        /// </summary>
        public TrxPaymentReceiveH FindByCode(string Code)
        {
            var paymentout_h = context.TrxPaymentReceiveHs
                .Where(paymentdata => paymentdata.TrxPaymentReceiveNo == Code);
            return paymentout_h.FirstOrDefault();
        }

        /// <summary>
        /// Returns the first header linked to the local transaction, or null. There is no ordering,
        /// so if several headers share that transaction, which one comes back is not fixed.
        /// </summary>
        public TrxPaymentReceiveH FindByTrxLocahHID(long TrxLocalHID)
        {
            var paymentout_h = context.TrxPaymentReceiveHs
                .Where(paymentdata => paymentdata.TrxLocalHId == TrxLocalHID);
            return paymentout_h.FirstOrDefault();
        }

        /// <summary>
        /// Narrows the lookup above to one payment method string, for example the cash or transfer
        /// method.
        /// </summary>
        public TrxPaymentReceiveH FindByTrxLocahHIDMethod(long TrxLocalHID, string TrfMethod)
        {
            var paymentout_h = context.TrxPaymentReceiveHs
                .Where(paymentdata => paymentdata.TrxLocalHId == TrxLocalHID && paymentdata.TrxPaymentMethod == TrfMethod);
            return paymentout_h.FirstOrDefault();
        }

        public IList<TrxPaymentReceiveH> GetTrxPaymentsByCode(List<string> Code)
        {
            IList<TrxPaymentReceiveH> ListResult = null;

            // Every receive number in Code is matched exactly; an empty list yields no rows.
            var qry = context.TrxPaymentReceiveHs.Where(a => Code.Contains(a.TrxPaymentReceiveNo));
            ListResult = qry.ToList();

            return ListResult.ToList();
        }
    }
}

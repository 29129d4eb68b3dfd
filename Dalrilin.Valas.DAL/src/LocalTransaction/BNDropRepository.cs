/*
 * Reads TrxBNDrop requests through the Entity Framework ValasContext: it generates unused request
 * codes, lists requests for an approver or a standby team by status and office, filters them by
 * creation date and office, and fetches single requests or requests by code. The status-based
 * queries join each request to the TrxBNDropStatus row with the same Id, so they return only
 * requests that have a status row. The code lookups read TrxBNDrops directly.
 */
using System;

using System.Data.Entity;

using System.Linq;

using System.Collections.Generic;

using Unity;

using Dalrilin.Valas.DAL.DBContext;



using Dalrilin.DAL;

using Dalrilin.Valas.DAL.Interface.LocalTransaction;

using Dalrilin.Valas.DomainModel.LocalTransaction;

using Dalrilin.DAL.Repositories;




namespace Dalrilin.Valas.DAL.LocalTransaction

{

    public class BNDropRepository : BaseRepository<TrxBNDrop>, IBNDropRepository

    {

        /// <summary>
        /// The injected context, cast to ValasContext so the typed sets TrxBNDrops and
        /// TrxBNDropStatuss can be queried.
        /// </summary>
        private ValasContext context;



        public BNDropRepository( 

            [Dependency("ValasContext")]IDbContext dbContext)

            : base(dbContext)

        {

            // The cast throws InvalidCastException if the container resolves the "ValasContext"
            // registration to another IDbContext type.
            context = (ValasContext)dbContext;

        }



        /// <summary>
        /// Builds codes of the form RD, then local time as yyyyMMddHHmmss, then a random number
        /// from 1 to 998 (Next excludes its upper bound). The number has no zero padding, so the
        /// suffix is one to three digits long.
        /// </summary>
        public string GetNewReqNumber()

        {

            int min = 1;

            int max = 999;

            var random = new Random();

            int rand = random.Next(min, max);

            string dateString = string.Format("RD{0}", string.Format("{0:yyyyMMddHHmmss}", DateTime.Now));

            string reqno_max = string.Format("{0}{1}", dateString, rand);

            string count_reqn_max = context.TrxBNDrops.Where(x => x.RequestDropBN_Code.Equals(reqno_max)).Select(p => p.RequestDropBN_Code).FirstOrDefault();

            // Tries a new random suffix and a fresh timestamp until no stored request has the
            // code.
            while (!string.IsNullOrEmpty(count_reqn_max))

            {

                rand = random.Next(min, max);

                dateString = string.Format("RD{0}", string.Format("{0:yyyyMMddHHmmss}", DateTime.Now));

                reqno_max = string.Format("{0}{1}", dateString, rand);

                count_reqn_max = context.TrxBNDrops.Where(x => x.RequestDropBN_Code.Equals(reqno_max)).Select(p => p.RequestDropBN_Code).FirstOrDefault();

            }



            return reqno_max;

        }



        /// <summary>
        /// Returns status-2 requests opened by this user, plus status-1 requests whose
        /// Ref_Office_Id is this office.
        /// </summary>
        public IList<TrxBNDrop> GetMyReqBNDropApproval_List(long userid, long officeid)

        {

            var newstatus = 1;

            var openstatus = 2;



            var query = from req_bn in context.TrxBNDrops

                        join req_bn_status in context.TrxBNDropStatuss on req_bn.Id equals req_bn_status.Id

                        where (req_bn_status.Open_By == userid && req_bn_status.Trx_Status == openstatus ) || (req_bn.Ref_Office_Id == officeid && req_bn_status.Trx_Status == newstatus )

                        select req_bn;



            return query.ToList();

        }



        /// <summary>
        /// Unlike the approval list, status-2 requests are returned whoever opened them.
        /// </summary>
        public IList<TrxBNDrop> GetMyReqBNDropApproval_ListForStandbyTeam(long officeid)

        {

            var newstatus = 1;

            var openstatus = 2;

      



            var query = from req_bn in context.TrxBNDrops

                        join req_bn_status in context.TrxBNDropStatuss on req_bn.Id equals req_bn_status.Id

                        where req_bn_status.Trx_Status == openstatus  || (req_bn.Ref_Office_Id == officeid && req_bn_status.Trx_Status == newstatus)

                        select req_bn;



            return query.ToList();

        }



        public IList<TrxBNDrop> GetReqBNDrop_List(DateTime dtdari, DateTime dtsampai, long FromOfficeId, List<Int64> ListOffice)

        {

            IList<TrxBNDrop> list = null;

            // Moves the end date a day forward so requests created during the end day are
            // included; with midnight dates, the 1st to the 3rd becomes DtmCrt from the 1st
            // through the 4th at 00:00 inclusive.
            dtsampai = dtsampai.AddDays(1);



            // An empty office list means no office filter, and this branch returns only requests
            // that have a status row. ListOffice must not be null, since reading Count would
            // throw.
            if ( ListOffice.Count == 0)

            {

                var query = from req_bn in context.TrxBNDrops

                            join req_bn_status in context.TrxBNDropStatuss on req_bn.Id equals req_bn_status.Id

                            where req_bn.DtmCrt >= dtdari && req_bn.DtmCrt <= dtsampai

                            select req_bn;



                list = query.ToList();

            }

            else

            {

                // Contains becomes an SQL IN list; a request matches when either its
                // Office_From_Id or its Office_To_Id is in the list.
                var query = from req_bn in context.TrxBNDrops

                            where req_bn.DtmCrt >= dtdari && req_bn.DtmCrt <= dtsampai && ((ListOffice.Contains(req_bn.Office_To_Id)) || (ListOffice.Contains(req_bn.Office_From_Id)))

                            select req_bn;



                list = query.ToList();

            }



            return list.ToList();

        }



        /// <summary>
        /// Returns the request with Id trxid when it exists; otherwise the first status-2 request
        /// opened by userid, or null. The orderby ranks the exact Id match first, and among the
        /// other rows the order is not fixed.
        /// </summary>
        public TrxBNDrop GetDropBN(long trxid, long userid)

        {

            var query = from req_bn in context.TrxBNDrops

                        join req_bn_status in context.TrxBNDropStatuss on req_bn.Id equals req_bn_status.Id

                        where (req_bn.Id == trxid ) || (req_bn_status.Trx_Status == 2 && req_bn_status.Open_By == userid)

                        orderby (req_bn.Id == trxid ? 0 : 1)

                        select req_bn;



            return query.FirstOrDefault();

        }



        public IList<TrxBNDrop> GetBNDropReqCode(string code)

        {



            // Exact match on the code; returns an empty list when none match.
            var query = context.TrxBNDrops.Where(req_bn => req_bn.RequestDropBN_Code == code);



            return query.ToList();

        }



        public IList<TrxBNDrop> GetBNDropListByCode(List<string> code)

        {



            // The list becomes an IN clause; an empty list yields no rows.
            var query = context.TrxBNDrops.Where(req_bn => code.Contains(req_bn.RequestDropBN_Code) );



            return query.ToList();

        }



    }

}

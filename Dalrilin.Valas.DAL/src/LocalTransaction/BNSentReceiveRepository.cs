/*
 * Creates codes for send and receive records (TrxBN_SentReceive) and looks them up, using the
 * ValasContext held since construction. Each code generator joins a two-letter prefix, a
 * twelve-digit yyMMddHHmmss stamp and a random number. It then queries TrxBN_SentReceives and
 * retries until no row has that code, so a returned code was unused when it was checked. The
 * lookups filter on Ref_Type, Ref_Parent_Id, SentRecv_Type, SentRecv_OfficeId or SentRecv_Code.
 * Some return every match as a list; others return the first match or null.
 */
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.Valas.DAL.LocalTransaction
{
    public partial class BNSentReceiveRepository : BaseRepository<TrxBN_SentReceive>, IBNSentReceiveRepository
    {
        /// <summary>
        /// Typed view of the injected context, used for the TrxBN_SentReceives set in every query
        /// below.
        /// </summary>
        private ValasContext context;

        /// <summary>
        /// Unity supplies the context registered as "ValasContext"; any other IDbContext type makes
        /// the cast throw.
        /// </summary>
        public BNSentReceiveRepository([Dependency("ValasContext")]IDbContext dbContext)
            : base(dbContext)
        {
            this.context = (ValasContext)dbContext;
        }

        /// <summary>
        /// Builds "RB", then DtRequest as yyMMddHHmmss, then a number from 1 to 99998. Only the
        /// first attempt uses DtRequest; each retry uses DateTime.Now, so a code returned after a
        /// collision no longer carries the DtRequest time.
        /// </summary>
        public string GetNewRecvNumber(DateTime DtRequest)
        {
             int num1 = 1;
            int num2 = 99999;
             Random random = new Random();
             int RequestNum = random.Next(num1, num2);
             string str1 = "RB";
             string str2 = str1.Insert(str1.Length, string.Format("{0:yyMMddHHmmss}", DtRequest));
             string reqno_max = string.Format("{0}{1}", str2, RequestNum);
             string reqno_upload = this.context.TrxBN_SentReceives.Where(x => x.SentRecv_Code.Equals(reqno_max)).Select(p => p.SentRecv_Code).FirstOrDefault();
             while (!string.IsNullOrEmpty(reqno_upload))
            {
                RequestNum = random.Next(num1, num2);
                str1 = "RB";
                str2 = str1.Insert(str1.Length, string.Format("{0:yyMMddHHmmss}", DateTime.Now));
                reqno_max = string.Format("{0}{1}", str2, RequestNum);
                reqno_upload = this.context.TrxBN_SentReceives.Where(x => x.SentRecv_Code.Equals(reqno_max)).Select(p => p.SentRecv_Code).FirstOrDefault();
            }
             return reqno_max;
        }

        /// <summary>
        /// type 1 gives the prefix "SB" and any other value gives "RB". Every attempt stamps
        /// DtRequest moved back 5 to 60 seconds; for example, a draw of 0.2 gives 0.2 × (−55) − 5 =
        /// −16 seconds.
        /// </summary>
        public string GetNewSentRecvNumberForException(int type, DateTime DtRequest)
        {
            Random random = new Random();
            double num3 = -5;
            double num4 = -60;
            double Second = Math.Round(random.NextDouble() * (num4 - num3) + num3);
            int num1 = 1;
            int num2 = 99999;
            string rftype = type == 1 ? "SB" : "RB";
            int RequestNum = random.Next(num1, num2);
            string str2 = rftype.Insert(rftype.Length, string.Format("{0:yyMMddHHmmss}", DtRequest.AddSeconds(Second)));
            string reqno_max = string.Format("{0}{1}", str2, RequestNum);
            string reqno_upload = this.context.TrxBN_SentReceives.Where(x => x.SentRecv_Code.Equals(reqno_max)).Select(p => p.SentRecv_Code).FirstOrDefault();
            while (!string.IsNullOrEmpty(reqno_upload))
            {
                Second = Math.Round(random.NextDouble() * (num4 - num3) + num3);
                RequestNum = random.Next(num1, num2);
                str2 = rftype.Insert(rftype.Length, string.Format("{0:yyMMddHHmmss}", DtRequest.AddSeconds(Second)));
                reqno_max = string.Format("{0}{1}", str2, RequestNum);
                reqno_upload = this.context.TrxBN_SentReceives.Where(x => x.SentRecv_Code.Equals(reqno_max)).Select(p => p.SentRecv_Code).FirstOrDefault();
            }
            return reqno_max;
        }
        /// <summary>
        /// Same as GetNewRecvNumber with the prefix "SB", and it also switches to DateTime.Now on
        /// retries.
        /// </summary>
        public string GetNewSentNumber(DateTime DtRequest)
        {
            int num1 = 1;
            int num2 = 99999;
            Random random = new Random();
            int RequestNum = random.Next(num1, num2);
            string str1 = "SB";
            string str2 = str1.Insert(str1.Length, string.Format("{0:yyMMddHHmmss}", DtRequest));
            string reqno_max = string.Format("{0}{1}", str2, RequestNum);
            string reqno_upload = this.context.TrxBN_SentReceives.Where(x => x.SentRecv_Code.Equals(reqno_max)).Select(p => p.SentRecv_Code).FirstOrDefault();
            while (!string.IsNullOrEmpty(reqno_upload))
            {
                RequestNum = random.Next(num1, num2);
                str1 = "SB";
                str2 = str1.Insert(str1.Length, string.Format("{0:yyMMddHHmmss}", DateTime.Now));
                reqno_max = string.Format("{0}{1}", str2, RequestNum);
                reqno_upload = this.context.TrxBN_SentReceives.Where(x => x.SentRecv_Code.Equals(reqno_max)).Select(p => p.SentRecv_Code).FirstOrDefault();
            }
            return reqno_max;
        }

        /// <summary>
        /// Returns rows of one Ref_Type whose Ref_Parent_Id is in ref_parentsID; an empty id list
        /// returns no rows.
        /// </summary>
        public IList<TrxBN_SentReceive> GetSentRecvByParent_List(int ref_type, List<long> ref_parentsID)
        {

            IQueryable<TrxBN_SentReceive> data = this.context.TrxBN_SentReceives
                .Where(a => a.Ref_Type == ref_type && ref_parentsID.Contains(a.Ref_Parent_Id));

            return data.ToList();
        }

        /// <summary>
        /// Unlike the other parent lookups, this one applies no Ref_Type or SentRecv_Type filter,
        /// so it returns rows of every type under the parent.
        /// </summary>
        public IList<TrxBN_SentReceive> GetSentRecvByParent(long ref_parentsID)
        {

            IQueryable<TrxBN_SentReceive> data = this.context.TrxBN_SentReceives
                .Where(a => ref_parentsID == a.Ref_Parent_Id);

            return data.ToList();
        }

        public List<TrxBN_SentReceive> GetSentRecvList_ByParentId(int ref_type, long ref_parentID)
        {

            var data = this.context.TrxBN_SentReceives.Where(sentrecvs => sentrecvs.Ref_Type.Equals(ref_type) && sentrecvs.Ref_Parent_Id.Equals(ref_parentID));

            return data.ToList();
        }

        /// <summary>
        /// Returns the first row with this code, or null; GetSentRecvListByCode returns every row
        /// when a code appears more than once.
        /// </summary>
        public TrxBN_SentReceive GetSentRecvByCode(string SentRecvCode)
        {

            var data = this.context.TrxBN_SentReceives.Where(x => x.SentRecv_Code == SentRecvCode).FirstOrDefault();

            return data;

        }

        public List<TrxBN_SentReceive> GetSentRecvListByCode(string SentRecvCode)
        {

            var data = this.context.TrxBN_SentReceives.Where(x => x.SentRecv_Code == SentRecvCode).ToList();

            return data;

        }

        /// <summary>
        /// The narrowest lookup: parent, office, reference type and sent/received type must all
        /// match. It returns null when no row does.
        /// </summary>
        public TrxBN_SentReceive GetSentRecvByParent(long officeid, long ref_parentid, int ref_type, int sentrecv_type)
        {
            var data = this.context.TrxBN_SentReceives.Where(x => x.Ref_Parent_Id == ref_parentid && x.SentRecv_OfficeId == officeid && x.Ref_Type == ref_type && x.SentRecv_Type == sentrecv_type).FirstOrDefault();
            return data;
        }

        /// <summary>
        /// Returns a single record, the first match or null, not a list.
        /// </summary>
        public TrxBN_SentReceive GetSentRecvByRefParentId_List(int ref_type, int sentrecv_type, long ref_parentID)
        {
            IQueryable<TrxBN_SentReceive> data = this.context.TrxBN_SentReceives.Where(a => a.Ref_Type == ref_type && a.Ref_Parent_Id == ref_parentID && a.SentRecv_Type == sentrecv_type);

            return data.FirstOrDefault();
        }
    }
}

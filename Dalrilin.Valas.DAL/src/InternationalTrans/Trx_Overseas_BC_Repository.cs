/*
 * Repository for Trx_Overseas_BC rows that issues new "BC"-prefixed transaction numbers and
 * fetches a record by TRX_NO, querying context.TrxOverseasBCs directly rather than through
 * BaseRepository.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Entity;
using System.Linq.Expressions;
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;

using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.InternationalTrans;

using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.InternationalTrans;

namespace Dalrilin.Valas.DAL.InternationalTrans
{
    public class Trx_Overseas_BC_Repository : BaseRepository<Trx_Overseas_BC>, ITrx_Overseas_BC_Repository
    {
        private ValasContext context;

        public Trx_Overseas_BC_Repository([Dependency("ValasContext")] IDbContext dbContext)
            : base(dbContext)
        {
            this.context = (ValasContext)dbContext;
        }

        /// <summary>
        /// A candidate is "BC" + local time as yyyyMMddHHmmss + a random 1 to 998 without padding,
        /// so its length varies by up to two characters; r1.Next excludes maxNum, so 999 never
        /// appears.
        /// </summary>
        public string GetNewReqNumber_Overseas_bc()
        {
            var minNum = 1;
            var maxNum = 999; //not inclusive

            var r1 = new Random();
            int num = r1.Next(minNum, maxNum);

            string listNoPrefix = string.Format("BC{0}", string.Format("{0:yyyyMMddHHmmss}", DateTime.Now));
            string reqno_max = string.Format("{0}{1}", listNoPrefix, num);


            var lastReqno = context.TrxOverseasBCs.
                       Where(x => x.TRX_NO.Equals(reqno_max)).Select(p => p.TRX_NO).FirstOrDefault();

            // Any saved row carrying the candidate TRX_NO makes the loop draw a new suffix and
            // re-read the clock before checking again.
            while (!string.IsNullOrEmpty(lastReqno))
            {
                num = r1.Next(minNum, maxNum);

                listNoPrefix = string.Format("BC{0}", string.Format("{0:yyyyMMddHHmmss}", DateTime.Now));
                reqno_max = string.Format("{0}{1}", listNoPrefix, num);

                lastReqno = context.TrxOverseasBCs.
                            Where(x => x.TRX_NO.Equals(reqno_max)).Select(p => p.TRX_NO).FirstOrDefault();
            }

            return reqno_max;
        }
    
        /// <summary>
        /// Returns null when no row has this TRX_NO.
        /// </summary>
        public Trx_Overseas_BC GetOverseasBcByNo(string TrxNo)
        {
            return context.TrxOverseasBCs.
                    Where(x => x.TRX_NO == TrxNo).FirstOrDefault();
        }
    }
}

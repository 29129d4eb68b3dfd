/*
 * Repository for Trx_BC_Execution rows that generates new execution numbers and looks rows up by
 * Exec_Trans_No or TransBCNo. Every query reads context.Trx_BC_Executions directly and nothing
 * here writes, so a generated number is only checked against rows already saved and is not stored
 * by this class.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Entity;
using System.Collections.Generic;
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
    public class Trx_BC_Execution_Repository : BaseRepository<Trx_BC_Execution>, ITrx_BC_Execution_Repository
    {
        private ValasContext context;

        public Trx_BC_Execution_Repository([Dependency("ValasContext")] IDbContext dbContext)
            : base(dbContext)
        {
            this.context = (ValasContext)dbContext;
        }

    
        /// <summary>
        /// Builds "BCE" + the local time as yyyyMMddHHmmss + a random 1 to 998 with no zero
        /// padding, so the suffix is one to three digits; for example, num 7 gives a number ending
        /// in the stamp then "7", while num 123 ends in "123".
        /// </summary>
        public string GetNewReqNumber_Overseas_bc_exe()
        {
            var minNum = 1;
            var maxNum = 999; //not inclusive

            var r1 = new Random();
            int num = r1.Next(minNum, maxNum);

            string listNoPrefix = string.Format("BCE{0}", string.Format("{0:yyyyMMddHHmmss}", DateTime.Now));
            string reqno_max = string.Format("{0}{1}", listNoPrefix, num);

            var lastReqno = context.Trx_BC_Executions.
                                Where(x => x.Exec_Trans_No.Equals(reqno_max)).Select(p => p.Exec_Trans_No).FirstOrDefault();

            // A non-empty result means the candidate is already saved, so a new random suffix and
            // a fresh timestamp are drawn and the lookup repeats until no row matches.
            while (!string.IsNullOrEmpty(lastReqno))
            {
                num = r1.Next(minNum, maxNum);

                listNoPrefix = string.Format("BCE{0}", string.Format("{0:yyyyMMddHHmmss}", DateTime.Now));
                reqno_max = string.Format("{0}{1}", listNoPrefix, num);

                lastReqno = context.Trx_BC_Executions.
                            Where(x => x.Exec_Trans_No.Equals(reqno_max)).Select(p => p.Exec_Trans_No).FirstOrDefault();
            }

            return reqno_max;
        }

        /// <summary>
        /// Returns the first row whose TransBCNo matches, or null if there is none;
        /// GetListBcByTransNo returns every row for the same key, as an empty list when none match.
        /// </summary>
        public Trx_BC_Execution GetBcByTransNo(string BC_TRANS_NO)
        {
            Trx_BC_Execution model = context.Trx_BC_Executions.
                            Where(x => x.TransBCNo == BC_TRANS_NO).FirstOrDefault();


            return model;
        }

        /// <summary>
        /// Same lookup keyed on Exec_Trans_No, the value GetNewReqNumber_Overseas_bc_exe produces;
        /// null when absent.
        /// </summary>
        public Trx_BC_Execution GetBcByExecNo(string BC_EXEX_NO)
        {
            Trx_BC_Execution model = context.Trx_BC_Executions.
                            Where(x => x.Exec_Trans_No == BC_EXEX_NO).FirstOrDefault();


            return model;
        }

        public List<Trx_BC_Execution> GetListBcByTransNo(string BC_TRANS_NO)
        {
            List<Trx_BC_Execution> list = context.Trx_BC_Executions.
                            Where(x => x.TransBCNo == BC_TRANS_NO).ToList();


            return list;
        }
    }
}

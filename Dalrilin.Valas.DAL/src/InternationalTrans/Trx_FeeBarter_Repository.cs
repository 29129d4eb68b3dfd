/*
 * Reads fee barter transactions and issues new fee barter numbers, querying through the
 * ValasContext that is also handed to the base repository. GetNewReqFeeBarterNo builds a candidate
 * from a shifted request time plus a random suffix and draws again until no stored row holds it;
 * the lookups filter by transaction number, parent number or a list of cross transfer numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.InternationalTrans;
using Dalrilin.Valas.DomainModel.InternationalTrans;
using Unity;
using System.Data;
using System.Data.Entity;
using Dalrilin.CommBus.ACCMT.DomainModel;

namespace Dalrilin.Valas.DAL.InternationalTrans
{
    public class Trx_FeeBarter_Repository : BaseRepository<Trx_FeeBarter>, ITrx_FeeBarter_Repository
    {
        private ValasContext context;

        /// <summary>
        /// Unity supplies the context registered as ValasContext; the cast throws
        /// InvalidCastException if that registration is another IDbContext type.
        /// </summary>
        public Trx_FeeBarter_Repository([Dependency("ValasContext")] IDbContext dbContext)
            : base(dbContext)
        {
            context = (ValasContext)dbContext;
        }

        #region Request No
        public string GetNewReqFeeBarterNo(DateTime DtRequest)
        {
            Random random = new Random();
            // The offset is r * (-58) - 2 for r in [0,1), so it lies in (-60, -2] and moves the
            // timestamp back 2 to 60 seconds; r = 0.5 gives -31.
            int minute = -2, secondsInAnHour = -60;
            double secondsToAdd = Math.Round((random.NextDouble() * (secondsInAnHour - minute)) + minute);

            int randomNumber;
            int minimumValue = 1;
            int maximumValue = 999;
            // Next excludes its upper bound, so the suffix is 1 to 998, appended unpadded: the
            // number is 17 to 19 characters long.
            randomNumber = random.Next(minimumValue, maximumValue);

            string reqNo = string.Format("FB{0}", string.Format("{0:yyyyMMddHHmmss}", DtRequest.AddSeconds(secondsToAdd)));
            var reqno_max = string.Format("{0}{1}", reqNo, randomNumber);
            string checkTrx = context.Trx_FeeBarter.Where(x => x.FeeBarter_Trans_No.Equals(reqno_max)).Select(p => p.FeeBarter_Trans_No).FirstOrDefault();

            // Each pass draws a new offset and suffix and queries again, ending once no row holds
            // the candidate.
            while (!string.IsNullOrEmpty(checkTrx))
            {
                secondsToAdd = Math.Round((random.NextDouble() * (secondsInAnHour - minute)) + minute);
                randomNumber = random.Next(minimumValue, maximumValue);
                reqNo = string.Format("FB{0}", string.Format("{0:yyyyMMddHHmmss}", DtRequest.AddSeconds(secondsToAdd)));
                reqno_max = string.Format("{0}{1}", reqNo, randomNumber);
                checkTrx = context.Trx_FeeBarter.Where(x => x.FeeBarter_Trans_No.Equals(reqno_max)).Select(p => p.FeeBarter_Trans_No).FirstOrDefault();
            }
            return reqno_max;
        }
        #endregion

        public Trx_FeeBarter GetFeeBarterByTransNo(string TransNo)
        {
            var response = new Trx_FeeBarter();
            // Gives null when nothing matches, since FirstOrDefault's result replaces the
            // placeholder.
            Trx_FeeBarter data = context.Trx_FeeBarter.Where(x => x.FeeBarter_Trans_No == TransNo).FirstOrDefault();
            response = data;
            return response;
       }

        public Trx_FeeBarter GetFeeBarterByParentNo(string TransNo)
        {
            var response = new Trx_FeeBarter();
            Trx_FeeBarter data = context.Trx_FeeBarter.Where(x => x.ParentTrxNo == TransNo).FirstOrDefault();
            response = data;
            return response;
        }

        public List<Trx_CrossTransferBankNote> GetCrossTransferMultiNo(List<string> TRX_NO)
        {
            var response = new List<Trx_CrossTransferBankNote>();
            // Contains becomes an IN filter, so one query returns every note whose TRX_NO is
            // listed.
            response = context.Trx_CrossTransferBankNotes.Where(x => TRX_NO.Contains(x.TRX_NO)).ToList();
            return response;
        }

    }
}

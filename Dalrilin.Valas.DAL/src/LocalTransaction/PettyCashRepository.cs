/*
 * Reads petty cash transactions and branch cost set-up data from the Valas context, and generates
 * new petty cash transaction numbers. A number is built from a prefix, the request time moved back
 * a random number of seconds and a random suffix. It is redrawn until no stored TRX_NO matches.
 * The other methods either load whole sets or filter by a list of numbers, an input id, an active
 * flag or a CIF number, and return a list or the first match.
 */
namespace Dalrilin.Valas.DAL.LocalTransaction
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Dalrilin.CommBus.ACCMT.DomainModel;
    using Dalrilin.DAL.Repositories;
    using Dalrilin.Valas.DAL.DBContext;
    using Dalrilin.DAL;
    using Unity;
    using Dalrilin.Valas.DAL.Interface.LocalTransaction;
    using Dalrilin.Valas.DomainModel.LocalTransaction;
    using Dalrilin.DAL.Interface.Repositories;



    public class PettyCashRepository : BaseRepository<TrxPettyCash>, IPettyCashRepository
    {
        #region InitialConstructor
        private ValasContext context;
        public PettyCashRepository(
            [Dependency("ValasContext")]
            IDbContext dbContext)
            : base(dbContext)
        {
            this.context = (ValasContext)dbContext;
        }
        #endregion

        public String GetNewReqPettyCashNo(DateTime DtRequest)
        {
            Random rand = new Random();

            double DateMin = -2;
            double DateMax = -60;

            // NextDouble lies in [0,1), so the product spans (-58, 0] and the offset spans (-60,
            // -2]; after rounding it is -2 to -60 seconds. For example, 0.5 gives -29 - 2 = -31.
            double rndDate = Math.Round(rand.NextDouble() * (DateMax - DateMin) + DateMin);

            int rndMin = 1;
            int rndMax = 999;
            int rndNumber = rand.Next(rndMin, rndMax);

            string pattern1 = "PTC";
            string pattern2 = string.Format("{0:yyyyMMddHHmmss}", DtRequest.AddSeconds(rndDate));

            string pattern = pattern1 + pattern2;

            // The result is PTC, a 14-digit timestamp and an unpadded suffix from 1 to 998, which
            // makes 18 to 20 characters in all.
            String reqno_max = string.Format("{0}{1}", pattern, rndNumber);

            String refno_aux = (context.TrxPettyCashes.Where(x => x.TRX_NO.Equals(reqno_max)).Select(p => p.TRX_NO).FirstOrDefault());

            // Each retry draws both a new time offset and a new suffix from the same DtRequest,
            // then checks the store again.
            while (!string.IsNullOrEmpty(refno_aux))
            {
                rndDate = Math.Round(rand.NextDouble() * (DateMax - DateMin) + DateMin);
                rndNumber = rand.Next(rndMin, rndMax);
                pattern2 = string.Format("{0:yyyyMMddHHmmss}", DtRequest.AddSeconds(rndDate));
                pattern = pattern1 + pattern2;
                reqno_max = string.Format("{0}{1}", pattern, rndNumber);
                refno_aux = (context.TrxPettyCashes.Where(x => x.TRX_NO.Equals(reqno_max)).Select(p => p.TRX_NO).FirstOrDefault());

            }

            return reqno_max;
        }

        public IList<TrxPettyCash> getPettyCashList()

        {
            List<TrxPettyCash> pettyCash_List;

            // Loads the entire table into memory with no filter.
            pettyCash_List = context.TrxPettyCashes.Select(a => a).ToList();

            return pettyCash_List;
        }

        public IList<TrxPettyCash> getPettyCashListByCode(List<string> PTC_Code)

        {
            List<TrxPettyCash> pettyCash_List;

            // An empty code list yields an empty list.
            pettyCash_List = context.TrxPettyCashes.Where(a => PTC_Code.Contains(a.TRX_NO)).ToList();

            return pettyCash_List;
        }

        public TrxPettyCash getPettyCashListByRefPTCInput(long RefId)
        {
            var pettyCash_List = context.TrxPettyCashes.Where(a => a.TrxPettyCashInputId == RefId).FirstOrDefault();

            return pettyCash_List;
        }

        public IList<TrxPettyCash_InitBiayaCabang> getBiayaCabangList()

        {
            List<TrxPettyCash_InitBiayaCabang> trxPettyCash_InitBiayaCabang_List;

            // Only set-up rows whose IsActive equals 1 are kept; rows with any other value are
            // left out.
            trxPettyCash_InitBiayaCabang_List = context.TrxPettyCash_InitBiayaCabangs
                .Where(a => a.IsActive.Equals(1)).ToList();

            return trxPettyCash_InitBiayaCabang_List;
        }


        public IList<TrxPettyCash_InitBiayaCabang_Office> getBiayaCabangOfficeList()

        {
            List<TrxPettyCash_InitBiayaCabang_Office> trxPettyCash_InitBiayaCabang_Office_List;

            trxPettyCash_InitBiayaCabang_Office_List = context.TrxPettyCash_InitBiayaCabang_Offices.Select(a => a).ToList();

            return trxPettyCash_InitBiayaCabang_Office_List;
        }

        public TrxPettyCash_InitBiayaCabang_Office getBiayaCabangOffice_ByCifNumber(string Cif_number)

        {

            // Returns the first set-up row for the CIF number, or null when none matches.
            var trxPettyCash_InitBiayaCabang_Office = context.TrxPettyCash_InitBiayaCabang_Offices.Where(a => a.CIF_Number.Equals(Cif_number)).FirstOrDefault();

            return trxPettyCash_InitBiayaCabang_Office;
        }
        #region End
    }
    #endregion
}

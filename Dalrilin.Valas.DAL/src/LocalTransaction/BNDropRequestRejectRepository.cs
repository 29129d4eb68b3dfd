/*
 * Looks up drop-request reject records and builds new RDR request codes for the Valas context. The
 * generator joins RDR, the current time as yyyyMMddHHmmss and a random suffix from 1 to 998. It
 * retries with a fresh time and suffix while TrxBNDrops already holds that value in
 * RequestDropBN_Code.
 */
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Data.Entity;
using System.Linq;

namespace Dalrilin.Valas.DAL.LocalTransaction
{
    public class BNDropRequestRejectRepository : BaseRepository<TrxBNDropRequestReject>, IBNDropRequestRejectRepository
    {
        private ValasContext context;

        public BNDropRequestRejectRepository([Dependency("ValasContext")] IDbContext dbContext)
            : base(dbContext)
        {
            context = (ValasContext)dbContext;
        }

        public string GetNewReqNumber()
        {

            var min = 1;
            var max = 999;

            Random rdm = new Random();
            var randomNumber = rdm.Next(min, max);

            var requestpekab = string.Format("RDR{0}", string.Format("{0:yyyyMMddHHmmss}", DateTime.Now));
            string reqno_max = string.Format("{0}{1}", requestpekab, randomNumber);
            // Uniqueness is tested against TrxBNDrops, not against TrxBNDropRequestReject, the set
            // this repository is typed on.
            var checkCode = context.TrxBNDrops.Where(x => x.RequestDropBN_Code.Equals(reqno_max)).Select(p => p.RequestDropBN_Code).FirstOrDefault();


            while (!string.IsNullOrEmpty(checkCode))
            {
                randomNumber = rdm.Next(min, max);
                requestpekab = string.Format("RDR{0}", string.Format("{0:yyyyMMddHHmmss}", DateTime.Now));
                reqno_max = string.Format("{0}{1}", requestpekab, randomNumber);
                checkCode = context.TrxBNDrops.Where(x => x.RequestDropBN_Code.Equals(reqno_max)).Select(p => p.RequestDropBN_Code).FirstOrDefault();
            }


            return reqno_max;
        }

        public TrxBNDropRequestReject GetBNDropReqCode(string code)
        {
            // This matches the reject's own DropBNRequestReject_Code, and FirstOrDefault gives
            // null when no row has it.
            var query = context.TrxBNDropRequestReject.Where(req_bn => req_bn.DropBNRequestReject_Code == code);
            return query.FirstOrDefault();
        }

        public TrxBNDropRequestReject GetRejectByBNCode(string code)
        {
            // This matches on DropBN_Code rather than the reject code. With several matches and no
            // ordering, which row returns is not fixed.
            var query = context.TrxBNDropRequestReject.Where(req_bn => req_bn.DropBN_Code == code);
            return query.FirstOrDefault();
        }

    }
}

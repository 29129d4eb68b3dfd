/*
 * A plain container, not an entity, that groups a TrxBN_SentReceive record with request objects of
 * five other transaction types and a company name.
 */
namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class BNSentRecvList
    {
        public TrxBN_SentReceive DataSentRecv { get; set; }
        public TrxBNDrop ReqDropBN { get; set; }
        public TrxBN_Lent ReqLoanBN { get; set; }
        public TrxBN_Office ReqOFCTransBN { get; set; }
        public TrxLocalH ReqLocalTrans { get; set; }
        public TrxCashDrawer ReqCashIDR { get; set; }

        
        public string CompanyName { get; set; }
        
    }
}

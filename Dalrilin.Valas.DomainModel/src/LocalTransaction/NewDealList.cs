/*
 * Plain holder, with no mapping attributes, that pairs one TrxLocalD detail with its transaction
 * number, type and payment method.
 */
namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class NewDealList
    {
        public TrxLocalD DetailTrans { get; set; }
        public string TrxNo { get; set; }
        public string TransType { get; set; }
        public string PaymentMethod { get; set; }
    }
}

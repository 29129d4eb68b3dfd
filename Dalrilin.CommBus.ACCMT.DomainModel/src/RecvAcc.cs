/*
 * RecvAccList wraps a list of RecvAcc records. Each RecvAcc holds a code, source and target
 * account ids, a currency and two decimal amounts.
 */
using Dalrilin.DomainModel;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace Dalrilin.CommBus.ACCMT.DomainModel
{
    public class RecvAccList
    {
        private List<RecvAcc> _daftar_bn_recv;

        /// <summary>
        /// The constructor starts with an empty list, so the getter of a new instance returns a
        /// non-null list. The setter accepts any value, null included, and the getter then returns
        /// whatever was set.
        /// </summary>
        public RecvAccList()
        {
            _daftar_bn_recv = new List<RecvAcc>();
        }

        public List<RecvAcc> Daftar_bn_recv
        {
            get { return _daftar_bn_recv; }
            set { _daftar_bn_recv = value; }
        }

    }
    public class RecvAcc
    {
        public long Id { get; set; }
        public string SentRecv_Code { get; set; }
        public long Ref_AccFrom_Id { get; set; }
        public long Ref_AccTo_Id { get; set; }
        public string Curr_Code { get; set; }
        public decimal Amount_Recv { get; set; }
        public decimal Amount_SentRecv { get; set; }
    }
}

/*
 * Reads TrxPaymentReceiveD rows from the ValasContext by their header id. The constructor keeps
 * the injected context cast to ValasContext. Both queries filter TrxPaymentReceiveDs on
 * TrxPaymentReceiveHId, one for a single header and one for a set of headers, and return
 * materialised lists.
 */
using Dalrilin.DAL;
using Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DAL.LocalTransaction
{
    public class PaymentRecvDRepository : BaseRepository<TrxPaymentReceiveD>, IPaymentRecvDRepository
    {
        ValasContext context;
        public PaymentRecvDRepository([Dependency("ValasContext")] IDbContext dbContext) : base(dbContext) 
        {
            context = (ValasContext)dbContext;
        }

        public IList<TrxPaymentReceiveD> GetPaymentRecvD_List(long PaymentRecvHId)
        {
            var data = from a in context.TrxPaymentReceiveDs
                       where a.TrxPaymentReceiveHId == PaymentRecvHId
                       select a;

            return data.ToList();
        }

        /// <summary>
        /// An empty id list matches no rows and returns an empty list, and ids with no detail rows
        /// simply add nothing.
        /// </summary>
        public IList<TrxPaymentReceiveD> GetPaymentRecvDList_ByPayIds(List<long> PaymentRecvHIds)
        {
            var data = from a in context.TrxPaymentReceiveDs
                       where PaymentRecvHIds.Contains(a.TrxPaymentReceiveHId)
                       select a;

            return data.ToList();
        }
    }
}

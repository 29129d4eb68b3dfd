/*
 * Extends IRepository<MutasiBankAcc> with a single-record match and a list of MutasiBankAcc
 * without arguments.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Collections.Generic;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface IMutasiBankAccRepository : IRepository<MutasiBankAcc>
    {
        /// <summary>
        /// The match takes six values at once: date, description, branch, amount, debit or credit
        /// string, and balance.
        /// </summary>
        MutasiBankAcc GetMutasiBankAcc(DateTime trxDt, string desc, string branch, Decimal amount, string dbCr, Decimal balance);
        IList<MutasiBankAcc> GetMutasiBankAccUnused();
    }
}

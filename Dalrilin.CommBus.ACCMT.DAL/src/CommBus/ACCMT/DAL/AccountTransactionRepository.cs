/*
 * Reads Account_Transaction rows through the injected context, always eager-loading the MS_Account
 * navigation and sometimes deeper related entities. Queries filter by reference transaction code,
 * master account id, status, creation time or type code and return either materialised lists,
 * single rows, the next sequence number or summed Mutation_Account totals. Every method runs its
 * query at once with ToList or FirstOrDefault, so callers get no deferred queries. The context is
 * shared with the base repository, which receives the same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.CommBus.ACCMT.DAL.Interface;
using System.Data.Entity;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Unity;
using Dalrilin.DAL;

namespace Dalrilin.CommBus.ACCMT.DAL
{
public partial class AccountTransactionRepository : Dalrilin.DAL.Repositories.BaseRepository<Account_Transaction>, IAccountTransactionRepository
{
    private ACCMTContext context;

    /// <summary>
    /// The Unity named registration "ACCMTContext" supplies the context, and the cast needs that
    /// registration to be an ACCMTContext; any other IDbContext makes the constructor throw
    /// InvalidCastException.
    /// </summary>
    public AccountTransactionRepository([Dependency("ACCMTContext")]IDbContext dbContext) : base(dbContext)
    {
        this.context = (ACCMTContext)dbContext;
    }
    
    public IList<Account_Transaction> GetAccTransactionsByNumber(string _RefTransCode, int _AccTransNo)
    {
        // Both conditions must match, so the result is the rows for one sequence number within one
        // reference code, normally zero or one row unless numbers repeat.
        IList<Account_Transaction> dataList = context.Account_Transactions.Where(b => b.AccTrans_No == _AccTransNo && b.RefTrans_Code == _RefTransCode).Include(b => b.MS_Account).ToList();
        return dataList;
    }

    public IList<Account_Transaction> GetAccTransactionsByRefTransCode(string _RefTransCode)
    {
        IList<Account_Transaction> dataList = context.Account_Transactions.Where(b => b.RefTrans_Code == _RefTransCode).Include(b => b.MS_Account).ToList();
        return dataList;
    }

    public IList<Account_Transaction> GetAccTransactionsByTranCode(string _RefTransCode)
    {
        // Same filter as GetAccTransactionsByRefTransCode, but rows come back sorted by
        // AccTrans_No ascending instead of in store order.
        IList<Account_Transaction> dataList = context.Account_Transactions.Where(b => b.RefTrans_Code == _RefTransCode).OrderBy(o => o.AccTrans_No).Include(b => b.MS_Account).ToList();
        return dataList;
    }

    public int GetAccTransMaxNo(string _RefTransCode)
    {
        // Starts numbering at 1 when the reference code has no rows yet.
        int datafound = 1;

        Account_Transaction data = context.Account_Transactions.Where(b => b.RefTrans_Code == _RefTransCode).OrderByDescending(o => o.AccTrans_No).Include(b => b.MS_Account).FirstOrDefault();
        if (data != null)
        {
            // Takes the highest existing AccTrans_No and adds one, so existing numbers 1, 2 and 7
            // give 8; gaps are not reused.
            datafound = data.AccTrans_No + 1;
        }
        return datafound;
    }

    public Account_Transaction GetAccTransactionsForUpdate(string _RefTransCode,long _MasterAccId ,int status)
    {
        // Returns the lowest-numbered row matching code, account and status, or null when none
        // match.
        Account_Transaction dataList = context.Account_Transactions.Where(b => b.RefTrans_Code == _RefTransCode && b.MS_Account_Id==_MasterAccId && b.Status==status).OrderBy(o => o.AccTrans_No).Include(b => b.MS_Account).FirstOrDefault();
        return dataList;
    }
    public IList<Account_Transaction> GetAccTransactionsListForUpdate(string _RefTransCode, int status)
    {
        // Overload without the account filter, returning every row of the code in the given
        // status, sorted by AccTrans_No.
        IList<Account_Transaction> dataList = context.Account_Transactions.Where(b => b.RefTrans_Code == _RefTransCode  && b.Status == status).OrderBy(o => o.AccTrans_No).Include(b => b.MS_Account).ToList();
        return dataList;
    }
    public IList<Account_Transaction> GetAccTransactionsListForUpdate(string _RefTransCode, long _MasterAccId, int status)
    {
        IList<Account_Transaction> dataList = context.Account_Transactions.Where(b => b.RefTrans_Code == _RefTransCode && b.MS_Account_Id == _MasterAccId && b.Status == status).OrderBy(o => o.AccTrans_No).Include(b => b.MS_Account).ToList();
        return dataList;
    }

    /// <summary>
    /// Untuk mandapatkan semua Account_Transaction data utk Report
    /// </summary>
    public IList<Account_Transaction> GetAccTransactionsList()
    {
        // Loads the whole table with no filter, pulling in the account, its Cif_Reg, sub account
        // types and counterpart with its type, so cost grows with the table size.
        IList<Account_Transaction> datalist = context
            .Account_Transactions
            .Include(x => x.MS_Account)
            .Include(x => x.MS_Account.Cif_Reg)
            .Include(x => x.MS_Account.SubAccountTypes)
            .Include(x => x.MS_Account.Cif_Reg.CounterPart)            
            .Include(x => x.MS_Account.Cif_Reg.CounterPart.CounterPart_Type)
            .OrderBy(o => o.AccTrans_No)
            .ToList();
        return datalist;
    }

    public decimal GetAccTransBalanceByStatus(long AccId,int status)
    {
        // Grouping on the constant 1 puts all matching rows in one group so the database returns a
        // single sum; with no matching rows there is no group and the method returns 0, and rows
        // with mutations 100 and -30 give 70.
        var data = context.Account_Transactions.Where(x => x.MS_Account_Id == AccId && x.Status == status).GroupBy(i => 1).Select(g => new { TotalMutation = g.Sum(i => i.Mutation_Account) }).FirstOrDefault();
        decimal result = data != null ? data.TotalMutation : 0;
        return result;
    }


    /// <summary>
    /// Untuk mandapatkan semua Account_Transaction data utk my Office
    /// </summary>
    public IList<Account_Transaction> GetAccTransactionsByMSAccId(long _MSAccId)
    {
        IList<Account_Transaction> datalist = context
            .Account_Transactions
            .Where(b => b.MS_Account_Id == _MSAccId)
            .Include(b => b.MS_Account).ToList();

        return datalist;
    }

    /// <summary>
    /// Untuk mandapatkan semua Account_Transaction data untuk Sales Target
    /// </summary>
    public IList<Account_Transaction> GetAccTransactionsByAccToAcc(long _MSAccIdFrom, long _MSAccIdTo)
    {
        // Returns rows belonging to either account in one unordered list; passing the same id
        // twice returns that account's rows once.
        var dataQuery = context
            .Account_Transactions
            .Where(b => b.MS_Account_Id == _MSAccIdFrom || b.MS_Account_Id == _MSAccIdTo)
            .Include(x => x.MS_Account)
            .Select(datalist => datalist);

        return dataQuery.ToList();
    }

    /// <summary>
    /// Untuk mandapatkan semua Account_Transaction data utk my Office By Date
    /// </summary>
    public IList<Account_Transaction> GetAccTransactionsByMSAccIdWithDate(long _MSAccId, DateTime dt)
    {
        // The upper bound is inclusive, so a row created exactly at dt is included.
        IList<Account_Transaction> datalist = context
            .Account_Transactions
            .Where(b => b.DtmCrt<= dt && b.MS_Account_Id == _MSAccId)
            .Include(b => b.MS_Account).ToList();

        return datalist;
    }


    /// untuk mendapatkan list data saldo agent hari ini, berdasarkan dtim di trans
    /// dari jam 00.00 - 23.59
    public IList<Account_Transaction> GetAccTransactionsByMSAccIdWithDateFromTo(long _MSAccId, DateTime df, DateTime dt)
    {
        // Both bounds are inclusive; for a full day callers pass the day's start and its last
        // moment.
        IList<Account_Transaction> datalist = context
            .Account_Transactions
            .Where(b => b.DtmCrt >= df && b.DtmCrt <= dt && b.MS_Account_Id == _MSAccId)
            .Include(b => b.MS_Account).ToList();

        return datalist;
    }

    /// <summary>
    /// Untuk mandapatkan list data saldo agent hari ini, berdasarkan dtim di trans
    /// </summary>
    public IList<Account_Transaction> GetAgentSaldoToday(long _MSAccId)
    {
        // dtNow is midnight at the start of today in local time, and the <= test also keeps rows
        // stamped exactly at that midnight.
        var dtNow = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0); // krn trans saldoagent 14 Jan yg terakhir di entry ke hari ini juga kebawa hari ini
        IList<Account_Transaction> datalist = context
            .Account_Transactions
            .Where(b => b.DtmCrt <= dtNow && b.MS_Account_Id == _MSAccId)
            .Include(b => b.MS_Account).ToList();

        return datalist;
    }

    /// <summary>
    /// Untuk mandapatkan list data saldo awal cust atau agent 
    /// berdasarkan dtim di trans
    /// </summary>
    public IList<Account_Transaction> GetSaldoAwalCustOrAgent(long _MSAccId)
    {
        // Uses a strict less-than against midnight, so unlike GetAgentSaldoToday it leaves out
        // rows stamped exactly at midnight and keeps only those from before today.
        var dtNow = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0); // krn trans saldoagent 14 Jan yg terakhir di entry ke hari ini juga kebawa hari ini
        IList<Account_Transaction> datalist = context
            .Account_Transactions
            .Where(b => b.DtmCrt < dtNow && b.MS_Account_Id == _MSAccId)
            .Include(b => b.MS_Account).ToList();

        return datalist;
    }

    /// <summary>
    /// Untuk mandapatkan list data saldo agent 
    /// </summary>
    public IList<Account_Transaction> GetAgentSaldo(long _MSAccId)
    {
        IList<Account_Transaction> datalist = context
            .Account_Transactions
            .Where(b => b.MS_Account_Id == _MSAccId)
            .Include(b => b.MS_Account).ToList();

        return datalist;
    }
    public IList<Account_Transaction> GetAccTransactionsByMSAccId_TypeCode(long _MSAccId,List<string> TypeCodes, bool isInclude)
    {
        // isInclude picks the mode: true keeps rows whose Trans_TypeCode is in TypeCodes, false
        // keeps those not in it; an empty list returns nothing with true and every row of the
        // account with false.
        IList<Account_Transaction> dataList = context.Account_Transactions.Where(b => b.MS_Account_Id == _MSAccId && TypeCodes.Contains(b.Trans_TypeCode) == isInclude).Include(b => b.MS_Account).ToList();
        return dataList;
    }


    public List<MyOfficeTransStock> GetAccTransBalanceByStatus_QP(long AccId)
    {
        // Produces one MyOfficeTransStock per status with its summed Mutation_Account; the Status
        // taken from the group's first row always equals the group key.
        var data = context.Account_Transactions
        .Where(AccTrans => AccTrans.MS_Account_Id == AccId)
        .GroupBy(AccTrans => AccTrans.Status)
        .Select(g => new MyOfficeTransStock()
        {
            Mutation_Account = g.Sum(i => i.Mutation_Account),
            Status = g.FirstOrDefault().Status
           
        });
        return data.ToList();
    }

    public IList<MyOfficeTransStock> GetAccTransactionsByMSAccId_QP(long _MSAccId)
    {
        // Runs the same per-status grouping and sum as GetAccTransBalanceByStatus_QP, returned as
        // IList instead of List.
        var MyOfficeTransStock = context
        .Account_Transactions
        .Where(AccTrans => AccTrans.MS_Account_Id == _MSAccId)
        .GroupBy(AccTrans => AccTrans.Status)
        .Select(g => 
        new MyOfficeTransStock()
        {
            Mutation_Account = g.Sum(i => i.Mutation_Account),
            Status = g.FirstOrDefault().Status
        });
        return MyOfficeTransStock.ToList();
    }

    public IList<MyOfficeTransStock> GetAccTransactionsByMSAccId_QP_withDT(long _MSAccId, DateTime dt)
    {
        // Same per-status totals, counting only rows created at or before dt.
        var MyOfficeTransStock = context
        .Account_Transactions
        .Where(AccTrans => AccTrans.MS_Account_Id == _MSAccId && AccTrans.DtmCrt <= dt)
        .GroupBy(AccTrans => AccTrans.Status)
        .Select(g => new MyOfficeTransStock()
        {
            Mutation_Account = g.Sum(i => i.Mutation_Account),
            Status = g.FirstOrDefault().Status
        });
        return MyOfficeTransStock.ToList();
    }
}
}

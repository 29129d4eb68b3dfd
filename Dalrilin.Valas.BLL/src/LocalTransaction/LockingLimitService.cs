/*
 * Tracks how much of a per-office, per-currency locking limit has been used on a trading date,
 * with IDR always stored as the base currency. UsingLockLimit reads the configured limit from a
 * general setting, and getLastLockLimitByDate replaces it with what remains after any earlier rows
 * for the same date. It then stores one usage row per currency with that figure.
 * DeleteLockLimitByRefId removes every row tied to one reference. The remaining limit is derived
 * from the stored rows, so removing them frees that amount again.
 */
using Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.Exception;
using System.Globalization;

using Dalrilin.Valas.BLL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Dalrilin.DomainModel.General;
using Dalrilin.DAL.Interface.Repositories.General;

namespace Dalrilin.Valas.BLL.LocalTransaction
{
    public class LockingLimitService : PagingService, ILockingLimitService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ILocking_Limit_UseRepository I_Locking_Limit_UseRepository;
        private readonly IGeneralSettingRepository I_GeneralSettingRepository;

        public LockingLimitService([Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory,
                        ILocking_Limit_UseRepository _Locking_Limit_UseRepository,
                        IGeneralSettingRepository _GeneralSettingRepository
                        )
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            I_Locking_Limit_UseRepository = _Locking_Limit_UseRepository;
            I_GeneralSettingRepository = _GeneralSettingRepository;
        }

        public Locking_Limit_Usage getLockingLimit(long Id)
        {
            return I_Locking_Limit_UseRepository.FindById(Id);
        }

        /// <summary>
        /// With no rows for that date, currency pair and office, returns current_lockLimitset
        /// unchanged. Otherwise it returns the Locking_Limit_Set of the row at index 0 minus the
        /// Locking_Limit_Used of all rows: a set of 1000 with uses of 200 and 300 gives 500.
        /// </summary>
        public decimal getLastLockLimitByDate(DateTime TransDT, String BaseCurrCode, String CurrCode, decimal current_lockLimitset, long refofficeid)
        {
            decimal lockLimitset = current_lockLimitset;
            IList<Locking_Limit_Usage> lockingLimits = I_Locking_Limit_UseRepository.GetLimitListByDate(TransDT, BaseCurrCode, CurrCode, refofficeid);
            if (lockingLimits.Count > 0)
            {
                decimal totallockLimitset = lockingLimits[0].Locking_Limit_Set;
                decimal lockLimitused = lockingLimits.Sum(x => x.Locking_Limit_Used);
                lockLimitset = totallockLimitset - lockLimitused;
            }

            return lockLimitset;
        }

        public void UsingLockLimit(DateTime TransDT, Dictionary<string, decimal> LockingLimitUsed, long RefId, string kodeoffice, long refofficeid)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            // Each dictionary key is a currency code and its value is the amount used. An empty
            // dictionary creates no rows but still commits.
            for (int i = 0; i < LockingLimitUsed.Count; i++)
            {
                // With kodeoffice "JKT" and key "USD", the setting code is "JKT_IDRUSD_LOCK".
                string code = string.Format("{0}_{1}{2}_LOCK", kodeoffice, "IDR", LockingLimitUsed.ElementAt(i).Key);
                GeneralSetting generatelimit = I_GeneralSettingRepository.GetGeneralSettingByCode(code);
                // A missing setting counts as a limit of 0. Commas in the setting value are turned
                // into dots before DecimalParse sees it.
                decimal lockLimitset = generatelimit != null ? DecimalParse(generatelimit.GsValue.Replace(',', '.')) : 0;
                // The configured figure survives only when no earlier row exists. Otherwise the
                // new row records what remained before this usage.
                lockLimitset = getLastLockLimitByDate(TransDT, "IDR", LockingLimitUsed.ElementAt(i).Key, lockLimitset, refofficeid);
                
                Locking_Limit_Usage lockingLimit = new Locking_Limit_Usage();
                lockingLimit.Tgl_Transaksi = TransDT;
                lockingLimit.Locking_Limit_Set = lockLimitset;
                lockingLimit.Locking_Limit_Used = LockingLimitUsed.ElementAt(i).Value;
                lockingLimit.ref_id = RefId;
                lockingLimit.Office_Id = refofficeid;
                lockingLimit.BaseCurrCode = "IDR"; 
                lockingLimit.CurrCode = LockingLimitUsed.ElementAt(i).Key;

                I_Locking_Limit_UseRepository.Create(lockingLimit);
            }

            // One commit covers the rows for every currency in the dictionary.
            uow.Commit();
        }

        public void DeleteLockLimitByRefId(long RefId)
        {
            IUnitOfWork uow = m_unitOfWorkFactory.Create();

            IList<Locking_Limit_Usage> listLockingLimitUsage = I_Locking_Limit_UseRepository.GetLimitListByRef_Id(RefId);
            foreach (var lockingLimitUsage in listLockingLimitUsage)
            {
                I_Locking_Limit_UseRepository.Delete(lockingLimitUsage.Id);
            }

            uow.Commit();
        }

        /// <summary>
        /// Tries a plain invariant parse first, then a second parse after rewriting separators. If
        /// both fail the result is 0, because TryParse sets its out value to 0 on failure.
        /// </summary>
        private static decimal DecimalParse(string value)
        {
            NumberStyles style = NumberStyles.Any;
            // Only a decimal point is allowed, so grouping separators, signs or spaces make the
            // first attempt fail and reach the rewrite below.
            style = NumberStyles.AllowDecimalPoint;
            bool success = decimal.TryParse(value, style, CultureInfo.InvariantCulture, out decimal result);
            if (!success)
            {
                string new_value = "";
                if (value.Contains(',') && value.Contains('.'))
                {
                    // When both marks are present, dots are taken as thousands separators and the
                    // comma as the decimal point, so "1.234,56" becomes "1234.56".
                    new_value = value.Replace(".", "").Replace(',', '.');
                }
                else if (value.Contains(','))
                {
                    // A lone comma is taken as the decimal point, so "12,5" becomes "12.5".
                    new_value = value.Replace(',', '.');
                }
                else if (value.Contains('.'))
                {
                    // Only dots, yet not one decimal point: they are thousands separators, so
                    // "1.000.000" becomes "1000000".
                    new_value = value.Replace(".", "");
                }

                decimal.TryParse(new_value, style, CultureInfo.InvariantCulture, out result);
            }
            return result;
        }
    }
}

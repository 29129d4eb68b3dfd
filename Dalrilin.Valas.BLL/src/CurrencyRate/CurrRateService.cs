/*
 * Maintains currency-rate records. Reads go straight to the repository; creates and updates
 * validate first and throw (or, in the batch update, return error text) before any unit of work is
 * opened. Between Create and Commit of the "ValasContextUoW" unit of work, the rate rows are
 * written and the history service is handed the same rows, so each change is paired with a history
 * write. Create validation checks that both currency codes exist in the reference currency
 * service, that the pair is not already stored, and that buy does not exceed sell. Update
 * validation checks that the pair is stored, optionally bounds each of the four rates against its
 * stored value by a percentage, and checks buy against sell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Dalrilin.BLL;
using Dalrilin.Valas.BLL.Interface.CurrencyRate;
using Dalrilin.Valas.DAL.Interface.CurrencyRate;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.DomainModel;
using Dalrilin.Valas.DomainModel.CurrencyRate;
using Unity;
using Dalrilin.Exception;
using Dalrilin.CommBus.BLL.Interface;
using System.ComponentModel.DataAnnotations;
using LangResource;
using Dalrilin.BLL.Interface.General;
using Dalrilin.DomainModel.General;
using Dalrilin.CommBus.DomainModel;


namespace Dalrilin.Valas.BLL.CurrencyRate
{
    /// <summary>
    /// Inherits GetPageList from PagingService, which GetCurrRateList uses to page the repository's
    /// rate query.
    /// </summary>
    public class CurrRateService : PagingService, ICurrRateService
    {
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ICurrRateRepository m_currRateRepository;
        /// <summary>
        /// Receives every rate or list of rates written by the create and update methods, inside
        /// the same unit of work as the rate writes.
        /// </summary>
        private readonly IHistCurrRateUpdHService m_histCurrRateUpdHService;
        /// <summary>
        /// Used only by create validation, to confirm that the currency code and the base currency
        /// code both resolve to a reference currency.
        /// </summary>
        private readonly IRefCurrService m_refCurrService;
        /// <summary>
        /// Read only by UpdateAllCurrRate, to fetch the maximum-variance setting.
        /// </summary>
        private readonly IGeneralSettingService m_GSService;


        /// <summary>
        /// Unity resolves the unit-of-work factory from the registration named "ValasContextUoW";
        /// every other dependency is resolved by type.
        /// </summary>
        public CurrRateService(ICurrRateRepository currRateRepository, [Dependency("ValasContextUoW")]IUnitOfWorkFactory unitOfWorkFactory, IHistCurrRateUpdHService histCurrRateUpdHService,
            IRefCurrService refCurrService, IGeneralSettingService GSService)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_currRateRepository = currRateRepository;
            m_histCurrRateUpdHService = histCurrRateUpdHService;
            m_refCurrService = refCurrService;
            m_GSService = GSService;
        }

        /// <summary>
        /// Hands the repository's full rate query and the request's paging settings to the
        /// inherited GetPageList.
        /// </summary>
        public PagerModel GetCurrRateList(PagerDataRequest request)
        {
            return GetPageList(request, m_currRateRepository.GetCurrRateList());
        }

        public IList<CurrRate> GetCurrRateAllList()
        {
            return m_currRateRepository.GetCurrRateAllList();
        }

        public IList<CurrRateStatic> GetCurrRateSaticAllList()
        {
            return m_currRateRepository.GetCurrRateSaticAllList();
        }

        public IList<TTWhitelistValas> GetWhitelistValasTT()
        {
            return m_currRateRepository.GetWhitelistValasTT();
        }

        public IList<TTUpdateRate> GetLastUpdateTT()
        {
            return m_currRateRepository.GetLastUpdateTT();
        }

        public CurrRate GetCurrRateById(long id)
        {
            return m_currRateRepository.FindById(id);
        }

        public IList<CurrRate> GetCurrRateByBaseCurrCode(string currcode)
        {
            return m_currRateRepository.GetCurrRateAllListByBaseCurrCode(currcode);
        }

        public IList<HistCurrRate> GetHistCurrRateByBaseCurrCode(string currcode, DateTime DtFrom)
        {
            return m_currRateRepository.GetHistCurrRateAllListByBaseCurrCodeDate(currcode, DtFrom);
        }

        /// <summary>
        /// IsActive is set before validation, and validation throws before the unit of work is
        /// created, so a rejected rate writes nothing.
        /// </summary>
        public void CreateCurrRate(CurrRate currRate)
        {
            currRate.IsActive = "1";
            ValidateCurrRateCreate(currRate);

            var uow = m_unitOfWorkFactory.Create();
            m_currRateRepository.Create(currRate);
            m_histCurrRateUpdHService.CreateHistCurrRate(currRate);
            uow.Commit();
        }

        /// <summary>
        /// Every rate is validated before the unit of work is opened, so a single invalid item
        /// stops the whole batch with nothing written. The duplicate check compares each pair only
        /// against stored rows, not against other items in the same list.
        /// </summary>
        public void CreateCurrRates(IList<CurrRate> newAllCurrRates)
        {
            foreach (var currRate in newAllCurrRates)
            {
                ValidateCurrRateCreate(currRate);
            }

            var uow = m_unitOfWorkFactory.Create();
            foreach (var currRate in newAllCurrRates)
            {
                currRate.IsActive = "1";
                m_currRateRepository.Create(currRate);
            }
            // One history call covers the whole list after all rate rows have been created.
            m_histCurrRateUpdHService.CreateHistCurrRate(newAllCurrRates);
            uow.Commit();
        }

        /// <summary>
        /// Passes a variance of 0, so only the pair-existence check and the buy-versus-sell checks
        /// apply.
        /// </summary>
        public void UpdateCurrRate(CurrRate currRate)
        {
            ValidateCurrRateUpdate(currRate, 0,0,0);
            var uow = m_unitOfWorkFactory.Create();
            CurrRate updateCurrRate = null;
            // An id below 1 means the caller identified the rate by its currency pair; otherwise
            // the stored row is loaded by id.
            if(currRate.CurrRateId < 1)
            {
                updateCurrRate = m_currRateRepository.FindAll(w => w.CurrCode == currRate.CurrCode && w.BaseCurrCode == currRate.BaseCurrCode).FirstOrDefault();
            }
            else
            {
                updateCurrRate = m_currRateRepository.FindById(currRate.CurrRateId);
            }

            // Only the four rates and LastUpdDtm are copied onto the stored row; all its other
            // fields keep their stored values.
            updateCurrRate.LastUpdDtm = currRate.LastUpdDtm;
            updateCurrRate.BankNoteBuy = currRate.BankNoteBuy;
            updateCurrRate.BankNoteSell = currRate.BankNoteSell;
            updateCurrRate.TtBuy = currRate.TtBuy;
            updateCurrRate.TtSell = currRate.TtSell;

            m_currRateRepository.Update(updateCurrRate);
            m_histCurrRateUpdHService.CreateHistCurrRate(updateCurrRate);
            uow.Commit();
        }

        /// <summary>
        /// Returns an empty string on success. Otherwise it returns validation messages and writes
        /// nothing. A nonzero _confirmresend lets rates outside the variance band through.
        /// </summary>
        public string UpdateAllCurrRate(IList<CurrRate> newAllCurrRates, int _needresend, int _confirmresend)
        {
            string hasil = "";

            // If the setting is absent, number_percent stays 0 and ValidateCurrRateUpdate skips
            // every variance check.
            GeneralSetting gsMaxVar = m_GSService.GetGeneralSettingByCode("EX_CURR_LIM_1"); //Max Var (%)

            var number_percent = default(decimal);
            if (gsMaxVar != null)
            {
                // The setting is read as a percentage. For example, "5%" becomes 5 and then 0.05.
                // Text that is not numeric after removing "%" makes Convert.ToDecimal throw.
                number_percent = (Convert.ToDecimal(gsMaxVar.GsValue.Replace("%", "")) / 100);
            }

            foreach (var currRate in newAllCurrRates)
            {
                // Every rate is validated, even after one fails. Each failure replaces hasil with
                // that exception's messages, one per line, so the returned text belongs to the
                // last failing rate. Exceptions of other types propagate.
                try
                {
                    ValidateCurrRateUpdate(currRate, number_percent, _needresend, _confirmresend);
                }
                catch(ModelValidationCustomException ex)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (ValidationResult result in ex.ValidationErrors)
                    {
                        sb.AppendLine(result.ErrorMessage);
                    }
                    hasil = sb.ToString(); 
                }
            }

            // Any validation failure returns before the unit of work is created.
            if (hasil != "")
            {
                return hasil;
            }


            // Each incoming rate is matched to a stored row by its currency and base currency
            // codes, and the first match is updated. Incoming rates with no match are passed over.
            var currRateList = m_currRateRepository.GetCurrRateAllList();

            var uow = m_unitOfWorkFactory.Create();
            foreach(var currRate in newAllCurrRates)
            {
                foreach(var crl in currRateList)
                {
                    if(crl.CurrCode == currRate.CurrCode && crl.BaseCurrCode == currRate.BaseCurrCode)
                    {
                        crl.BankNoteBuy = currRate.BankNoteBuy;
                        crl.BankNoteSell = currRate.BankNoteSell;
                        crl.TtBuy = currRate.TtBuy;
                        crl.TtSell = currRate.TtSell;
                        crl.LastUpdDtm = currRate.LastUpdDtm;
                        m_currRateRepository.Update(crl);
                        break;
                    }
                }
            }
            // History is written for the entire stored list, including rates that were not in
            // newAllCurrRates.
            m_histCurrRateUpdHService.CreateHistCurrRate(currRateList);
            uow.Commit();

            return hasil;
        }

        /// <summary>
        /// Deletes without validation and without writing a history row.
        /// </summary>
        public void DeleteCurrRate(CurrRate currRate)
        {
            var uow = m_unitOfWorkFactory.Create();
            m_currRateRepository.Delete(currRate);
            uow.Commit();
        }

        public CurrRate GetExchangeRate(string BaseCurrCode, string CurrCode)
        {
            return m_currRateRepository.GetExchangeRate(BaseCurrCode, CurrCode);
        }

        public List<CurrRate> GetExchangeRateByCurrencies(string BaseCurrCode, List<string> CurrencyCodes)
        {
            return m_currRateRepository.GetExchangeRateByListCurrencies(BaseCurrCode, CurrencyCodes);
        }

        public List<string> GetCurrRateAllListGroupByBaseCurr()
        {
            // The repository's grouped base-currency result is materialised into a List before it
            // is returned.
            return m_currRateRepository.GetCurrRateAllListGroupByBaseCurr().ToList();
        }

        /// <summary>
        /// The two code lookups and the duplicate check each throw on their own with a single
        /// message. The two buy-versus-sell checks accumulate, so both can be reported together.
        /// Equal buy and sell values pass.
        /// </summary>
        private void ValidateCurrRateCreate(CurrRate currRate)
        {
            var results = new List<ValidationResult>();
            var refCurrCurrCode = m_refCurrService.GetRefCurrByCode(currRate.CurrCode);

            if (refCurrCurrCode == null)
            {
                var validationresult = new ValidationResult(string.Format(Resources.CurrRateCreateModel_CurrCodeNotFound, currRate.CurrCode));
                results.Add(validationresult);
                throw ExceptionHandling.HandleBusinessValidation(results);
            }

            var refCurrBaseCurrCode = m_refCurrService.GetRefCurrByCode(currRate.BaseCurrCode);

            if (refCurrBaseCurrCode == null)
            {
                var validationresult = new ValidationResult(string.Format(Resources.CurrRateCreateModel_CurrCodeNotFound, currRate.BaseCurrCode));
                results.Add(validationresult);
                throw ExceptionHandling.HandleBusinessValidation(results);
            }

            if (IsCurrRateCurrCodeBaseCureCodeExist(currRate.CurrCode, currRate.BaseCurrCode))
            {
                var validationresult = new ValidationResult(string.Format(Resources.CurrRateCreateModel_DuplicateCode, currRate.CurrCode, currRate.BaseCurrCode));
                results.Add(validationresult);
                throw ExceptionHandling.HandleBusinessValidation(results);
            }

            if (currRate.BankNoteBuy > currRate.BankNoteSell)
            {
                var validationresult = new ValidationResult(string.Format(Resources.CurrRateCreateModel_BankNoteInvalid, currRate.BankNoteBuy, currRate.BankNoteSell));
                results.Add(validationresult);
            }

            if (currRate.TtBuy > currRate.TtSell)
            {
                var validationresult = new ValidationResult(string.Format(Resources.CurrRateCreateModel_TtInvalid, currRate.TtBuy, currRate.TtSell));
                results.Add(validationresult);
            }

            if (results.Count != 0)
                throw ExceptionHandling.HandleBusinessValidation(results);
        }

        /// <summary>
        /// Returns true when the repository yields at least one row for the currency pair.
        /// </summary>
        private bool IsCurrRateCurrCodeBaseCureCodeExist(string currCode, string baseCurrCode)
        {
            var cr = m_currRateRepository.GetCurr_RateByCode(currCode,baseCurrCode).FirstOrDefault();

            if (cr == null)
            {
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// needResend is not read in the body. A number_percent of 0 or less disables the variance
        /// checks, and a nonzero confirmResend lets a rate outside the band pass.
        /// </summary>
        private void ValidateCurrRateUpdate(CurrRate currRate, decimal number_percent, int needResend, int confirmResend)
        {
            var results = new List<ValidationResult>();
            string errmsg = "";

            // This "CURR/BASE : " prefix is added to the not-found and buy-versus-sell messages,
            // but not to the variance messages.
            string lognyacode = "{0}/{1} : ";

            var oldCurrRates = m_currRateRepository.GetCurr_RateByCode(currRate.CurrCode, currRate.BaseCurrCode).FirstOrDefault();
            if (oldCurrRates == null)
            {
                errmsg = string.Format(lognyacode, currRate.CurrCode, currRate.BaseCurrCode) + string.Format(Resources.CurrRateUpdateModel_CodeNotFound, currRate.CurrCode, currRate.BaseCurrCode);
                var validationresult = new ValidationResult(errmsg);
                results.Add(validationresult);
                throw ExceptionHandling.HandleBusinessValidation(results);
            }

            // Each stored rate defines a band of old ± old × number_percent. For example, an old
            // value of 15000 with 0.05 gives 15750 and 14250. A new value of 15750 or more, or
            // 14250 or less, is rejected, so landing exactly on a bound also fails. A stored value
            // of 0 skips that rate's check. The checks run in the order bank note buy, bank note
            // sell, TT buy, TT sell, and stop at the first failure.
            if (number_percent > 0)
            {
                decimal oldBankNoteBuy = Convert.ToDecimal(oldCurrRates.BankNoteBuy);
                if (oldBankNoteBuy != 0)
                {
                    decimal prctn1 = oldBankNoteBuy + (oldBankNoteBuy * number_percent);
                    decimal prctn2 = oldBankNoteBuy - (oldBankNoteBuy * number_percent);

                    if (((currRate.BankNoteBuy >= prctn1) || (currRate.BankNoteBuy <= prctn2)) && (confirmResend == 0))
                    {
                        errmsg = string.Format(Resources.CurrRateUpdateModel_DifferentRate, "Bank Note Buy", currRate.CurrCode, currRate.BaseCurrCode);

                        var validationresult = new ValidationResult(errmsg);
                        results.Add(validationresult);
                        throw ExceptionHandling.HandleBusinessValidation(results);
                    }
                }

                decimal oldBankNoteSell = Convert.ToDecimal(oldCurrRates.BankNoteSell);
                if (oldBankNoteSell != 0)
                {
                    decimal prctn1 = oldBankNoteSell + (oldBankNoteSell * number_percent);
                    decimal prctn2 = oldBankNoteSell - (oldBankNoteSell * number_percent);

                    if (((currRate.BankNoteSell >= prctn1) || (currRate.BankNoteSell <= prctn2)) && (confirmResend == 0))
                    {
                        errmsg = string.Format(Resources.CurrRateUpdateModel_DifferentRate, "Bank Note Sell", currRate.CurrCode, currRate.BaseCurrCode);
                        var validationresult = new ValidationResult(errmsg);
                        results.Add(validationresult);
                        throw ExceptionHandling.HandleBusinessValidation(results);
                    }
                }

                decimal oldTTBuy = Convert.ToDecimal(oldCurrRates.TtBuy);
                if (oldTTBuy != 0)
                {
                    decimal prctn1 = oldTTBuy + (oldTTBuy * number_percent);
                    decimal prctn2 = oldTTBuy - (oldTTBuy * number_percent);

                    if (((currRate.TtBuy >= prctn1) || (currRate.TtBuy <= prctn2)) && (confirmResend == 0))
                    {
                        errmsg = string.Format(Resources.CurrRateUpdateModel_DifferentRate, "TT Buy", currRate.CurrCode, currRate.BaseCurrCode);
                        var validationresult = new ValidationResult(errmsg);
                        results.Add(validationresult);
                        throw ExceptionHandling.HandleBusinessValidation(results);
                    }
                }

                decimal oldTTSell = Convert.ToDecimal(oldCurrRates.TtSell);
                if (oldTTSell != 0)
                {
                    decimal prctn1 = oldTTSell + (oldTTSell * number_percent);
                    decimal prctn2 = oldTTSell - (oldTTSell * number_percent);

                    if (((currRate.TtSell >= prctn1) || (currRate.TtSell <= prctn2)) && (confirmResend == 0))
                    {
                        errmsg = string.Format(Resources.CurrRateUpdateModel_DifferentRate, "TT Sell", currRate.CurrCode, currRate.BaseCurrCode);
                        var validationresult = new ValidationResult(errmsg);
                        results.Add(validationresult);
                        throw ExceptionHandling.HandleBusinessValidation(results);
                    }
                }
            }

            // This check and the TT check below are both evaluated before throwing, so one
            // exception can carry two messages.
            if (currRate.BankNoteBuy > currRate.BankNoteSell)
            {
                errmsg = string.Format(lognyacode, currRate.CurrCode, currRate.BaseCurrCode) + string.Format(Resources.CurrRateCreateModel_BankNoteInvalid, currRate.BankNoteBuy, currRate.BankNoteSell);
                var validationresult = new ValidationResult(errmsg);
                results.Add(validationresult);
            }

            if (currRate.TtBuy > currRate.TtSell)
            {
                errmsg = string.Format(lognyacode, currRate.CurrCode, currRate.BaseCurrCode) + string.Format(Resources.CurrRateCreateModel_TtInvalid, currRate.TtBuy, currRate.TtSell);
                var validationresult = new ValidationResult(errmsg);
                results.Add(validationresult);
            }
            if (results.Count != 0)
            {
               throw ExceptionHandling.HandleBusinessValidation(results);
            }
        }
    }
}

/*
 * Maintains per-currency fee bands, each band defined by Curr_Range_From and Curr_Range_To, and
 * looks up the fee for a given rate value. Create and update check that a band's bounds are in
 * order and that the repository reports no other band for the same currency and range. Create
 * checks after its repository call, while update checks before. The fee lookup rounds the value up
 * to a whole number before querying the repository.
 */
using Unity;
using Dalrilin.BLL;
using Dalrilin.DAL.Interface.UnitOfWork;
using Dalrilin.DomainModel;
using Dalrilin.Exception;
using Dalrilin.Valas.BLL.Interface.CurrencyRate;
using Dalrilin.Valas.DAL.Interface.CurrencyRate;
using Dalrilin.Valas.DomainModel.CurrencyRate;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.Valas.BLL.CurrencyRate
{
    public class CurrRateOverseasFeeService : PagingService, ICurrRateOverseasFeeService
    {
        /// <summary>
        /// Unity resolves this factory under the name "ValasContextUoW". Each write opens one unit
        /// of work from it and commits that unit.
        /// </summary>
        private readonly IUnitOfWorkFactory m_unitOfWorkFactory;
        private readonly ICurrRateOverseasFeeRepository m_currRateOverseasFeeRepository;
        public CurrRateOverseasFeeService(
            ICurrRateOverseasFeeRepository _CurrRateOverseasFeeRepository,
            [Dependency("ValasContextUoW")] IUnitOfWorkFactory unitOfWorkFactory)
        {
            m_unitOfWorkFactory = unitOfWorkFactory;
            m_currRateOverseasFeeRepository = _CurrRateOverseasFeeRepository;
        }

        public CurrRate_OverseasFee GetCurrRateOverseasFeeById(long id)
        {
            return m_currRateOverseasFeeRepository.FindById(id);
        }

        public IList<CurrRate_OverseasFee> GetCurrAllOverseasFee()
        {
            return m_currRateOverseasFeeRepository.GetCurrRateOverseasFeeAllList();
        }

        public void CreateNewOverseasFee(CurrRate_OverseasFee data)
        {
            // The unit of work is created and Create is called before ValidateRangeOnCreate. A
            // failing check therefore throws after the repository call but before Commit is
            // reached.
            var unitOfWork = m_unitOfWorkFactory.Create();
            m_currRateOverseasFeeRepository.Create(data);
            ValidateRangeOnCreate(data);
            unitOfWork.Commit();
        }

        public void UpdateOverseasFee(CurrRate_OverseasFee data)
        {
            // Here validation comes first, so a rejected band never reaches the repository.
            ValidateRangeOnUpdate(data);
            var unitOfWork = m_unitOfWorkFactory.Create();
            m_currRateOverseasFeeRepository.Update(data);
            unitOfWork.Commit();
        }
        public decimal GetOverseasFeeByVal(string curr_code, decimal kurs_val)
        {
            // Convert.ToInt64 rounds to the nearest integer and throws OverflowException outside
            // the Int64 range. Adding 1 when the remainder is positive turns that into a ceiling:
            // 12.3 gives 12, remainder 0.3, result 13. 12.7 rounds to 13, remainder -0.3, result
            // stays 13. 12.5 rounds to even 12, remainder 0.5, result 13.
            long kurs_roundfloor = Convert.ToInt64(kurs_val);
            decimal decimalnumber = kurs_val - kurs_roundfloor;
            if (decimalnumber > 0)
            {
                kurs_roundfloor = kurs_roundfloor + 1;
            }
            return m_currRateOverseasFeeRepository.GetOverseasFeeByVal(kurs_roundfloor, curr_code);
        }
        private void ValidateRangeOnCreate(CurrRate_OverseasFee OverseasFee)
        {
            var validationResults = new List<System.ComponentModel.DataAnnotations.ValidationResult>();
            // The lower bound must be strictly below the upper bound, so a band whose bounds are
            // equal is rejected.
            if (OverseasFee.Curr_Range_From >= OverseasFee.Curr_Range_To)
            {
                const string msg = "Range tidak sesuai.";
                validationResults.Add(new System.ComponentModel.DataAnnotations.ValidationResult(msg));
                throw ExceptionHandling.HandleBusinessValidation(validationResults);
            }

            // Any row the range query returns for the same currency blocks the create. A null
            // result is treated like an empty list.
            IList<CurrRate_OverseasFee> kurs = m_currRateOverseasFeeRepository.GetCurrRateOverseasFeeListByRange(OverseasFee.Curr_Range_From, OverseasFee.Curr_Range_To, OverseasFee.Curr_Code);
            if (kurs != null)
            {
                if (kurs.Count > 0)
                {
                    const string msg = "Range tidak valid untuk disimpan. ";
                    validationResults.Add(new System.ComponentModel.DataAnnotations.ValidationResult(msg));
                    throw ExceptionHandling.HandleBusinessValidation(validationResults);
                }
            }
        }

        private void ValidateRangeOnUpdate(CurrRate_OverseasFee OverseasFee)
        {
            var validationResults = new List<System.ComponentModel.DataAnnotations.ValidationResult>();
            if (OverseasFee.Curr_Range_From >= OverseasFee.Curr_Range_To)
            {
                const string msg = "Range tidak sesuai.";
                validationResults.Add(new System.ComponentModel.DataAnnotations.ValidationResult(msg));
                throw ExceptionHandling.HandleBusinessValidation(validationResults);
            }

            IList<CurrRate_OverseasFee> kurs = m_currRateOverseasFeeRepository.GetCurrRateOverseasFeeListByRange(OverseasFee.Curr_Range_From, OverseasFee.Curr_Range_To, OverseasFee.Curr_Code);
            if (kurs != null)
            {
                if (kurs.Count > 0)
                {
                    // The band being updated is dropped by Id, so an edit that only overlaps its
                    // own stored row passes. Only rows from other bands raise the error.
                    kurs = kurs.Where(x => x.Id != OverseasFee.Id).ToList();
                    if (kurs != null)
                    {
                        if (kurs.Count > 0)
                        {
                            const string msg = "data sudah ada.";
                            validationResults.Add(new System.ComponentModel.DataAnnotations.ValidationResult(msg));
                            throw ExceptionHandling.HandleBusinessValidation(validationResults);
                        }
                    }
                }
            }
        }
    }
}

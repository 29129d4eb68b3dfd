/*
 * Declares office bank-note stock opening balances. Entries are created from a ready entity, or
 * from a CIF register, office code, balance and date, optionally with a transaction reference
 * code. It also reads the balance by CIF, looks up by reference code and updates.
 */
using Dalrilin.CommBus.ACCMT.DomainModel;
using System;

namespace Dalrilin.CommBus.ACCMT.BLL.Interface
{
    /// <summary>
    /// Office bank-note stock opening balances.
    /// </summary>
    public interface IOfficeBNStockInitService
    {
        void CreateNewStock_Init(OfficeBankNoteStock_Init _BNStockInit);
        void CreateNewStock_Init_WithTransrefCode(CIF_Register CIFReg, string OfficeCode, decimal Balance, DateTime InitDate, string TransrefCode);
        void CreateNewStock_Init(CIF_Register CIFReg, string OfficeCode, decimal Balance, DateTime InitDate);
        decimal GetBalanceStock_Init(string CIF);
        OfficeBankNoteStock_Init GetBankNoteStock_InitByRefCode(string RefCode);
        void Update(OfficeBankNoteStock_Init data);
    }
}

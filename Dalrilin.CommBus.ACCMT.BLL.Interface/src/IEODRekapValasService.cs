/*
 * Declares the end-of-day currency recap: building recap rows for a date from per-office statement
 * stock, and reading one office's recap for a date back as amounts keyed by string.
 */
using Dalrilin.CommBus.ACCMT.DomainModel;
using System;
using System.Collections.Generic;

namespace Dalrilin.CommBus.ACCMT.BLL.Interface
{
    /// <summary>
    /// End-of-day currency recap per office.
    /// </summary>
    public interface IEODRekapValasService
    {
        List<EOD_RekapValas> CreateEODRekapValas(List<StockOffice_ByStatement> _DataEOD, DateTime dt);
        Dictionary<string, decimal> GetEODRekapValasByDate(DateTime tglEOD, string OfficeCode);
    }
}

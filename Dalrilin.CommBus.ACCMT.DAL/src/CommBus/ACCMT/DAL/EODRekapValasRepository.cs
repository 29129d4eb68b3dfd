/*
 * Queries EOD_RekapValas rows through the ACCMTContext: all of them, by office, by a date string
 * inside the rekap window, the latest row per CIF and currency, and non-IDR rows of an office
 * touched within a date range. FormatDate_Rekap and FormatDate_LastRekap are compared as strings,
 * so these filters follow date order only if the stored format sorts like the date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Dalrilin.CommBus.ACCMT.DomainModel;
using Dalrilin.DAL;
using Dalrilin.DAL.Interface;
using Dalrilin.DAL.Repositories;
using Dalrilin.CommBus.ACCMT.DAL.Interface;

namespace Dalrilin.CommBus.ACCMT.DAL
{
	public class EODRekapValasRepository : BaseRepository<EOD_RekapValas>, IEODRekapValasRepository
	{
		private ACCMTContext context;

		public EODRekapValasRepository([Dependency("ACCMTContext")] IDbContext dbContext)
			: base(dbContext)
		{
			context = (ACCMTContext)dbContext;
		}

		public IEnumerable<EOD_RekapValas> GetAllRekapValas()
		{

			var _RekapValas = context.EODRekapValas.AsEnumerable();

			return _RekapValas;
		}

		public IList<EOD_RekapValas> GetAllRekapValasByOffice(string officecode)
		{

			var _RekapValas = context.EODRekapValas.Where(b =>  b.Office_Code == officecode).ToList();

			return _RekapValas;
		}

		public IList<EOD_RekapValas> GetAllRekapValasByRangeDate(string eoddate)
		{

			// Strict bounds: a row whose FormatDate_Rekap or FormatDate_LastRekap equals eoddate
			// is excluded, unlike the inclusive method below.
			var _RekapValas = context.EODRekapValas.Where(b =>  b.FormatDate_Rekap.CompareTo(eoddate) > 0 && b.FormatDate_LastRekap.CompareTo(eoddate) < 0).ToList();

			return _RekapValas;
		}

		public IList<EOD_RekapValas> GetAllRekapValasByRangeDateNCurrOffice(string eoddate, string curr_code, string officecode)
		{

			// Inclusive bounds: a row whose FormatDate_Rekap equals eoddate still matches if
			// FormatDate_LastRekap is not after it.
			var _RekapValas = context.EODRekapValas.Where(b => b.Curr_Code == curr_code && b.Office_Code == officecode && b.FormatDate_Rekap.CompareTo(eoddate) >= 0 && b.FormatDate_LastRekap.CompareTo(eoddate) <= 0).ToList();

			return _RekapValas;
		}

		public IEnumerable<EOD_RekapValas> GetLastUpdateRekapList()
		{
			// Keeps, per CIF_Number and Curr_Code pair, the row with the largest
			// FormatDate_LastRekap string; ties go to whichever row the provider returns first,
			// and nothing runs until enumerated.
			var _RekapValas = from p in context.EODRekapValas
							  group p by new { p.CIF_Number, p.Curr_Code } into grp
							  select grp.OrderByDescending(g => g.FormatDate_LastRekap).FirstOrDefault();

			return _RekapValas;

		}

		public IList<EOD_RekapValas> GetAllRekapValasByRangeDateNOffice(DateTime startdate, DateTime enddate, string officecode)
		{
			// For an end date at midnight of day D the bound becomes midnight of D+1, so rows
			// stamped later on D still fall within it.
			enddate = enddate.AddDays(1);
			// Inside the parentheses && binds before ||: a row matches when created from startdate
			// and updated by enddate, or updated from startdate and created by enddate.
			var _RekapValas = context.EODRekapValas.Where(b => b.Curr_Code != "IDR" && b.Office_Code == officecode && ((b.DtmCrt >= startdate)  && (b.DtmUpd <= enddate) || (b.DtmUpd >= startdate) && (b.DtmCrt <= enddate))).ToList();

			return _RekapValas;
		}

	}
}

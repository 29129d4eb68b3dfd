/*
 * Creates, updates and fetches EOD_Kurs entries by date string; HasRunEod takes a date and office
 * without a type.
 */
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.BLL.Interface.LocalTransaction
{
    public interface IEODKursService
    {
        void CreateEODKurs(EOD_Kurs Kurs);

        void UpdateEODKurs(EOD_Kurs Kurs);

        bool HasRunEod(string dt, string office);

        EOD_Kurs GetKursByDate(string dt);
    }
}

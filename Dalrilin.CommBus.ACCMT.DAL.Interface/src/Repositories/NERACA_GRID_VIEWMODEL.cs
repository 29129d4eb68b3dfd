/*
 * Defines two plain data classes: an empty StoreProcedureViewModel and NERACA_GRID_VIEWMODEL, the
 * row type that IOfficeAssetInitRepository.GetNeracaGridList returns.
 */
using System;

namespace Dalrilin.CommBus.ACCMT.DAL.Interface.Repositories
{
    /// <summary>
    /// Has no members apart from an explicit parameterless constructor.
    /// </summary>
    public class StoreProcedureViewModel
    {
        public StoreProcedureViewModel() { 
        }
    }
    public class NERACA_GRID_VIEWMODEL
    {
        public decimal TOTAL { get; set; }
        public string Name { get; set; }
        public string Alias { get; set; }
        public string CIF_Number { get; set; }
        /// <summary>
        /// Nullable, so a row can have no date, and readers must handle null.
        /// </summary>
        public DateTime? TRANS_DATE { get; set; }
    }
}

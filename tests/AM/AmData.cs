using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dalrilin.DAL.DBContext;
using Dalrilin.DomainModel;

namespace Dalrilin.Tests.AM
{
    /// <summary>
    /// What the AM tests share: one AMContext (built and seeded by AMMigrateConfig on the SQLite
    /// stand-in), audit values and reading the repositories' untyped projections.
    /// </summary>
    internal static class AmData
    {
        /// <summary>The AM tests share one database file, so they run one at a time.</summary>
        public const string Collection = "AM database";

        public static AMContext Context()
        {
            TestDatabase.Use();
            return new AMContext();
        }

        public static T Audited<T>(T entity) where T : BaseEntity
        {
            entity.UsrCrt = entity.UsrUpd = "test";
            entity.DtmCrt = entity.DtmUpd = DateTime.Now;
            return entity;
        }

        /// <summary>Rows of an untyped projection as name/value maps.</summary>
        public static List<Dictionary<string, object>> Rows(IQueryable query)
        {
            return ((IEnumerable)query).Cast<object>()
                .Select(r => r.GetType().GetProperties().ToDictionary(p => p.Name, p => p.GetValue(r)))
                .ToList();
        }
    }
}

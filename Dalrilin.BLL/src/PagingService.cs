using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Dalrilin.BLL
{
    /// <summary>
    /// Base of the services: turns a list query into the page a PagerDataRequest asks for.
    /// </summary>
    public class PagingService
    {
        /// <summary>
        /// Keeps the rows where any text column contains the keyword, sorts them by the requested
        /// column (the first column when none is given), and returns the requested page with the
        /// totals. The query stays in the database until the page is read.
        /// </summary>
        public PagerModel GetPageList(PagerDataRequest request, IQueryable query)
        {
            Type rowType = query.ElementType;
            Expression source = query.Expression;
            ParameterExpression row = Expression.Parameter(rowType, "row");

            if (!string.IsNullOrWhiteSpace(request.Keyword))
            {
                Expression keyword = Expression.Constant(request.Keyword.Trim());
                Expression match = null;
                foreach (var property in rowType.GetProperties().Where(p => p.PropertyType == typeof(string)))
                {
                    Expression column = Expression.Property(row, property);
                    Expression contains = Expression.AndAlso(
                        Expression.NotEqual(column, Expression.Constant(null, typeof(string))),
                        Expression.Call(column, typeof(string).GetMethod("Contains", new[] { typeof(string) }), keyword));
                    match = match == null ? contains : Expression.OrElse(match, contains);
                }
                source = Expression.Call(typeof(Queryable), "Where", new[] { rowType }, source,
                    Expression.Quote(Expression.Lambda(match ?? Expression.Constant(false), row)));
            }

            int totalRecords = query.Provider.Execute<int>(
                Expression.Call(typeof(Queryable), "Count", new[] { rowType }, source));

            var sortProperty = (string.IsNullOrWhiteSpace(request.SortColumn) ? null
                    : rowType.GetProperties().FirstOrDefault(p => string.Equals(p.Name, request.SortColumn, StringComparison.OrdinalIgnoreCase)))
                ?? rowType.GetProperties().First();
            string orderBy = string.Equals(request.SortOrder, "desc", StringComparison.OrdinalIgnoreCase) ? "OrderByDescending" : "OrderBy";
            source = Expression.Call(typeof(Queryable), orderBy, new[] { rowType, sortProperty.PropertyType }, source,
                Expression.Quote(Expression.Lambda(Expression.Property(row, sortProperty), row)));

            int pageSize = request.PageSize > 0 ? request.PageSize : Math.Max(totalRecords, 1);
            int pageIndex = request.PageIndex > 0 ? request.PageIndex : 1;
            source = Expression.Call(typeof(Queryable), "Skip", new[] { rowType }, source, Expression.Constant((pageIndex - 1) * pageSize));
            source = Expression.Call(typeof(Queryable), "Take", new[] { rowType }, source, Expression.Constant(pageSize));

            var data = new List<object>();
            foreach (var item in query.Provider.CreateQuery(source))
            {
                data.Add(item);
            }

            return new PagerModel
            {
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalRecords = totalRecords,
                TotalPages = (totalRecords + pageSize - 1) / pageSize,
                Data = data
            };
        }

        /// <summary>
        /// Same as GetPageList; T names the entity the list is about (the query's rows may be a
        /// projection of it).
        /// </summary>
        public PagerModel GetPageList<T>(PagerDataRequest request, IQueryable query)
        {
            return GetPageList(request, query);
        }
    }
}

/*
 * Keeps one object of type T in the current request's HttpContext.Items under a fixed key, so code
 * in the same request can store, fetch and clear it; the object lasts only as long as that
 * request.
 */
using System;
using System.Linq;
using System.Web;

namespace Dalrilin.Infrastructure.DataContextStorage
{
    public class HttpDataContextStorageContainer<T> : IDataContextStorageContainer<T> where T : class
    {
        string DataContextKey;

        public HttpDataContextStorageContainer(string _dataContextKey)
        {
            DataContextKey = _dataContextKey;
        }

        public T GetDataContext()
        {
            T objectContext = null;
            // A missing key yields null, the default of a reference type.
            if (!HttpContext.Current.Items.Contains(DataContextKey))
            {
                objectContext = default(T);
            }
            else
            {
                objectContext = (T)(HttpContext.Current.Items[DataContextKey]);
            }

            return objectContext;
        }

        public void Store(T objectContext)
        {
            // Adding an existing key to Items throws, so an existing entry is overwritten instead.
            if (HttpContext.Current.Items.Contains(DataContextKey))
            {
                HttpContext.Current.Items[DataContextKey] = objectContext;
            }
            else
            {
                HttpContext.Current.Items.Add(DataContextKey, objectContext);
            }
        }


        public void Clear()
        {
            // The key stays in Items with a null value, so GetDataContext then returns null and
            // Store overwrites it.
            if (HttpContext.Current.Items.Contains(DataContextKey))
            {
                HttpContext.Current.Items[DataContextKey] = null;
            }
        }
    }
}

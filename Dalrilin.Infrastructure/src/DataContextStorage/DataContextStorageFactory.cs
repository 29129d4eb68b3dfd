/*
 * Hands out one shared storage container per type argument T, creating it lazily on the first
 * call.
 */
using System.Web;

namespace Dalrilin.Infrastructure.DataContextStorage
{
    public class DataContextStorageFactory<T> where T : class
    {
        private static IDataContextStorageContainer<T> _dataContextStorageContainer;

        public static IDataContextStorageContainer<T> CreateStorageContainer(string key)
        {
            // The key counts only on the first call; later calls return the existing container
            // whatever key they pass.
            if (_dataContextStorageContainer == null)
            {
                _dataContextStorageContainer = new HttpDataContextStorageContainer<T>(key);
            }

            return _dataContextStorageContainer;
        }
    }
}

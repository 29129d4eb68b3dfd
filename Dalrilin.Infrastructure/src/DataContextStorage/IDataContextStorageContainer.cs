/*
 * Contract for storing, fetching and clearing a single object of type T.
 */
namespace Dalrilin.Infrastructure.DataContextStorage
{
    public interface IDataContextStorageContainer<T>
    {
        T GetDataContext();

        void Store(T objectContext);

        void Clear();
    }
}

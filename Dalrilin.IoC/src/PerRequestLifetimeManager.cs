using Dalrilin.Infrastructure.DataContextStorage;
using Unity.Lifetime;

namespace Dalrilin.IoC
{
    /// <summary>
    /// Keeps one T per web request: the first resolve in a request builds it and stores it in the
    /// request's items through DataContextStorageFactory&lt;T&gt;, later resolves in the same
    /// request get that instance, and the next request builds its own. Needs HttpContext.Current.
    /// </summary>
    public class PerRequestLifetimeManager<T> : LifetimeManager, ITypeLifetimeManager where T : class
    {
        private readonly IDataContextStorageContainer<T> m_storage =
            DataContextStorageFactory<T>.CreateStorageContainer(typeof(T).FullName);

        public override object GetValue(ILifetimeContainer container = null)
        {
            // Unity builds a new instance only on NoValue; null would be handed out as the value.
            return m_storage.GetDataContext() ?? NoValue;
        }

        public override void SetValue(object newValue, ILifetimeContainer container = null)
        {
            m_storage.Store((T)newValue);
        }

        public override void RemoveValue(ILifetimeContainer container = null)
        {
            m_storage.Clear();
        }

        protected override LifetimeManager OnCreateLifetimeManager()
        {
            return new PerRequestLifetimeManager<T>();
        }
    }
}

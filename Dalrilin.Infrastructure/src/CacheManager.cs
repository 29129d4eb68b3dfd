/*
 * Wraps one entry of the ASP.NET application cache under a fixed key: reading Value returns the
 * cached object, or on a miss builds it with the supplied factory and stores it.
 */
using System;
using System.Web;
using System.Web.Caching;
using System.Runtime.CompilerServices;

namespace Dalrilin.Infrastructure
{
    public class CacheManager<T> where T : class
    {
        Func<T> _init;
        public string Key { get; private set; }

        public T Value 
        {
            get { 
                T value = HttpRuntime.Cache.Get(Key) as T;

                // With no factory (the key-only constructor), a miss just returns null and nothing
                // is stored.
                if (value == null && _init != null)
                {
                    value = _init();
                    HttpContext.Current.Cache.Insert(Key,value);
                }
                return value;
            }
        }

        public CacheManager(string key, Func<T> init)
        {
            this.Key = key;
            this._init = init;
        }

        public CacheManager(string key)
        {
            this.Key = key;
            this._init = null;
        }

        public void Refresh()
        {
            // Evicting the entry makes the next Value read run the factory again.
            HttpRuntime.Cache.Remove(Key);
        }
     }
}

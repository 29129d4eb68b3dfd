/*
 * Checks the per-request storage of data contexts and the request-scoped CacheManager inside a
 * simulated HTTP request.
 */
using System.Text;
using Dalrilin.Infrastructure;
using Dalrilin.Infrastructure.DataContextStorage;
using Xunit;

namespace Dalrilin.Tests.Platform
{
    public class RequestStorageTests
    {
        [Fact]
        public void Storage_container_stores_gets_and_clears_within_a_request()
        {
            using (new HttpRequestScope())
            {
                var container = DataContextStorageFactory<StringBuilder>.CreateStorageContainer("ctx");
                // The key does not pick a separate container: "ctx" and "other" return the same
                // one within a request.
                Assert.Same(container, DataContextStorageFactory<StringBuilder>.CreateStorageContainer("other"));
                Assert.Null(container.GetDataContext());

                var first = new StringBuilder("first");
                var second = new StringBuilder("second");
                container.Store(first);
                Assert.Same(first, container.GetDataContext());
                // Storing again replaces the held object rather than failing.
                container.Store(second);
                Assert.Same(second, container.GetDataContext());

                container.Clear();
                Assert.Null(container.GetDataContext());
            }
            using (new HttpRequestScope())
            {
                // A new request starts empty.
                Assert.Null(DataContextStorageFactory<StringBuilder>.CreateStorageContainer("ctx").GetDataContext());
            }
        }

        [Fact]
        public void CacheManager_loads_through_its_init_and_reloads_after_refresh()
        {
            using (new HttpRequestScope())
            {
                int loads = 0;
                // The init delegate counts its calls, so each load shows as a new suffix: value1
                // on the first read, value2 only after Refresh.
                var cache = new CacheManager<string>("RequestStorageTests.key", () => "value" + (++loads));

                Assert.Equal("value1", cache.Value);
                Assert.Equal("value1", cache.Value);
                cache.Refresh();
                Assert.Equal("value2", cache.Value);
                // A cache built without an init delegate yields null.
                Assert.Null(new CacheManager<string>("RequestStorageTests.none").Value);
            }
        }
    }
}

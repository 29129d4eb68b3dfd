/*
 * Checks that an initialized Valas database declares the DiscSell column of the
 * CurrRateBankNoteCond table with the type decimal(17,4).
 */
using System.Linq;
using Dalrilin.Valas.DAL.DBContext;
using Xunit;

namespace Dalrilin.Tests.Valas
{
    [Collection("Valas")]
    public class ValasContextTests
    {
        [Fact]
        public void A_fresh_Valas_database_is_built_by_its_migrations_with_bank_note_discounts_to_four_decimals()
        {
            TestDatabase.Use();
            using (var context = new ValasContext())
            {
                // With false, the EF initializer runs only if it has not already run for this
                // context type in the process.
                context.Database.Initialize(false);
                string column = context.Database.SqlQuery<string>(
                    "SELECT type FROM pragma_table_info(@p0) WHERE name = @p1", "CurrRateBankNoteCond", "DiscSell").Single();
                Assert.Equal("decimal(17,4)", column);
            }
        }
    }
}

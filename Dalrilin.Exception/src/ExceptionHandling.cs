/*
 * Turns a SqlException into a CustomException by checking its error Number. Each result keeps the
 * original exception as the inner exception, so no detail is lost. HandleException wraps any
 * exception with a chosen ExceptionType and adds nothing else.
 */
using System.Data.SqlClient;

namespace Dalrilin.Exception
{
    public partial class ExceptionHandling
    {
        public static CustomException HandleSQLException(SqlException sqlEx)
        {
            switch (sqlEx.Number)
            {
                // A Number of -1 is what the SQL client reports when no connection could be made.
                case -1:
                    return new CustomException(SQLExceptionType.ConnectionFailed,
                                            "Connection to DB failed",
                                            sqlEx);

                // 2601 and 2627 both map to DuplicateKey, so they share one resource message and
                // differ only in the English message text.
                case 2601:
                    return new CustomException(SQLExceptionType.DuplicateKey,
                                            "Unique Constraint violation",
                                            sqlEx);
                case 2627:
                    return new CustomException(SQLExceptionType.DuplicateKey,
                                            "Primary Key violation",
                                            sqlEx);
                default:

                    // Any other error number falls back to the generic type, and the inner
                    // exception carries the real error.
                    return new CustomException(SQLExceptionType.SqlException,
                                           "SQL Exception occured, see the inner exception for detail",
                                            sqlEx);
            }
        }

        public static CustomException HandleException(ExceptionType exType, string message, System.Exception ex)
        {
            return new CustomException(exType, message, ex);
        }
    }
}

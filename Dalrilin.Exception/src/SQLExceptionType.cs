/*
 * Classifies database failures; HandleSQLException picks one from the SQL error number.
 */
namespace Dalrilin.Exception
{
    public enum SQLExceptionType
    {
        SqlException =0
        , DuplicateKey =1
        , ConnectionFailed = 2
    }
}

/*
 * Declares no members, so callers holding this type can invoke nothing through it.
 */
namespace Dalrilin.BLL.Interface
{
    public interface IUserService
    {
    }
}

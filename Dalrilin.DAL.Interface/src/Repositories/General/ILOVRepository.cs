/*
 * Manages lists of values and their key/value items. Activate, Deactivate, DeleteItem and
 * UpdateItem come in two forms: one overload takes the entity, and the others name the list by
 * Code and, for items, the entry by ItemKey.
 */
using System.Collections.Generic;
using Dalrilin.DomainModel.General;

namespace Dalrilin.DAL.Interface.Repositories.General
{
    /// <summary>
    /// Lists of values and their items (LOVRepository). Create(LOV) also queues the list's items.
    /// </summary>
    public interface ILOVRepository : IRepository<LOV>
    {
        void Activate(LOV Lov);

        void Activate(LOVItem Item);

        void Activate(string Code);

        void Activate(string Code, string ItemKey);

        void AddItem(string Code, LOVItem Item);

        /// <summary>
        /// IsActive defaults to true when the caller leaves it out.
        /// </summary>
        void AddItem(string Code, string ItemKey, string ItemValue, bool IsActive = true);

        void Create(LOVItem Item);

        void Deactivate(LOVItem Item);

        void Deactivate(LOV Lov);

        void Deactivate(string Code);

        void Deactivate(string Code, string ItemKey);

        void Delete(string Code);

        void DeleteItem(LOVItem Item);

        void DeleteItem(string Code, string ItemKey);

        LOV FindByCode(string Code);

        /// <summary>
        /// Returns a Dictionary&lt;string, string&gt; from item Key to Value for the list named by
        /// Code.
        /// </summary>
        Dictionary<string, string> GetActiveItems(string Code);

        LOVItem GetItem(string Code, string ItemKey);

        Dictionary<string, string> GetItems(string Code);

        string GetItemValue(string Code, string ItemKey);

        void UpdateItem(LOVItem Item);

        /// <summary>
        /// Takes no IsActive; the overload below also sets it.
        /// </summary>
        void UpdateItem(string Code, string ItemKey, string ItemValue);

        void UpdateItem(string Code, string ItemKey, string ItemValue, bool IsActive);
    }
}

/*
 * Manages lists of values: an LOV header found by Code, plus LOVItem rows keyed by Key under it.
 * The base repository handles LOV rows, and a second BaseRepository<LOVItem> built on the same
 * context handles items. Lookups self-heal: FindByCode creates and saves a missing LOV, and
 * GetItem creates and saves a missing item with an empty Value. As a result, every code- or
 * key-based method below can write to the database even when the caller only reads. The Activate,
 * Deactivate, Update and Delete methods call no Save themselves, so any persisting they do comes
 * from BaseRepository.
 */
using Unity;
using Dalrilin.DAL.DBContext;
using Dalrilin.DAL.Interface.Repositories.General;
using Dalrilin.DomainModel.General;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Dalrilin.DAL.Repositories.General
{
    public class LOVRepository : BaseRepository<LOV>, ILOVRepository
    {
        private AMContext context;

        private BaseRepository<LOVItem> ItemRepository;
        public LOVRepository([Dependency("AMContext")] IDbContext dbContext)
            : base(dbContext)
        {
            context = (AMContext)dbContext;
            // Sharing one context lets LOV and item changes be tracked and saved together.
            ItemRepository = new BaseRepository<LOVItem>(context);
        }
        public void Activate(LOV Lov)
        {
            Lov.IsActive = true;
            Update(Lov);
        }

        public void Activate(LOVItem Item)
        {
            Item.IsActive = true;
            ItemRepository.Update(Item);
        }

        public void Activate(string Code)
        {
            // The string overloads go through FindByCode, so an unknown code is first created as
            // active, then changed.
            var lov = FindByCode(Code);
            lov.IsActive = true;
            Update(lov);
        }

        public void Activate(string Code, string ItemKey)
        {
            var item = GetItem(Code, ItemKey);
            item.IsActive = true;
            ItemRepository.Update(item);
        }

        public void AddItem(string Code, LOVItem Item)
        {
            // Links the item through the navigation property rather than LOVId, so the LOV found
            // (or just created) by FindByCode becomes its parent.
            Item.LOV = FindByCode(Code);
            ItemRepository.Create(Item);
        }
        public void AddItem(string Code, string ItemKey, string ItemValue, bool IsActive = true)
        {
            AddItem(Code, new LOVItem() { Key = ItemKey, Value = ItemValue, IsActive = IsActive });
        }

        /// <summary>
        /// Hides the base Create so that items attached to a new LOV are added to the context
        /// together with it.
        /// </summary>
        public new void Create(LOV Lov)
        {
            base.Create(Lov);
            context.LOVItems.AddRange(Lov.Items);
        }

        public void Create(LOVItem Item)
        {
            ItemRepository.Create(Item);
        }

        public void Deactivate(LOVItem Item)
        {
            Item.IsActive = false;
            ItemRepository.Update(Item);
        }

        public void Deactivate(LOV Lov)
        {
            Lov.IsActive = false;
            Update(Lov);
        }

        public void Deactivate(string Code)
        {
            var lov = FindByCode(Code);
            lov.IsActive = false;
            Update(lov);
        }

        public void Deactivate(string Code, string ItemKey)
        {
            var item = GetItem(Code, ItemKey);
            item.IsActive = false;
            ItemRepository.Update(item);
        }

        public void Delete(string Code)
        {
            base.Delete(FindByCode(Code));
        }

        public void DeleteItem(LOVItem Item)
        {
            ItemRepository.Delete(Item);
        }

        public void DeleteItem(string Code, string ItemKey)
        {
            DeleteItem(GetItem(Code, ItemKey));
        }

        public LOV FindByCode(string Code)
        {
            // SingleOrDefault throws if two LOVs share a code, so Code is treated as unique.
            LOV lov = context.LOVs.SingleOrDefault(x => x.Code == Code);
            if (lov == null)
            {
                // Name defaults to the code, and Items starts as an empty list so callers can
                // enumerate it at once.
                lov = new LOV { Code = Code, Name = Code, IsActive = true, Items = new List<LOVItem>() };
                Create(lov);
                // Saving right away gives the new LOV an Id, which GetItem needs for LOVId.
                Save();
            }
            return lov;
        }

        public Dictionary<string, string> GetActiveItems(string Code)
        {
            // ToDictionary throws on duplicate item keys under one LOV.
            return FindByCode(Code).Items.Where(x => x.IsActive)
                .ToDictionary(k => k.Key, v => v.Value);
        }

        public LOVItem GetItem(string Code, string ItemKey)
        {
            LOVItem Item = FindByCode(Code).Items.SingleOrDefault(x => x.Key == ItemKey);
            if (Item == null)
            {
                // The new item is linked by LOVId, not added to the LOV's Items collection.
                Item = new LOVItem { Key = ItemKey, Value = "", IsActive = true, LOVId = FindByCode(Code).Id };
                ItemRepository.Create(Item);
                ItemRepository.Save();
            }
            return Item;
        }

        public Dictionary<string, string> GetItems(string Code)
        {
            return FindByCode(Code).Items
                .ToDictionary(k => k.Key, v => v.Value);

        }
        public string GetItemValue(string Code, string ItemKey)
        {
            // GetItem creates a missing item, so an unknown key yields the empty string it was
            // created with.
            var item = GetItem(Code, ItemKey);
            if (item == null)
                return null;
            else
                return item.Value;
        }

        public void UpdateItem(LOVItem Item)
        {
            ItemRepository.Update(Item);
        }

        public void UpdateItem(string Code, string ItemKey, string ItemValue)
        {
            // Through GetItem, updating an unknown key first saves a new item, then updates it.
            var item = GetItem(Code, ItemKey);
            item.Value = ItemValue;
            UpdateItem(item);
        }

        public void UpdateItem(string Code, string ItemKey, string ItemValue, bool IsActive)
        {
            var item = GetItem(Code, ItemKey);
            item.Value = ItemValue;
            item.IsActive = IsActive;
            UpdateItem(item);
        }
    }
}

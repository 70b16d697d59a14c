/*
 * Keeps update handlers keyed first by item name and then by monitoring object, and calls them to
 * push a value to UI items. Registering the same name and object again replaces the earlier
 * handler, and notifying an unknown name does nothing.
 */
using Melmetix.MonitorControlLibrary;
using System;
using System.Collections.Generic;

namespace Melmetix.Core
{
    public class MonitorRegistryImpl : MonitorRegistry
    {
        private Dictionary<string, Dictionary<Object, Action<Object, Object>>> updateHandlers;

        public MonitorRegistryImpl()
        {
            updateHandlers = new Dictionary<string, Dictionary<Object, Action<Object, Object>>>();
        }

        public void register(string itemName, Object monitoringObject, Action<Object, Object> handler)
        {
            if (updateHandlers.ContainsKey(itemName))
            {
                Dictionary<Object, Action<Object, Object>> handlers = updateHandlers[itemName];
                if (handlers.ContainsKey(monitoringObject))
                {
                    handlers[monitoringObject] = handler;
                } else
                {
                    handlers.Add(monitoringObject, handler);
                }
            } else
            {
                var handlers = new Dictionary<Object, Action<Object, Object>>();
                handlers.Add(monitoringObject, handler);
                updateHandlers.Add(itemName, handlers);
            }
        }

        public void register(MonitorItemList items)
        {
            MonitorControlUtil util = new MonitorControlUtil();
            Action<Object, Object> updateHandler = util.UpdateHandler();
            // Every item in the list gets the same handler, filed under its own MonitorItemName,
            // so items sharing a name are all notified together.
            items.ForEach(item => register(item.MonitorItemName, item, updateHandler));
        }

        public void notify(string itemName, Object updated)
        {
            if (updateHandlers.ContainsKey(itemName))
            {
                var handlers = updateHandlers[itemName];
                foreach (Object key in handlers.Keys)
                {
                    // Each handler receives its own registered object and the updated value.
                    // Handlers must not register during this loop, since changing a Dictionary
                    // while enumerating it throws.
                    handlers[key](key, updated);
                }
            }
        }

        public void notifyAll(Object updated)
        {
            foreach (var key in updateHandlers.Keys)
            {
                notify(key, updated);
            }
        }

        public Action<Object, Object> registeredHandler(string itemName, Object monitoringObject)
        {
            // Throws KeyNotFoundException if the name or the object was never registered.
            return updateHandlers[itemName][monitoringObject];
        }
    }
}

/*
 * Links item names and monitored objects to two-argument handlers; notify sends an update to one
 * name, notifyAll sends it to every registered item.
 */
using Melmetix.MonitorControlLibrary;
using System;

namespace Melmetix.Core
{
	public interface MonitorRegistry
	{
		void register(string itemName, object monitoringObject, Action<object, object> handler);
		void register(MonitorItemList items);

		void notify(string itemName, object updated);

		void notifyAll(object updated);

		Action<object, object> registeredHandler(string itemName, object monitoringObject);
	}
}

/*
 * Holds the list operations behind the error view: adding an item at the top while trimming the
 * oldest, and building a filtered copy for export. Both operations run their work through a
 * SynchronizedExecutor. FilteredItems also calls Wait before returning the list that its delegate
 * assigned.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Melmetix.Core.Entity;
using Melmetix.Core.Model;
using Melmetix.MonitorControlLibrary;
using Melmetix.Util;

namespace Melmetix.Core.UI{

	public class ErrorListUtil{
		SynchronizedExecutor executor = new SynchronizedExecutorImpl();

		public void AddErrorItem(ErrorItem item, List<ErrorItem> errors, ListView listErrors, bool isCollectingErrors, int capacity){
			executor.Execute(delegate{
				if (!isCollectingErrors) return;
				removeOldestIfNecessary(errors, listErrors, capacity);
				insertItemToTop(item, errors, listErrors);
			});
		}

		void removeOldestIfNecessary(List<ErrorItem> errors, ListView listErrors, int capacity){
            int size = listErrors.Items.Count;
			// Rows are newest-first, so index size - 1 is the oldest. The same index is used on
			// errors, which relies on the two lists having equal length.
			if (size >= capacity){
				listErrors.PerformSafely(delegate{
                    listErrors.Items.RemoveAt(size - 1);
				});
				errors.RemoveAt(size - 1);
			}
		}

		void insertItemToTop(ErrorItem item, List<ErrorItem> errors, ListView listErrors){
			// The column order here matches the ListView columns: time, address, type, details.
			string[] itemData = new String[]{item.Time, item.Source, item.Type, item.Details};
			ListViewItem viewItem = new ListViewItem(itemData);
			listErrors.PerformSafely(delegate{
				listErrors.Items.Insert(0, viewItem);
			});
			errors.Insert(0, item);
		}

		public List<ErrorItem> FilteredItems(List<ErrorItem> errors, Option<string> selectedSlaveAddress, Option<ErrorType> selectedErrorType){
			List<ErrorItem> filtered = new List<ErrorItem>();
			executor.Execute(delegate{
				// A None selection yields noFilter, which accepts every item, while a Some is
				// mapped to a predicate. The two predicates are then combined with AND.
				Func<ErrorItem, bool> converterFilter = selectedSlaveAddress.map(FilterByConverter).getOrElse(noFilter());
				Func<ErrorItem, bool> typeFilter = selectedErrorType.map(FilterByType).getOrElse(noFilter());
				Func<ErrorItem, bool> filter = delegate(ErrorItem item){
					return converterFilter(item) && typeFilter(item);
				};
				filtered = this.FilterBy(errors, filter);
			});
			executor.Wait();
			return filtered;
		}

		Func<ErrorItem, bool> noFilter(){
			return delegate(ErrorItem item){
				return true;
			};
		}

		Func<ErrorItem, bool> FilterByConverter(string slaveAddress){
			return delegate(ErrorItem item){
				return item.Source.Equals(slaveAddress);
			};
		}

		Func<ErrorItem, bool> FilterByType(ErrorType type){
			return delegate(ErrorItem item){
				// Items store the type as its Signature string, so the comparison is against that
				// string rather than the ErrorType itself.
				return item.Type.Equals(type.Signature);
			};
		}

		List<ErrorItem> FilterBy(List<ErrorItem> errors, Func<ErrorItem, bool> filter){
			List<ErrorItem> filtered = new List<ErrorItem>();
			foreach (ErrorItem item in errors){
				if (filter(item))
					filtered.Add(item);
			}
			return filtered;
		}
	}

}

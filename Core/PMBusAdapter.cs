/*
 * Bus access by command name: Open returns an Option<Exception>, and read and write take an error
 * callback and return optional results.
 */
using Melmetix.Core.Entity;
using System;
using Melmetix.Util;

namespace Melmetix.Core
{
	public interface PMBusAdapter
	{
		Option<Exception> Open();
		Option<object> write(PMBusTarget target, CommandWord command, Object data, OnErrorAction onError);
		Option<object> read(PMBusTarget target, CommandWord query, OnErrorAction onError);
	}
}

/*
 * Sets whether a bus target is switched by pin only, reporting through callbacks.
 */
using Melmetix.Core.Entity;
using Melmetix.Core.Model;
using Melmetix.Core.Util;

namespace Melmetix.Core
{
	public interface OnOffConfigWriter
	{
		void SetOnOffConfig(bool byPinOnly, PMBusTarget target, PMBusService pmbus, OnErrorAction onError, OnSuccessOrFailure onSuccessOrFailure);
	}
}

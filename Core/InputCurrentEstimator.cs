/*
 * Estimates a converter's input current, when an estimate is available.
 */
using Melmetix.Core.Entity;
using Melmetix.Util;

namespace Melmetix.Core
{
	public interface InputCurrentEstimator
	{
		Option<double> estimate(DCDCConverter converter);
	}
}

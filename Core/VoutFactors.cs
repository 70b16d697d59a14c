/*
 * Fixed read-only factors for output-voltage settings: maximum, undervoltage fault limit, high and
 * low margins, and power good.
 */
namespace Melmetix.Core
{
	public class VoutFactors
	{
		public readonly double voutMax = 1.15;
		public readonly double uvFaultLimit = 0.85;
		public readonly double marginHigh = 1.05;
		public readonly double marginLow = 0.95;
		public readonly double powerGoodOn = 0.9;
	}
}

/*
 * Interpolates a value for an input voltage from four coefficients, F0 to F3.
 */
namespace Melmetix.Core
{
	public interface InputCurrentEstimationInterpolation
	{
		double interpolate(double vin, double F0, double F1, double F2, double F3);
	}
}

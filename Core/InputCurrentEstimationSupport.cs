/*
 * Steps of input-current estimation: a quadratic in output current, four such quadratics from one
 * coefficient set, coefficients picked by output voltages ova and optional ovb, a range picked by
 * input voltage, and the full estimate. Lookups return Options, so they may find nothing.
 */
using Melmetix.Core.Entity;
using Melmetix.Util;
using System;

namespace Melmetix.Core
{
	public interface InputCurrentEstimationSupport
	{
		double IoutQuadratic(double iout, InputCurrentEstimationQuadratic q);

		Tuple<double, double, double, double> IoutQuadratics(double iout, InputCurrentEstimationVoutCoefficients coefficients);

		Option<InputCurrentEstimationVoutCoefficients> VoutCoefficients(double ova, Option<double> ovb, InputCurrentEstimationCoefficients coefficients);

		Option<InputCurrentEstimationInterpolationRange> VinRange(double vin, InputCurrentEstimationInterpolationRanges ranges);

		Option<double> IinEstimate(double vin, double ova, Option<double> ovb, double iout, InputCurrentEstimationCoefficients coefficients, InputCurrentEstimationInterpolationRanges ranges);
	}
}

namespace Melmetix.Core
{
    /// <summary>
    /// See software functional specification Chapter 3.3.5.3.
    /// </summary>
    class InputCurrentEstimationInterpolation0: InputCurrentEstimationInterpolation {
        public double interpolate(double vin, double F0, double F1, double F2, double F3) {
            // Runs linearly from F0 at vin 7.5 to F1 at vin 10. For example, vin 8.75 gives the
            // midpoint.
            return F0 - (vin - 7.5) / (10 - 7.5) * (F0 - F1);
        }
    }
}

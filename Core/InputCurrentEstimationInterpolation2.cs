/*
 * Linear from F2 at vin 11 to F3 at vin 14; above 14 the line continues.
 */
namespace Melmetix.Core
{
    class InputCurrentEstimationInterpolation2: InputCurrentEstimationInterpolation {
        public double interpolate(double vin, double F0, double F1, double F2, double F3) {
            return F2 - (vin - 11) / 3 * (F2 - F3);
        }
    }
}

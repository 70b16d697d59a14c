/*
 * Interpolates linearly from F1 at vin 10 to F2 at vin 11.
 */
namespace Melmetix.Core
{
    class InputCurrentEstimationInterpolation1: InputCurrentEstimationInterpolation {
        public double interpolate(double vin, double F0, double F1, double F2, double F3) {
            return F1 - (vin - 10) * (F1 - F2);
        }
    }
}

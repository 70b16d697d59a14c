/*
 * Maps an on/off flag to a ConverterOperation (NORMINAL_ON or IMMEDIATE_OFF), and maps an
 * operation back to an enabled flag, treating every operation except IMMEDIATE_OFF and SOFT_OFF as
 * enabled.
 */
namespace Melmetix.Core
{
    public class SimplifiedConverterOperation
    {
       
        public static ConverterOperation TurnOnOff(bool turnOn)
        {
            if(turnOn)
            {
                return ConverterOperation.NORMINAL_ON;
            }
            return ConverterOperation.IMMEDIATE_OFF;
        }

        public static bool isEnabled(ConverterOperation op)
        {
            return op != ConverterOperation.IMMEDIATE_OFF && op != ConverterOperation.SOFT_OFF;
        }
    }
}

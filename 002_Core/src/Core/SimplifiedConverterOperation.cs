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
            return op == ConverterOperation.NORMINAL_ON || op == ConverterOperation.SOFT_OFF;
        }
    }
}

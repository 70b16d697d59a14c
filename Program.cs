namespace Melmetix
{
    static class Program
    {
        static void Main()
        {
        }
    }
}

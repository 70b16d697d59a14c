/*
 * Shorthands for creating Option values, letting Some infer its type from the argument.
 */
namespace Melmetix.Util
{
    public static class Op
    {

        public static Option<T> Some<T>(T x)
        {
            return Option<T>.Some(x);
        }

        public static Option<T> None<T>()
        {
            return Option<T>.None();
        }
    }
}

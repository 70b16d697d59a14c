/*
 * An LGA80DException subtype with no members of its own.
 */
namespace Melmetix.Core.Exceptions
{
    public class UnimplementedException : LGA80DException { }
}

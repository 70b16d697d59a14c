/*
 * Supplies the current local time by returning DateTime.Now.
 */
using System;

namespace Melmetix.Core
{
    public class SystemTimeProviderImpl : SystemTimeProvider
    {
        public DateTime Now()
        {
            return DateTime.Now;
        }
    }
}

/*
 * Abstracts reading the current time behind a single Now method.
 */
using System;

namespace Melmetix.Core
{
    public interface SystemTimeProvider
    {
        DateTime Now();
    }
}

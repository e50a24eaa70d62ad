/*
 * Adds None, the negation of Any: it returns true when no element matches the predicate, including
 * for an empty sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CESInstallUI.Core.Extensions
{
    public static class LINQExtensions
    {
        public static bool None<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate)
        {
            return !source.Any<TSource>(predicate);
        }
    }
}

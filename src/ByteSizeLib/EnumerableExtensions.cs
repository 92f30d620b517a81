/*
 * Adds up a sequence of ByteSize values pair by pair through their + operator.
 */
using System.Collections.Generic;
using System.Linq;

namespace ByteSizeLib
{
    public static class EnumerableExtensions
    {
        public static ByteSize Sum(this IEnumerable<ByteSize> byteSizes)
        {
            // Aggregate gets no seed here, so an empty sequence throws InvalidOperationException.
            return byteSizes.Aggregate((ByteSize current, ByteSize byteSize) => current + byteSize);
        }
    }
}

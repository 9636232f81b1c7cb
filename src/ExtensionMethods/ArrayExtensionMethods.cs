using System;

namespace FormalLanguages.ExtensionMethods
{
    public static class ArrayExtensionMethods
    {
        /// <summary>
        /// Removes an element from an array and returns the new array
        /// <param name="source">The source-array</param>
        /// <param name="index">Position of the element to be removed</param>
        /// <returns>The new array</returns>
        /// </summary>
        public static T[] RemoveAt<T>(this T[] source, int index)
        {
            // The result is one element shorter, so source must be non-empty and index inside it.
            T[] dest = new T[source.Length - 1];
            if (index > 0)
                Array.Copy(source, 0, dest, 0, index);

            // Copies the tail one place left. For example, length 5 and index 1 copies
            // source[2..4] into dest[1..3].
            if (index < source.Length - 1)
                Array.Copy(source, index + 1, dest, index, source.Length - index - 1);

            return dest;
        }
    }
}

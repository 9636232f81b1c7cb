using Caliburn.Micro;
using System;
using System.Linq;

namespace FormalLanguages.ExtensionMethods
{
    public static class IObservableExtensionMethods
    {
        /// <summary>
        /// Deletes the first element from the collection, that matches the given condition
        /// </summary>
        /// <typeparam name="T">Any type</typeparam>
        /// <param name="_collection">The observable collection</param>
        /// <param name="_condition">The condition for the search</param>
        /// <returns>True or False</returns>
        public static bool Remove<T>(this IObservableCollection<T> _collection, Func<T, bool> _condition)
        {
            // Only the first match in enumeration order is removed. A match that is null is
            // treated as no match and gives false.
            var objectToRemove = _collection.Where(_condition).FirstOrDefault();
            if (objectToRemove != null)
            {
                _collection.Remove(objectToRemove);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes every element from the collection, that matches the given condition
        /// </summary>
        /// <typeparam name="T">Any type</typeparam>
        /// <param name="_collection">The observable collection</param>
        /// <param name="_condition">The condition for the search</param>
        /// <returns>Numbers of deleted elements</returns>
        public static int RemoveAll<T>(this IObservableCollection<T> _collection, Func<T, bool> _condition)
        {
            // Matches are copied to a list first, because removing items while enumerating the
            // collection itself would invalidate the enumerator.
            var objectToRemove = _collection.Where(_condition).ToList();
            foreach (var obj in objectToRemove)
            {
                _collection.Remove(obj);
            }
            // Every matching element counts separately, so equal values matched twice are removed
            // and counted twice.
            return objectToRemove.Count;
        }

        /// <summary>
        /// Performs the loop of an observable collection and then apply an action on every element
        /// </summary>
        /// <typeparam name="T">Any type</typeparam>
        /// <param name="_collection">The observable collection</param>
        /// <param name="action">The action to be applied on every element</param>
        public static void ForEach<T>(this IObservableCollection<T> _collection, Action<T> action)
        {
            // The action must not add or remove items, because changing the collection during this
            // loop invalidates the enumerator.
            foreach (var item in _collection)
            {
                action(item);
            }
        }
    }
}

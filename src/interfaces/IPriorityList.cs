/*
 * Declares an enumerable list whose items are added with an integer priority.
 */
using System.Collections.Generic;

namespace HuntForTheOneRing.Interfaces
{
    interface IPriorityList<T> : IEnumerable<T>
    {
        void Add(int priority, T item);

        void Clear();

        bool Remove(T item);
    }
}

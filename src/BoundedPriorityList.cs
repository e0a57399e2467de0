/*
 * Stores items in one list per integer priority from 0 to maxPriority and enumerates them from the
 * lowest level upward, keeping insertion order within a level. Add clamps out-of-range priorities
 * and Remove drops the item from every level. The nested enumerator walks the level lists in
 * sequence without copying them.
 */
using System.Collections;
using System.Collections.Generic;
using HuntForTheOneRing.Interfaces;

namespace HuntForTheOneRing
{
    internal class BoundedPriorityList<T> : IPriorityList<T>
    {
        private readonly IList<T>[] listsAtPriorityLevels;
        private readonly int maxPriority;

        public BoundedPriorityList(int maxPriority)
        {
            // There is one list per level from 0 to maxPriority inclusive, hence the +1, so a
            // maxPriority of 8 gives nine lists.
            listsAtPriorityLevels = new List<T>[maxPriority + 1];
            for (int i = 0; i < listsAtPriorityLevels.Length; i++)
            {
                listsAtPriorityLevels[i] = new List<T>();
            }

            this.maxPriority = maxPriority;
        }

        public void Add(int priority, T item)
        {
            // Clamps into range: -3 goes to level 0, and 12 with a maxPriority of 8 goes to level
            // 8.
            int fixedPriority = (priority > 0) ? priority : 0;
            fixedPriority = (fixedPriority < maxPriority) ? fixedPriority : maxPriority;
            listsAtPriorityLevels[fixedPriority].Add(item);
        }

        public void Clear()
        {
            foreach (IList<T> list in listsAtPriorityLevels)
            {
                list.Clear();
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return new MultiListEnumerator<T>(listsAtPriorityLevels);
        }

        public bool Remove(T item)
        {
            bool removed = false;
            for (int i = 0; i < listsAtPriorityLevels.Length; i++)
            {
                // Remove runs on every level even after a hit, taking one copy from each level,
                // and the OR keeps any earlier success.
                removed = listsAtPriorityLevels[i].Remove(item) || removed;
            }

            return removed;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private class MultiListEnumerator<E> : IEnumerator<E>
        {
            private readonly IList<E>[] multiList;
            private int currentList = -1;
            private int listIndex = -1;

            public MultiListEnumerator(IList<E>[] multiList)
            {
                this.multiList = multiList;
            }

            public E Current
            {
                get
                {
                    try
                    {
                        return multiList[currentList][listIndex];
                    }
                    catch
                    {
                        // Reading Current before MoveNext, or after MoveNext returned false,
                        // indexes out of range, and that failure is reported as
                        // InvalidOperationException.
                        throw new System.InvalidOperationException();
                    }
                }
            }

            object IEnumerator.Current
            {
                get { return Current; }
            }

            public void Dispose()
            {
                // multiListEnumerator doesn't own the enumerables it enumerates
            }

            public bool MoveNext()
            {
                if (currentList < 0)
                {
                    currentList = 0;
                }

                listIndex++;
                // Skips finished and empty lists. With lists of sizes 2, 0 and 1, after the second
                // item listIndex 2 equals Count, so it moves to list 1. That list's Count of 0
                // equals listIndex 0, so it moves on to list 2 at index 0.
                while (currentList < multiList.Length && listIndex == multiList[currentList].Count)
                {
                    listIndex = 0;
                    currentList++;
                }

                return currentList < multiList.Length;
            }

            public void Reset()
            {
                currentList = -1;
                listIndex = -1;
            }
        }
    }
}

/*
 * Keeps items in insertion order with no duplicates, comparing them by T's default equality.
 * AddRange goes through Add, so merged items stay unique.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Ixdalin.VALMEMEX.Domain
{
    public class ContainedItemCollection<T> : IEnumerable<T> where T : ILevel1AreaContainedItem
    {
        private List<T> m_ItemList = new List<T>();        

        public T Get(int pos)
        {
            // A position outside 0 to Count-1 makes the list throw ArgumentOutOfRangeException.
            return m_ItemList[pos];
        }

        public void Add(T item)
        {
            // Contains scans the whole list, so each Add takes time in proportion to Count.
            if (!m_ItemList.Contains(item))
            {
                m_ItemList.Add(item);
            }
        }

        public void AddRange(ContainedItemCollection<T> itemCollection)
        {
            foreach (T item in itemCollection)            
            {
                this.Add(item);
            }
        }

        public void Remove(T item)
        {
            if (m_ItemList.Contains(item))
            {
                // Add lets in no duplicates, so this removes the only copy.
                m_ItemList.Remove(item);
            }
        }

        public void Clear()
        {
            m_ItemList.Clear();
        }
    
        public int Count
        {
            get
            {
                return m_ItemList.Count;
            }
        }

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            // Adding or removing during a foreach makes the enumerator throw
            // InvalidOperationException.
            return m_ItemList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_ItemList.GetEnumerator();
        }
    }
}

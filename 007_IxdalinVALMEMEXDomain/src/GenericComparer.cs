/*
 * Orders objects of type T by the value of one public property, named at construction, for any
 * sort that takes an IComparer<T>. On every Compare call, the property is looked up by name
 * through reflection and read from both objects.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
    public sealed class GenericComparer<T> : IComparer<T>
    {
        private String m_SortColumn;
        private SortOrder m_SortingOrder;

        public enum SortOrder : int
        {
            Ascending = 0,
            Descending
        }

        public GenericComparer(String sortColumn, SortOrder sortingOrder)
        {
            m_SortColumn = sortColumn;
            m_SortingOrder = sortingOrder;
        }

        public String SortColumn
        {
            get { return m_SortColumn; }
        }

        public SortOrder SortingOrder
        {
            get { return m_SortingOrder; }
        }

        public int Compare(T x, T y)
        {
            // If the name matches no public property of T, compareProperty is null and the
            // GetValue call below throws.
            PropertyInfo compareProperty = typeof(T).GetProperty(m_SortColumn);
            // The property value must implement IComparable. A null value orders before any
            // non-null value.
            IComparable objectXValue = (IComparable)compareProperty.GetValue(x, null);
            IComparable objectYValue = (IComparable)compareProperty.GetValue(y, null);

            if (m_SortingOrder == SortOrder.Ascending)
            {
                return Comparer<IComparable>.Default.Compare(objectXValue, objectYValue);
            }
            else
            {
                // Descending order swaps the arguments rather than negating the result.
                return Comparer<IComparable>.Default.Compare(objectYValue, objectXValue);
            }
        }
    }
}

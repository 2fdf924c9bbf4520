/*
 * Sorts the inner list in place for a bound grid. ApplySortCore records the property and direction
 * for the Core getters, then raises Reset so the grid re-reads every row.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Midanex.util
{
    /// <summary>
    /// A BindingList that a grid sorts by a property, in either direction, when a column header is
    /// clicked.
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool _isSorted;
        private ListSortDirection _sortDirection;
        private PropertyDescriptor _sortProperty;

        protected override bool SupportsSortingCore { get { return true; } }
        protected override bool IsSortedCore { get { return _isSorted; } }
        protected override ListSortDirection SortDirectionCore { get { return _sortDirection; } }
        protected override PropertyDescriptor SortPropertyCore { get { return _sortProperty; } }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            List<T> items = (List<T>)Items;
            Comparer<object> comparer = Comparer<object>.Default;
            // Values are compared through their IComparable, with null first, and the sign factor
            // flips the order: 1 against 3 gives -1 ascending and 1 descending, putting 3 first.
            // Values without IComparable make Compare throw.
            items.Sort((a, b) => (direction == ListSortDirection.Ascending ? 1 : -1) * comparer.Compare(prop.GetValue(a), prop.GetValue(b)));
            _sortProperty = prop;
            _sortDirection = direction;
            _isSorted = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            _isSorted = false;
            _sortProperty = null;
        }
    }
}

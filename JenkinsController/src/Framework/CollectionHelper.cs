/*
 * Checks whether two sequences hold the same projected values, ignoring order. Each sequence is
 * sorted by the projection with the default comparer, projected, and then compared position by
 * position, so duplicates must match in number. The projection must be sortable by the default
 * comparer.
 */
namespace JenkinsController.Framework
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class CollectionHelper
    {
        public bool AreSynchronized<TElement, TMember>(IEnumerable<TElement> coll1, IEnumerable<TElement> coll2, Func<TElement, TMember> validationFunc)
        {
            if (validationFunc == null)
            {
                throw new ArgumentNullException("validationFunc");
            }

            // Exactly one null sequence counts as not synchronized, while two nulls count as
            // synchronized.
            if ((coll1 == null && coll2 != null) || (coll1 != null && coll2 == null))
            {
                return false;
            }

            if (coll1 == null && coll2 == null)
            {
                return true;
            }

            // sort the colleciton by the projected member and select out the projected value and return the list
            var list1 = coll1.OrderBy(validationFunc).Select(validationFunc).ToList();
            var list2 = coll2.OrderBy(validationFunc).Select(validationFunc).ToList();

            // Differing counts fail at once, e.g. projected {1,1,2} against {1,2}.
            if (list1.Count != list2.Count)
            {
                return false;
            }

            for (int i = 0; i < list1.Count; i++)
            {
                // object.Equals also handles null projected values. After sorting, {3,1,2} and
                // {2,3,1} both become {1,2,3} and match.
                if (!object.Equals(list1[i], list2[i]))
                {
                    return false;
                }
            }

            return true;
        }
    }
}

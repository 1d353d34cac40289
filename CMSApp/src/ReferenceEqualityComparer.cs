/*
 * Compares objects by identity instead of by Equals, as an EqualityComparer<object>. A null object
 * hashes to zero.
 */
using System.Collections.Generic;

namespace CMSApp
{
    public class ReferenceEqualityComparer : EqualityComparer<object>
    {
        public override bool Equals(object x, object y)
        {
            return object.ReferenceEquals(x, y);
        }

        public override int GetHashCode(object obj)
        {
            if (obj == null)
                return 0;

            return obj.GetHashCode();
        }
    }
}

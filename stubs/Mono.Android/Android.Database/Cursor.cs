// Stand-in for Android.Database.ICursor (Mono.Android): the rows that a ContentResolver query gives.
using System.Collections.Generic;

namespace Android.Database
{
    public interface ICursor : Android.Runtime.IJavaObject
    {
        bool MoveToFirst();
        long GetLong(int columnIndex);
    }
    internal sealed class Cursor : Java.Lang.Object, ICursor
    {
        readonly List<object[]> rows; int position = -1;
        public Cursor(List<object[]> rows) { this.rows = rows; }
        public bool MoveToFirst() { position = 0; return rows.Count > 0; }
        /// <summary>
        /// Before MoveToFirst this throws ArgumentOutOfRangeException, not
        /// CursorIndexOutOfBoundsException.
        /// </summary>
        public long GetLong(int columnIndex) => System.Convert.ToInt64(rows[position][columnIndex]);
    }
}

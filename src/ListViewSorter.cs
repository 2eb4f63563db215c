using System;
using System.Collections;
using System.Windows.Forms;

namespace DalraVex
{
	/// <summary>
	/// Orders ListViewItems by the text of subitem ByColumn, using culture-sensitive
	/// String.Compare.
	/// </summary>
	public class ListViewSorter : IComparer
	{
		//Private properties and methods used by the class to implement sorting

		//This property holds the number of the column by which
		//to sort.
		private int Column = 0;
        //This property holds the column by which the ListView
        //was previously sorted.
        private int LastColumn = 0;

		public ListViewSorter()
		{
		}
		public int Compare(Object o1, Object o2)
		{
			//This method compares the objects. It is passed two objects
			//by the method that sorts the objects

			//Test to ensure objects are ListViewItems
			if (!(o1 is ListViewItem))
				return (0);
			if (!(o2 is ListViewItem))
				return (0);

            //Perform comparison
            ListViewItem it = (ListViewItem)o1;
            // ByColumn must be below both items' SubItems count, or the indexer throws
            // ArgumentOutOfRangeException.
            string str1 = it.SubItems[ByColumn].Text;

            ListViewItem it1 = (ListViewItem)o2;
            string str2 = it1.SubItems[ByColumn].Text;

            int compareResult;

            // The direction is read from the owning ListView on every call, so changing Sorting
            // and re-sorting flips the order without touching this sorter.
            if (it.ListView.Sorting == SortOrder.Ascending)
            {
                compareResult = String.Compare(str1, str2);
            }
            else
            {
                compareResult = String.Compare(str2, str1);
            }
            
            //save the column we just did for the next sweep
            this.LastSort = ByColumn;
            return (compareResult);
		}
		public int ByColumn
		{
			//This property lets you set the column you want to
			//sorting by.
			 get
			{
				return Column;
			}
			set
			{
				Column = value;
			}
		}
        public int LastSort
        {
            //This property keeps track of the last column that was sorted
            get
            {
                return LastColumn;
            }
            set
            {
                LastColumn = value;
            }
        }
	}
}

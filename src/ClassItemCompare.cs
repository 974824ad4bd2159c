using System;
using System.Collections;
using System.Windows.Forms;

namespace TaskManager
{
	/// <summary>
	/// Sorter for ListView rows. Column indexes SubItems, where index 0 is the item's own text.
	/// </summary>
	public class ClassItemCompare : IComparer
	{
		public int Column { get; set; }

		public SortOrder Order { get; set; }
		
		public bool IncludeImageIndex { get; set; }

		/// <summary>
		/// Defaults to an ascending sort that compares text without the image index.
		/// </summary>
		public ClassItemCompare(int iColIndex)
		{
			this.Column = iColIndex;
			this.Order = SortOrder.Ascending;
			this.IncludeImageIndex = false;
		}
		
		public ClassItemCompare(int iColIndex, bool bAscending, bool bIncludeImageIndex)
		{
			Column = iColIndex;
			if (bAscending)
			{
				Order = SortOrder.Ascending;
			}
			else
			{
				Order = SortOrder.Descending;
			}

			IncludeImageIndex = bIncludeImageIndex;
		}

		public int Compare(object a, object b)
		{
			int iResult;
			
			bool bHandled = false;
			
			ListViewItem itemA = a as ListViewItem;
			ListViewItem itemB = b as ListViewItem;
			
			// Two null items compare equal, and a null item sorts before one that is not null.
            if (itemA == null && itemB == null)
            {
                iResult = 0;
            }
            else if (itemA == null)
            {
                iResult = -1;
            }
            else if (itemB == null)
            {
                iResult = 1;
            }
			
            else if (itemA == itemB)
            {
                iResult = 0;
            }

			// if both rows have the column to be compared
			else if(Column < itemA.SubItems.Count && Column < itemB.SubItems.Count)
			{
				// parse as DateTime
				DateTime aDate;
				// Both parses use the current culture, so which strings count as dates depends on
				// the machine's regional settings.
				if (!DateTime.TryParse(itemA.SubItems[Column].Text, out aDate))
				{
					// MinValue marks "not a date". A cell that holds exactly the minimum date is
					// treated the same way.
					aDate = DateTime.MinValue;
				}

				DateTime bDate;
				if (!DateTime.TryParse(itemB.SubItems[Column].Text, out bDate))
				{
					bDate = DateTime.MinValue;
				}

				// compare as date
				iResult = DateTime.Compare(aDate, bDate);

				// was the column a date?
				if (aDate != DateTime.MinValue && bDate != DateTime.MinValue)
				{
					bHandled = true;
				}

				// Dates are used only when both cells parse. A date paired with plain text falls
				// through to the number and text comparisons.
				if(!bHandled)
				{
					// parse as number
					decimal aDec;
					if (!Decimal.TryParse(itemA.SubItems[Column].Text, out aDec))
					{
						// Decimal.MinValue marks "not a number", so both cells must parse before
						// numeric order is used.
						aDec = Decimal.MinValue;
					}
					
					decimal bDec;
					if (!Decimal.TryParse(itemB.SubItems[Column].Text, out bDec))
					{
						bDec = Decimal.MinValue;
					}
					
					// compare as numbers
					iResult = Decimal.Compare(aDec, bDec);
					
					// was the column a number?
					if (aDec != Decimal.MinValue && bDec != Decimal.MinValue)
					{
						bHandled = true;
					}
				}
				
				// sort as string
				if (!bHandled)
				{
					if (IncludeImageIndex)
					{
						// The image index is prefixed as text. For example, index 2 with "Alpha"
						// becomes "2Alpha", and "10" sorts before "2".
						iResult = string.Compare(
						itemA.ImageIndex.ToString() + itemA.SubItems[Column].Text,
						itemB.ImageIndex.ToString() + itemB.SubItems[Column].Text
						);
					}
					else
					{
						iResult = string.Compare(
						itemA.SubItems[Column].Text,
						itemB.SubItems[Column].Text
						);
						
					}
				}
			}
			else
			{
				// column missing on either row - return 0
				return 0;
			}

			// Order the sort (asc/desc)
			if (Order == SortOrder.Descending)
			{
				// Negating the result reverses every comparison, including the text ones.
				iResult = iResult * -1;
			}

			return iResult;
		}
	}
}

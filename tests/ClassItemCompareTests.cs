/*
 * Checks the orders ClassItemCompare gives: Sorted loads rows into a ListView, sets the comparer
 * as its sorter and joins the item texts, which each test matches against an expected order.
 */
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using TaskManager;
using Xunit;

public class ClassItemCompareTests
{
	// Rows as the example reads them: image index, text, subitems, tab-separated.
	static string Sorted(ClassItemCompare comparer, params string[] rows)
	{
		ListView listView = new ListView();
		// Creates the handle first, since a ListView applies its sorter only once a handle exists.
		listView.CreateControl();
		foreach (string sRow in rows)
		{
			string[] fields = sRow.Split('\t');
			listView.Items.Add(new ListViewItem(fields.Skip(1).ToArray(), int.Parse(fields[0])));
		}

		listView.ListViewItemSorter = comparer;
		return string.Join(",", listView.Items.Cast<ListViewItem>().Select(i => i.Text));
	}

	/// <summary>
	/// Column 2 expects numeric order -4, 9, 120, which is not the text order "-4", "120", "9".
	/// </summary>
	static readonly string[] Rows = { "0\tb\t2024-03-10\t120", "0\tc\t2024-3-5\t9", "0\ta\tnone\t-4" };

	[Theory]
	[InlineData(0, "a,b,c")]
	[InlineData(1, "c,b,a")]
	[InlineData(2, "a,c,b")]
	public void SortsAscendingByDateNumberOrText(int iColumn, string sExpected)
	{
		Assert.Equal(sExpected, Sorted(new ClassItemCompare(iColumn), Rows));
	}

	[Fact]
	public void SortsDescending()
	{
		Assert.Equal("b,c,a", Sorted(new ClassItemCompare(2, false, false), Rows));
	}

	[Fact]
	public void PutsImageIndexInFrontOfText()
	{
		// Expecting b before a means image index 10 sorts ahead of 2, so the index is compared as
		// text.
		Assert.Equal("b,a", Sorted(new ClassItemCompare(0, true, true), "2\ta", "10\tb"));
	}

	[Theory]
	[InlineData("2024-3-5")]
	[InlineData("9")]
	public void ComparesDateOrNumberBesideTextAsText(string sCell)
	{
		// The date or number sorts before "abc" as text.
		Assert.Equal(sCell + ",abc", Sorted(new ClassItemCompare(0), "0\tabc", "0\t" + sCell));
	}

	[Fact]
	public void MissingColumnComparesEqual()
	{
		// Expects insertion order when column 1 is missing.
		Assert.Equal("b,a", Sorted(new ClassItemCompare(1), "0\tb\t1", "0\ta"));
	}

	[Theory]
	[InlineData(true, ",a,b")]
	[InlineData(false, "b,a,")]
	public void NullItemIsSmallest(bool bAscending, string sExpected)
	{
		// Null item expected first ascending, last descending.
		ArrayList list = new ArrayList { new ListViewItem("b"), null, new ListViewItem("a") };
		list.Sort(new ClassItemCompare(0, bAscending, false));
		Assert.Equal(sExpected, string.Join(",", list.Cast<ListViewItem>().Select(i => i == null ? "" : i.Text)));
	}
}

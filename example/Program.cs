using System;
using System.Linq;
using System.Windows.Forms;
using TaskManager;

// Reads tab-separated rows (image index, text, subitems) from standard input and prints them
// in the order a ListView sorted by ClassItemCompare gives. Arguments: column [desc] [images]
class Program
{
	static void Main(string[] args)
	{
		ListView listView = new ListView();
		listView.CreateControl();
		string sLine;
		while ((sLine = Console.ReadLine()) != null)
		{
			string[] fields = sLine.Split('\t');
			ListViewItem item = new ListViewItem(fields.Skip(1).ToArray(), int.Parse(fields[0]));
			listView.Items.Add(item);
		}

		listView.ListViewItemSorter = new ClassItemCompare(int.Parse(args[0]), !args.Contains("desc"), args.Contains("images"));
		foreach (ListViewItem item in listView.Items)
		{
			Console.WriteLine(item.ImageIndex + "\t" + string.Join("\t", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)));
		}
	}
}

// Stand-in for the maker's help viewer (XRite.Help.UI): a window that shows which help topic was asked for.
using System;
using System.Windows.Forms;

namespace XRite.Help.UI
{
	public class HelpEvent
	{
		public string Topic { get; set; }
		public Control Owner { get; set; }

		public void DisplayHelpDialog(object sender, EventArgs e)
		{
			Form viewer = new Form { Text = "Help", Name = "HelpViewer" };
			viewer.Controls.Add(new Label { Text = "Help topic: " + Topic, Dock = DockStyle.Fill });
			viewer.Show(Owner);
		}
	}
}

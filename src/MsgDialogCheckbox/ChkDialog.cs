using System.Windows.Forms;

namespace MsgDialogCheckbox
{
	/// <summary>
	/// A message box with a checkbox below its text; Show returns the button pressed and the checkbox state.
	/// </summary>
	public class ChkDialog : Form
	{
		// the results of each MessageBoxButtons value, indexed by that value (OK = 0 to RetryCancel = 5)
		private static readonly DialogResult[][] ButtonResults =
		{
			new[] { DialogResult.OK },
			new[] { DialogResult.OK, DialogResult.Cancel },
			new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore },
			new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel },
			new[] { DialogResult.Yes, DialogResult.No },
			new[] { DialogResult.Retry, DialogResult.Cancel },
		};

		public CheckBox Check;
		public FlowLayoutPanel ButtonRow;

		public ChkDialog(string aText, string aCaption, string aCheckText, MessageBoxButtons aButtons)
		{
			Text = aCaption;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;

			FlowLayoutPanel column = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(10) };
			column.Controls.Add(new Label { Text = aText, AutoSize = true });
			Check = new CheckBox { Text = aCheckText, AutoSize = true };
			column.Controls.Add(Check);
			ButtonRow = new FlowLayoutPanel { AutoSize = true };
			foreach (DialogResult result in ButtonResults[(int)aButtons])
			{
				ButtonRow.Controls.Add(new Button { Text = result.ToString(), DialogResult = result });
			}
			column.Controls.Add(ButtonRow);
			Controls.Add(column);
		}

		/// <summary>
		/// Shows the dialog modally and returns the button pressed with the checkbox's state.
		/// </summary>
		public static ChkDialogResult Show(string aText, string aCaption, string aCheckText, MessageBoxButtons aButtons)
		{
			using (ChkDialog dialog = new ChkDialog(aText, aCaption, aCheckText, aButtons))
			{
				DialogResult result = dialog.ShowDialog();
				return new ChkDialogResult(result, dialog.Check.Checked);
			}
		}
	}
}

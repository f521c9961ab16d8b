using System;
using System.Linq;
using System.Windows.Forms;
using MsgDialogCheckbox;
using Xunit;

namespace Tests
{
	/// <summary>
	/// ChkDialog.Show as a caller uses it, answered from Application.Idle.
	/// </summary>
	public class ChkDialogTests
	{
		[Fact]
		public void ShowReturnsButtonPressedAndCheckboxState()
		{
			string[] labels = null;
			EventHandler answer = null;
			answer = (sender, e) =>
			{
				ChkDialog dialog = Application.OpenForms.OfType<ChkDialog>().FirstOrDefault();
				if (dialog == null) return;
				Application.Idle -= answer;
				labels = dialog.ButtonRow.Controls.Cast<Button>().Select(b => b.Text).ToArray();
				dialog.Check.Checked = true;
				((Button)dialog.ButtonRow.Controls[1]).PerformClick();
				// a button that sets no result would leave the test hanging
				if (dialog.DialogResult == DialogResult.None) dialog.Close();
			};
			Application.Idle += answer;

			ChkDialogResult result = ChkDialog.Show("Save changes?", "Editor", "Don't ask again", MessageBoxButtons.YesNoCancel);

			Assert.Equal(new[] { "Yes", "No", "Cancel" }, labels);
			Assert.Equal(DialogResult.No, result.Result);
			Assert.True(result.Checked);
		}
	}
}

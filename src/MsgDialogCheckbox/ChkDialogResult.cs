/*
 * Pairs a DialogResult with a Checked flag so both return as one value.
 */
using System.Windows.Forms;

namespace MsgDialogCheckbox
{
	public struct ChkDialogResult
	{
		public DialogResult Result;
		public bool Checked;
		public ChkDialogResult(DialogResult aResult, bool aChecked)
		{
		   Result = aResult;
		   Checked = aChecked;
		}
	}
}

using System;
using System.Windows.Forms;
using MsgDialogCheckbox;
using SerialSystem;

namespace Example
{
	/// <summary>
	/// Checks each serial given on the command line, then asks once with a ChkDialog.
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static void Main(string[] aArgs)
		{
			foreach (string serial in aArgs)
			{
				Console.WriteLine(serial + ": checksum " + (SerialBase.VerifyChecksum(serial) ? "valid" : "invalid"));
			}

			ChkDialogResult answer = ChkDialog.Show("Check for updates now?", "Example", "Don't ask again", MessageBoxButtons.YesNo);
			Console.WriteLine("Result: " + answer.Result + ", Checked: " + answer.Checked);
		}
	}
}

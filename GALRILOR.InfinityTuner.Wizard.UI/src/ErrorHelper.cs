/*
 * Shows a modal error box with the given title and message and one OK button.
 */
using System.Windows.Forms;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
	public static class ErrorHelper
	{
		public static void ShowError(string title, string error)
		{
			MessageBox.Show(
				error, 
				title,
				MessageBoxButtons.OK, 
				MessageBoxIcon.Error);
		}
	}
}

using System;
using System.Linq;
using System.Windows.Forms;
using Cureos.Measures;

namespace GALRILOR.Metric
{
	/// <summary>
	/// Lists the units of one quantity by display name with symbol and returns the chosen one.
	/// </summary>
	public class UnitSelectionForm : Form
	{
		readonly ListBox _listBoxUnits = new ListBox();

		public UnitSelectionForm()
		{
			Text = "Select Unit";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new System.Drawing.Size(260, 240);

			var buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
			var buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
			var panelButtons = new Panel { Dock = DockStyle.Bottom, Height = 28, Padding = new Padding(4) };
			panelButtons.Controls.Add(buttonOK);
			panelButtons.Controls.Add(buttonCancel);
			_listBoxUnits.Dock = DockStyle.Fill;
			_listBoxUnits.DoubleClick += (s, e) =>
			{
				if (_listBoxUnits.SelectedItem != null)
				{
					DialogResult = DialogResult.OK;
				}
			};
			Controls.Add(_listBoxUnits);
			Controls.Add(panelButtons);
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
		}

		/// <summary>
		/// The chosen unit, or null when nothing is selected.
		/// </summary>
		public IUnit SelectedUnit
		{
			get { return MetricSystem.GetUnitFromDisplayNameWithSymbol(_listBoxUnits.SelectedItem as string); }
		}

		/// <summary>
		/// Lists the units of the desired quantity (a quantity type name), or of the unit's own
		/// quantity when none is given, and preselects the unit.
		/// </summary>
		public void SetSelectedUnit(IUnit unit, string desiredQuantityName)
		{
			string quantityName = desiredQuantityName;
			if (string.IsNullOrEmpty(quantityName) && (null != unit))
			{
				quantityName = unit.Quantity.GetName();
			}
			_listBoxUnits.Items.Clear();
			if (!string.IsNullOrEmpty(quantityName))
			{
				_listBoxUnits.Items.AddRange(MetricSystem.GetUnitDisplayNameWithSymbolsSorted(quantityName).ToArray<object>());
			}
			_listBoxUnits.SelectedItem = (null == unit) ? null : unit.GetDisplayNameWithSymbol();
		}
	}
}

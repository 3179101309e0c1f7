// Stand-in for the vendor control library: the editor controls that src/ only tests for with `is` (no behaviour of their own). Written from how src/ calls it.
using System.Windows.Forms;

namespace LidorSystems.IntegralUI.Controls
{
	public class CheckBox : Control
	{
	}

	public class ComboBox : Control
	{
	}

	public class DateTimePicker : Control
	{
	}

	public class NumericUpDown : Control
	{
	}

	public class ProgressBar : Control
	{
	}

	public class RatingControl : Control
	{
	}

	public class TextControl : Control
	{
	}
}

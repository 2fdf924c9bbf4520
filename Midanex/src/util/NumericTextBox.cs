using System.Globalization;
using System.Windows.Forms;

namespace Midanex.util
{
    /// <summary>
    /// A TextBox that takes only what makes a number: digits, the decimal and group separators and
    /// the negative sign, and a space where AllowSpace is true.
    /// </summary>
    public class NumericTextBox : TextBox
    {
        public bool AllowSpace { get; set; }

        /// <summary>
        /// What DecimalValue gives when the text is no number; null gives 0.
        /// </summary>
        public decimal? DefaultValue { get; set; }

        public decimal DecimalValue
        {
            get
            {
                decimal d;
                if (decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out d))
                {
                    return d;
                }
                return DefaultValue ?? 0;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            NumberFormatInfo nf = CultureInfo.CurrentCulture.NumberFormat;
            string key = e.KeyChar.ToString();
            if (!(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar) || key == nf.NumberDecimalSeparator
                || key == nf.NumberGroupSeparator || key == nf.NegativeSign || (AllowSpace && e.KeyChar == ' ')))
            {
                e.Handled = true;
            }
        }
    }
}

/*
 * Four digit boxes sit side by side as one dotted address entry, with their events wired so focus
 * flows between them. Moving forward selects all of the next box's text, while moving back focuses
 * the previous box and removes its last character. Text joins or splits the four values on dots,
 * and IsSubnetMask decides whether the first box is limited to 1–223.
 */
using System;
using System.Windows.Forms;


namespace ControlLib
{
    public class IpTextBox : Control
    {
        private IpNumericDigit digit1 = new IpNumericDigit();
        private IpNumericDigit digit2 = new IpNumericDigit();
        private IpNumericDigit digit3 = new IpNumericDigit();
        private IpNumericDigit digit4 = new IpNumericDigit();

        /// <summary>
        /// Layout and wiring happen here, so IsSubnetMask must be set before the control is
        /// created; later changes do not reach digit1. Boxes are 30 pixels wide and placed 32
        /// apart, leaving a 2-pixel gap. The first box has no previous handler and the last no next
        /// handler, so the chain stops at both ends.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            digit1.Left = 0;
            digit1.Use223AsMax = !IsSubnetMask;
            digit1.SelectNext += new IpNumericDigit.SelectNextDelegate(digit1_SelectNext);
            this.Controls.Add(digit1);

            digit2.Left = 32;
            digit2.Use223AsMax = false;
            digit2.SelectNext += new IpNumericDigit.SelectNextDelegate(digit2_SelectNext);
            digit2.SelectPrevious += new IpNumericDigit.SelectPreviousDelegate(digit2_SelectPrevious);
            this.Controls.Add(digit2);

            digit3.Left = 64;
            digit3.Use223AsMax = false;
            digit3.SelectNext += new IpNumericDigit.SelectNextDelegate(digit3_SelectNext);
            digit3.SelectPrevious += new IpNumericDigit.SelectPreviousDelegate(digit3_SelectPrevious);
            this.Controls.Add(digit3);

            digit4.Left = 96;
            digit4.Use223AsMax = false;
            digit4.SelectPrevious += new IpNumericDigit.SelectPreviousDelegate(digit4_SelectPrevious);
            this.Controls.Add(digit4);
        }

        /// <summary>
        /// Moving back from a box deletes the last character of the box before it, then puts the
        /// caret at its end; for example "168" becomes "16".
        /// </summary>
        private void digit4_SelectPrevious()
        {
            digit3.Focus();
            if (digit3.Text.Length > 0)
            {
                digit3.Text = digit3.Text.Substring(0, digit3.Text.Length - 1);
            }
            digit3.Select(digit3.Text.Length, 1);
        }

        private void digit3_SelectPrevious()
        {
            digit2.Focus();
            if (digit2.Text.Length > 0)
            {
                digit2.Text = digit2.Text.Substring(0, digit2.Text.Length - 1);
            }
            digit2.Select(digit2.Text.Length, 1);
        }

        private void digit2_SelectPrevious()
        {
            digit1.Focus();
            if (digit1.Text.Length > 0)
            {
                digit1.Text = digit1.Text.Substring(0, digit1.Text.Length - 1);
            }
            digit1.Select(digit1.Text.Length, 1);
        }

        /// <summary>
        /// Selecting all lets the next typed digit replace the box's existing value.
        /// </summary>
        private void digit3_SelectNext()
        {
            digit4.Focus();
            digit4.SelectAll();
        }

        private void digit2_SelectNext()
        {
            digit3.Focus();
            digit3.SelectAll();
        }

        private void digit1_SelectNext()
        {
            digit2.Focus();
            digit2.SelectAll();
        }

        public string Text
        {
            get
            {
                if (!(digit1.Text.Trim() == "" || digit2.Text.Trim() == "" || digit3.Text.Trim() == "" || digit4.Text.Trim() == ""))
                    return digit1.Text.Trim() + "." + digit2.Text.Trim() + "." + digit3.Text.Trim() + "." + digit4.Text.Trim();
                else
                    return "";
            }
            set
            {
                if (value == "")
                {
                    digit1.Text = ""; digit2.Text = ""; digit3.Text = ""; digit4.Text = "";
                }
                else
                {
                    // A value with fewer than four dot-separated parts makes the indexing throw;
                    // parts after the fourth are ignored.
                    string[] items = value.Split(".".ToCharArray());
                    digit1.Text = items[0].Trim();
                    digit2.Text = items[1].Trim();
                    digit3.Text = items[2].Trim();
                    digit4.Text = items[3].Trim();
                }
            }
        }

        private bool _IsSubnetMask = false;

        public bool IsSubnetMask
        {
            get { return _IsSubnetMask; }
            set { _IsSubnetMask = value; }
        }

    }
}

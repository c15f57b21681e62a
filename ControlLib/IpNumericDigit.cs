/*
 * A single-octet entry box for an IP address: it accepts only digits, up to three, and raises
 * SelectNext or SelectPrevious so a containing control can move focus between boxes. Key presses,
 * arrow keys and text changes each decide whether to raise those events. Moving forward by Right
 * or by a full three-digit entry first passes Validate, which checks the number against 0–255, or
 * 1–223 when Use223AsMax is set.
 */
using System;
using System.Windows.Forms;


namespace ControlLib
{
    public class IpNumericDigit : TextBox
    {
        /// <summary>
        /// When true, Validate narrows the accepted range from 0–255 to 1–223.
        /// </summary>
        private bool _Use223AsMax = false;

        public bool Use223AsMax
        {
            get { return _Use223AsMax; }
            set { _Use223AsMax = value; }
        }

        public delegate void SelectNextDelegate();
        public delegate void SelectPreviousDelegate();

        /// <summary>
        /// Handlers are kept in private fields so the key and text handlers can invoke them
        /// directly, after a null check because no handler may be attached.
        /// </summary>
        private SelectNextDelegate SelectNext_;
        public event SelectNextDelegate SelectNext
        {
            add
            {
                SelectNext_ += value;
            }
            remove
            {
                SelectNext_ -= value;
            }
        }

        private SelectPreviousDelegate SelectPrevious_;
        public event SelectPreviousDelegate SelectPrevious
        {
            add
            {
                SelectPrevious_ += value;
            }
            remove
            {
                SelectPrevious_ -= value;
            }
        }

        public IpNumericDigit()
            : base()
        {
            Width = 30;
            // Three characters hold any octet up to 255, and OnTextChanged uses that length to
            // advance automatically.
            MaxLength = 3;
            this.TextAlign = HorizontalAlignment.Center;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Only digits are typed; other printable characters are dropped. Control characters
            // such as backspace and Ctrl+C/V pass through.
            if (e.KeyChar >= '0' && e.KeyChar <= '9')
                e.Handled = false;
            else if (!char.IsControl(e.KeyChar))
                e.Handled = true;

            // Space moves to the next box and is not typed.
            if (e.KeyChar == ' ')
            {
                if (SelectNext_ != null)
                    SelectNext_();
                e.Handled = true;
            }

            // Backspace only moves to the previous box when this box is already empty.
            if (e.KeyChar == (char)Keys.Back)
            {
                if (Text.Length == 0)
                    if (SelectPrevious_ != null)
                        SelectPrevious_();
                // Handled stays false so the base handling of the backspace still runs.
                e.Handled = false;
            }
            base.OnKeyPress(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Focus leaves the box only when the caret is at its edge, and going right also
            // requires the value to pass the range check.
            if (e.KeyCode == Keys.Right)
            {
                // The caret is at the end of the text, for example after typing "19" with nothing
                // selected, so Right asks to move forward.
                if (SelectionStart == Text.Length)
                {
                    if (Validate())
                    {
                        if (SelectNext_ != null)
                            SelectNext_();
                    }
                }
            }
            else if (e.KeyCode == Keys.Left)
            {
                if (SelectionStart == 0)
                {
                    if (SelectPrevious_ != null)
                        SelectPrevious_();
                }
            }

            base.OnKeyDown(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // Typing the third digit completes the octet, so a valid value moves focus on without
            // Space or Right.
            if (Text.Trim().Length == 3)
            {
                if (Validate())
                {
                    if (SelectNext_ != null)
                        SelectNext_();
                }
            }
            base.OnTextChanged(e);
        }

        private bool Validate()
        {
            int min = 0;
            int max = 255;

            if (Use223AsMax)
            {
                min = 1;
                max = 223;
            }

            if (Text.Trim().Length > 0)
            {
                int number;
                // A value outside the range fails, for example 300, or 0 when Use223AsMax is set.
                if (!int.TryParse(Text, out number) || number < min || number > max)
                {
                    MessageBox.Show(min.ToString() + " ile " + max.ToString() + " arası bir sayı giriniz");
                    // Replacing the text with max raises OnTextChanged, and max has three digits
                    // and is in range, so that nested check passes and SelectNext is raised before
                    // this call returns false.
                    Text = max.ToString();
                    Select(0, 0);
                    return false;
                }
                else
                    return true;
            }
            else
                return true;
        }

    }
}

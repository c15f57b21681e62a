/*
 * Tests IpTextBox through its child controls: Controls[0] to Controls[3] are taken as the four
 * octet boxes, and Text is expected to join them with dots. Keys are sent as window messages so
 * the boxes filter them as typed input.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using ControlLib;
using Xunit;

namespace Tests
{
    public class IpTextBoxTests
    {
        [Fact]
        public void TextFillsTheFourBoxesAndOneBlankBoxMakesItEmpty()
        {
            IpTextBox box = new IpTextBox();
            // Gives the control its window handle before text is set or messages are sent.
            box.CreateControl();

            box.Text = "192.168.1.10";
            Assert.Equal(new[] { "192", "168", "1", "10" }, new[] { box.Controls[0].Text, box.Controls[1].Text, box.Controls[2].Text, box.Controls[3].Text });
            Assert.Equal("192.168.1.10", box.Text);

            // A single blank octet turns the whole address into "", not a partial one.
            box.Controls[2].Text = "";
            Assert.Equal("", box.Text);
        }

        private static void Type(Control digit, string keys)
        {
            // WndProc is protected, so it is reached through reflection; Invoke still runs the
            // control's own override.
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (char key in keys)
            {
                // 0x0102 is WM_CHAR, the message a key press types through.
                wndProc.Invoke(digit, new object[] { Message.Create(digit.Handle, 0x0102, (IntPtr)key, IntPtr.Zero) });
            }
        }

        [Fact]
        public void OnlyDigitsAreTypedIntoAnOctetBox()
        {
            IpTextBox box = new IpTextBox();
            box.CreateControl();

            // 'a' is refused, '1' is typed, backspace erases it and '2' is typed, leaving "2"; the
            // space is refused as well.
            Type(box.Controls[0], "a1\b2");
            Type(box.Controls[1], " ");
            Assert.Equal("2", box.Controls[0].Text);
            Assert.Equal("", box.Controls[1].Text);
        }
    }
}

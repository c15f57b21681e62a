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
            box.CreateControl();

            box.Text = "192.168.1.10";
            Assert.Equal(new[] { "192", "168", "1", "10" }, new[] { box.Controls[0].Text, box.Controls[1].Text, box.Controls[2].Text, box.Controls[3].Text });
            Assert.Equal("192.168.1.10", box.Text);

            box.Controls[2].Text = "";
            Assert.Equal("", box.Text);
        }
    }
}

/*
 * Drives the progress form through its public setters and checks what each one writes into the
 * linear bar, the circular indicator and the message panel, finding each child control by its
 * designer name.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using melriTra;
using Xunit;

namespace melriTra.Tests
{
    public class FrmProgressTests
    {
        /// <summary>
        /// Searches nested containers as well, and takes the first match; it throws if no control
        /// has the name or if that match is not a T.
        /// </summary>
        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void ShowsRangeValueAndText()
        {
            using (var form = new FrmProgress())
            {
                // Shown here so the controls exist as they would on screen; the second test checks
                // that the setters also work on a form that was never shown.
                form.Show();
                var bar = Find<ProgressBar>(form, "progressBar1");
                var circle = Find<CircularProgress>(form, "circularProgress1");
                var panel = Find<PanelEx>(form, "panelEx1");

                // Maximum 20 and minimum 5, with the value starting at the minimum, so both
                // indicators read 5, 20, 5; the panel shows the given text followed by a fixed
                // second line.
                form.SetVal(20, 5, "읽기");
                Assert.Equal(new[] { 5, 20, 5 }, new[] { bar.Minimum, bar.Maximum, bar.Value });
                Assert.Equal(new[] { 5, 20, 5 }, new[] { circle.Minimum, circle.Maximum, circle.Value });
                Assert.Equal("읽기\r\n작업중입니다.", panel.Text);

                // IncreaseVal adds one (5 to 6), the one-argument SetVal moves only the value, and
                // ProcRate writes the bar and the circle together.
                form.IncreaseVal();
                Assert.Equal(6, bar.Value);
                form.SetVal(12);
                Assert.Equal(12, bar.Value);
                form.ProcRate(15);
                Assert.Equal(new[] { 15, 15 }, new[] { bar.Value, circle.Value });

                form.ProcText("쓰기");
                Assert.Equal("쓰기\r\n작업중입니다.", panel.Text);
                form.SetText("저장");
                Assert.Equal("저장\r\n작업중입니다.", panel.Text);
                // SetDefaultText replaces the task text with the form's three-line default
                // message.
                form.SetDefaultText();
                Assert.Equal("이창이 보이는 동안은\r\n컴퓨터 사용을\r\n멈춰 주세요.", panel.Text);
            }
        }

        [Fact]
        public void ProcRateWithTextSetsTheBarOnAHundredScale()
        {
            using (var form = new FrmProgress())
            {
                var bar = Find<ProgressBar>(form, "progressBar1");
                form.SetVal(50, 0);
                form.ProcRate(10);

                // The range was 0 to 50 after SetVal, but the overload that takes text resets the
                // maximum to 100 and uses 30 as the value on both indicators.
                form.ProcRate("변환", 30);

                Assert.Equal(new[] { 100, 30 }, new[] { bar.Maximum, bar.Value });
                Assert.Equal(30, Find<CircularProgress>(form, "circularProgress1").Value);
                Assert.Equal("변환\r\n작업중입니다.", Find<PanelEx>(form, "panelEx1").Text);
            }
        }
    }
}

/*
 * Exercises the HwpExtensions methods on an HwpObject built from paragraph strings, reading back
 * its Text, cursor, applied formatting, controls and recorded commands. Positions are TextPosition
 * values holding a start paragraph and offset and an end paragraph and offset, and the object
 * joins paragraphs with "\r\n" in Text. Several methods branch on the static
 * HwpDefinitions.hwpCurVersion4auto, so tests set it before the call they check. The static
 * PrivateInfoCount also carries over between calls.
 */
using System.IO;
using System.Linq;
using HwpObjectLib;
using melriTra;
using velvetixPOP;
using Xunit;
using TextPosition = melriTra.HwpExtensions.TextPosition;

namespace melriTra.Tests
{
    public class HwpExtensionsTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this constructor resets the shared
        /// statics before each test: there is no version and the masking count is zero.
        /// </summary>
        public HwpExtensionsTests()
        {
            HwpDefinitions.hwpCurVersion4auto = string.Empty;
            HwpDefinitions.PrivateInfoCount = 0;
        }

        static TextPosition Range(int spara, int spos, int epara, int epos)
        {
            return new TextPosition { spara = spara, spos = spos, epara = epara, epos = epos };
        }

        /// <summary>
        /// GetPos with true fills only the start half of the position, so this returns the cursor
        /// as paragraph and offset.
        /// </summary>
        static int[] Cursor(HwpObject hwp)
        {
            var cursor = new TextPosition();
            hwp.GetPos(ref cursor, true);
            return new[] { cursor.spara, cursor.spos };
        }

        static void AssertRange(TextPosition expected, HwpApplied applied)
        {
            Assert.Equal(new[] { expected.spara, expected.spos, expected.epara, expected.epos }, new[] { applied.SPara, applied.SPos, applied.EPara, applied.EPos });
        }

        /// <summary>
        /// Writes two lines to a temp file with the given extension and appends it to a
        /// one-paragraph document under the given version. It deletes the file and returns "True|"
        /// or "False|" followed by the resulting text, so each case is checked with a single
        /// assert.
        /// </summary>
        static string AppendFile(string version, string extension)
        {
            HwpDefinitions.hwpCurVersion4auto = version;
            var hwp = new HwpObject("본문");
            string file = Path.Combine(Path.GetTempPath(), Path.ChangeExtension(Path.GetRandomFileName(), extension));
            File.WriteAllText(file, "붙임 1\n붙임 2");
            bool appended = hwp.AppendHwp(file);
            File.Delete(file);
            return appended + "|" + hwp.Text;
        }

        #region 텍스트
        [Fact]
        public void InsertTextReturnsTheRangeItTook()
        {
            var hwp = new HwpObject();

            // "Hello" occupies offsets 0 to 5 of paragraph 0; BreakLine opens paragraph 1, so
            // "World" is at 1,0 to 1,5.
            var first = hwp.InsertText("Hello");
            hwp.BreakLine();
            var second = hwp.InsertText("World");

            Assert.Equal("Hello\r\nWorld", hwp.Text);
            Assert.Equal(Range(0, 0, 0, 5), first);
            Assert.Equal(Range(1, 0, 1, 5), second);
        }

        [Fact]
        public void InsertTextWithAStyleStylesExactlyThatRange()
        {
            var hwp = new HwpObject("앞 ");
            hwp.MoveLastPage();

            // "앞 " is two characters, so after MoveLastPage the cursor is at 0,2 and the two
            // inserted characters span 0,2 to 0,4. That range gets exactly one StyleEx with the
            // style number as Apply, and the selection is cleared afterwards.
            var pos = hwp.InsertText("제목", 3);

            var applied = hwp.Applied.Single();
            Assert.Equal("StyleEx", applied.Action);
            AssertRange(pos, applied);
            Assert.Equal(Range(0, 2, 0, 4), pos);
            Assert.Equal(3, applied.Items.Item("Apply"));
            Assert.Equal(1, applied.Items.Item("ApplyTo"));
            Assert.Equal(0, hwp.SelectionMode);
        }

        [Fact]
        public void ReadsTheTextOfARange()
        {
            var hwp = new HwpObject("Hello World", "둘째");
            int state = 0;

            // The range starts at offset 6 of "Hello World" and ends after two characters of the
            // second paragraph, so the text is "World", a line break, and "둘째". The state is set
            // to 1, and the range stays selected, as the next call shows.
            string text = hwp.GetSelectedText(Range(0, 6, 1, 2), ref state);
            var selected = hwp.GetSelectedPos();
            hwp.SetPos(Range(1, 1, 1, 1), true);

            Assert.Equal("World\r\n둘째", text);
            Assert.Equal(1, state);
            Assert.Equal(Range(0, 6, 1, 2), selected);
            Assert.Equal(new[] { 1, 1 }, Cursor(hwp));
        }

        [Fact]
        public void FormatsARange()
        {
            var hwp = new HwpObject("빨간 글자");

            // Colours the given range and leaves no selection behind. RED is stored as 0x0000ff.
            hwp.SelectedTextColor((int)HwpExtensions.TEXTCOLOR.RED, Range(0, 0, 0, 2));
            Assert.Equal(0, hwp.SelectionMode);
            hwp.SelectTextM(Range(0, 3, 0, 5));
            // Strike-out and underline act on the selection made by SelectTextM, so they become
            // the second and third Applied entries.
            hwp.CharShapeStrikeOut(true);
            hwp.CharShapeUnderLine();

            AssertRange(Range(0, 0, 0, 2), hwp.Applied[0]);
            Assert.Equal(0x0000ff, hwp.Applied[0].Items.Item("TextColor"));
            AssertRange(Range(0, 3, 0, 5), hwp.Applied[1]);
            Assert.Equal(new object[] { 2, 7, 0x0000ff }, new[] { "StrikeOutType", "StrikeOutShape", "StrikeOutColor" }.Select(hwp.Applied[1].Items.Item));
            Assert.Equal(new object[] { 1, 0 }, new[] { "UnderlineType", "UnderlineShape" }.Select(hwp.Applied[2].Items.Item));
            Assert.All(hwp.Applied, a => Assert.Equal(1, a.Items.Item("ApplyTo")));
        }

        [Fact]
        public void StrikeOutAndUnderlineCanBeTakenOff()
        {
            var hwp = new HwpObject("글자");
            hwp.SelectTextM(Range(0, 0, 0, 2));

            // Turning strike-out off writes type 0 and leaves the shape unset, so Item gives null.
            // Turning underline off writes type 0 with shape 1.
            hwp.CharShapeStrikeOut(false);
            hwp.CharShapeUnderLine(false);

            Assert.Equal(0, hwp.Applied[0].Items.Item("StrikeOutType"));
            Assert.Null(hwp.Applied[0].Items.Item("StrikeOutShape"));
            Assert.Equal(new object[] { 0, 1 }, new[] { "UnderlineType", "UnderlineShape" }.Select(hwp.Applied[1].Items.Item));
        }

        [Fact]
        public void ReplacesAStringEverywhere()
        {
            var hwp = new HwpObject("a b a", "a");

            // Every occurrence in every paragraph is replaced, and a longer replacement string is
            // allowed.
            hwp.allReplaceString("a", "가나");

            Assert.Equal("가나 b 가나\r\n가나", hwp.Text);
        }

        [Fact]
        public void GoesToTheFirstAndLastPage()
        {
            var hwp = new HwpObject("첫째", "마지막 문단");
            var pos = new TextPosition();

            hwp.MoveLastPage();
            // With false GetPos fills only the end half, here the end of the document at 1,6, and
            // the later call with true fills the start. One TextPosition ends up holding both.
            hwp.GetPos(ref pos, false);
            hwp.MoveFirstPage();
            hwp.GetPos(ref pos, true);

            Assert.Equal(Range(0, 0, 1, 6), pos);
        }
        #endregion

        #region 필드
        [Fact]
        public void CreatesFillsAndMovesToFields()
        {
            var hwp = new HwpObject("성명: ", "주소: ");
            hwp.MoveLastPage();
            // The "주소" field goes at 1,4, after the four-character label; SetPos then moves to
            // offset 4 of paragraph 0 for the "성명" field.
            hwp.InsertFieldTemplate("주소", "주소를 넣으세요", "도움말", 0, true);
            hwp.SetPos(0, 0, 4);
            hwp.InsertFieldTemplate("성명", "", "", 0, true);

            // InsertFieldText returns the span of the three characters it wrote, 0,4 to 0,7.
            // InsertCellText fills the named field without returning anything.
            var pos = hwp.InsertFieldText("성명", "홍길동");
            hwp.InsertCellText("주소", "서울");

            Assert.Equal("성명: 홍길동\r\n주소: 서울", hwp.Text);
            Assert.Equal(Range(0, 4, 0, 7), pos);
            Assert.True(hwp.MoveToCellField("주소"));
            // Moving to the field puts the cursor at its start, 0,4.
            Assert.True(hwp.MoveToFieldExM("성명", true, true, false));
            Assert.Equal(new[] { 0, 4 }, Cursor(hwp));
        }

        [Fact]
        public void MissingOrEmptyFieldNamesChangeNothing()
        {
            var hwp = new HwpObject("본문");

            // An empty name adds no field control. An unknown name returns a default TextPosition
            // with every part 0 and leaves the text unchanged.
            hwp.InsertFieldTemplate("", "", "", 0, false);
            var pos = hwp.InsertFieldText("없음", "값");
            hwp.InsertCellText("없음", "값");

            Assert.Empty(hwp.Ctrls);
            Assert.Equal(new TextPosition(), pos);
            Assert.Equal("본문", hwp.Text);
            Assert.False(hwp.MoveToCellField("없음"));
            Assert.False(hwp.MoveToFieldExM("없음", true, true, false));
            Assert.False(hwp.MoveToFieldExM("", true, true, false));
        }
        #endregion

        #region 개인정보
        [Theory]
        [InlineData("2020")]
        [InlineData("")]
        public void MasksPersonalDataOnEachVersionPath(string version)
        {
            // The count starts at 2 so the test can show that masking adds to it: the three
            // matches found bring it to 5. The expected text is the same for version "2020" and
            // for no version, and every masked character becomes one '*', so lengths are kept.
            HwpDefinitions.hwpCurVersion4auto = version;
            HwpDefinitions.PrivateInfoCount = 2;
            var hwp = new HwpObject("주민 800101-1234567, 전화 010-1234-5678", "메일 melri@example.com 끝");

            hwp.PrivateInfoHwp();

            Assert.Equal("주민 **************, 전화 *************\r\n메일 ***************** 끝", hwp.Text);
            Assert.Equal(5, HwpDefinitions.PrivateInfoCount);
        }

        [Fact]
        public void MasksGivenStringsOverTheWholeDocument()
        {
            var hwp = new HwpObject("김철수 님, 박영희 님", "김철수");
            hwp.MoveLastPage();
            bool found = false;

            // The list is split on ';', and the trailing separator adds no entry. Each name is
            // replaced by '*' characters in both paragraphs, giving three matches and a count of
            // 3.
            hwp.PrivateStrings("김철수;박영희;");
            // FindStringPos reports the first match from offset 0, the second character of "가나다
            // 나", as 0,1 to 0,2, and sets found.
            var pos = new HwpObject("가나다 나").FindStringPos("나", 0, ref found);

            Assert.Equal("*** 님, *** 님\r\n***", hwp.Text);
            Assert.Equal(3, HwpDefinitions.PrivateInfoCount);
            Assert.True(found);
            Assert.Equal(Range(0, 1, 0, 2), pos);
        }

        [Fact]
        public void NoStringsMaskNothing()
        {
            var hwp = new HwpObject("김철수");
            bool found = true;

            // An empty list changes nothing and leaves the count at 0. A search that finds nothing
            // sets found back to false.
            hwp.PrivateStrings("");
            hwp.FindStringPos("박영희", 0, ref found);

            Assert.Equal("김철수", hwp.Text);
            Assert.False(found);
            Assert.Equal(0, HwpDefinitions.PrivateInfoCount);
        }

        [Theory]
        [InlineData("2020")]
        [InlineData("2014")]
        public void ProtectsPrivateInfoWithThePassword(string version)
        {
            HwpDefinitions.hwpCurVersion4auto = version;
            var hwp = new HwpObject();

            // On both version paths the call succeeds, marks the document protected and sets the
            // same password string.
            Assert.True(hwp.SetPrivateInfoPasswordM());
            Assert.True(hwp.IsPrivateInfoProtected);
            Assert.Equal("PRIVATE_INFO_PASSWORD", hwp.Password);
        }

        [Fact]
        public void AProtectedDocumentGetsItsPasswordAgainOn2018()
        {
            HwpDefinitions.hwpCurVersion4auto = "2018";
            var hwp = new HwpObject();
            // Under "2018" a document that already has a password is given the private-info
            // password in place of the earlier one.
            hwp.SetPrivateInfoPassword("before");

            Assert.True(hwp.SetPrivateInfoPasswordM());
            Assert.Equal("PRIVATE_INFO_PASSWORD", hwp.Password);
        }
        #endregion

        #region 파일, 용지
        [Fact]
        public void AppendsAFileAtTheEnd()
        {
            // Under "2020" the file's first line runs on from the last paragraph ("본문붙임 1").
            Assert.Equal("True|본문붙임 1\r\n붙임 2", AppendFile("2020", ".hwp"));
        }

        [Fact]
        public void AppendingOn2022StartsANewPageAndOnlyHwpFilesAreAppended()
        {
            // Under "2022" the appended text starts a new paragraph. The upper-case ".HWPX" is
            // accepted, while ".txt" returns False and leaves the text as it was.
            Assert.Equal("True|본문\r\n붙임 1\r\n붙임 2", AppendFile("2022", ".HWPX"));
            Assert.Equal("False|본문", AppendFile("2022", ".txt"));
        }

        [Fact]
        public void UsablePageWidthOfA4()
        {
            var hwp = new HwpObject();
            int width, height, landscape, top, bottom, left, right, header, footer, gutter;

            Assert.True(hwp.getPaperInfo(out width, out height, out landscape, out top, out bottom, out left, out right, out header, out footer, out gutter));
            // The default A4 page: the width 59528 is what mmToIntHWPUNIT gives for 210, and the
            // usable width is 59528 - 8504 - 8504 - 0 gutter = 42520, which HWPUNITtoMM turns into
            // 150.
            Assert.Equal(new[] { 59528, 84188, 0, 5668, 4252, 8504, 8504, 4252, 4252, 0 }, new[] { width, height, landscape, top, bottom, left, right, header, footer, gutter });
            Assert.Equal(42520, hwp.getPageWidth());
            Assert.Equal(59528, HwpExtensions.mmToIntHWPUNIT(210));
            Assert.Equal(150, HwpExtensions.HWPUNITtoMM(42520));
        }

        [Fact]
        public void PageWidthInLandscapeAndWithTheAllowanceOnWidePaper()
        {
            var landscape = new HwpObject();
            landscape.PageDef.SetItem("Landscape", 1);
            var wide = new HwpObject();
            wide.PageDef.SetItem("PaperWidth", 84188);

            // In landscape the usable width is expected to equal 237 converted to HWPUNIT. With
            // the wide paper and false passed, it is expected to be 20 less, 217 converted.
            Assert.Equal(HwpExtensions.mmToIntHWPUNIT(237), landscape.getPageWidth());
            Assert.Equal(HwpExtensions.mmToIntHWPUNIT(217), wide.getPageWidth(false));
        }
        #endregion

        #region 표, 컨트롤
        /// <summary>
        /// One table in the empty middle paragraph, followed by a control of another kind, so the
        /// resizing has to skip controls that are not tables.
        /// </summary>
        static HwpObject WithTable(int width)
        {
            var hwp = new HwpObject("표 앞", "", "표 뒤");
            hwp.AddCtrl("tbl", 1, 0).Width = width;
            hwp.AddCtrl("secd", 2, 3);
            return hwp;
        }

        [Fact]
        public void NarrowsEveryTableToTheColumnWidth()
        {
            var hwp = WithTable(50000);
            hwp.EditMode = 0;

            // The table is expected to shrink by 12 steps of 283, from 50000 to 46604. It gets two
            // font-height decreases and one TableResizeUp, and edit mode is 0 again when the call
            // returns.
            hwp.tableResizeLeft(48000, 2, 1);

            Assert.Equal(50000 - 12 * 283, hwp.Ctrls[0].Width);
            Assert.Equal(2, hwp.Commands.Count(c => c == "CharShapeHeightDecrease"));
            Assert.Equal(1, hwp.Commands.Count(c => c == "TableResizeUp"));
            Assert.Equal(0, hwp.EditMode);
        }

        [Fact]
        public void ANarrowTableKeepsItsFontAndAWideOneStopsAfterAHundredSteps()
        {
            var narrow = WithTable(47000);
            var wide = WithTable(100000);

            // A table already narrower than the target still shrinks by one step of 283 and has no
            // font or height change. The wide table stops after 100 steps even though it stays
            // above 10000.
            narrow.tableResizeLeft(48000, 2, 1);
            wide.tableResizeLeft(10000, 0, 0);

            Assert.Equal(47000 - 283, narrow.Ctrls[0].Width);
            Assert.DoesNotContain("CharShapeHeightDecrease", narrow.Commands);
            Assert.DoesNotContain("TableResizeUp", narrow.Commands);
            Assert.Equal(100000 - 100 * 283, wide.Ctrls[0].Width);
        }

        [Fact]
        public void SwitchesEditModeAndTellsThePreviousOne()
        {
            var hwp = new HwpObject();

            // The return value reports the mode before the switch: true when leaving mode 1 for 0,
            // and false when leaving 0 for 1.
            Assert.True(hwp.ctlEditMode(false));
            Assert.Equal(0, hwp.EditMode);
            Assert.False(hwp.ctlEditMode(true));
            Assert.Equal(1, hwp.EditMode);
        }

        [Fact]
        public void CountsAndDeletesControlsById()
        {
            var hwp = new HwpObject("a", "b");
            hwp.AddCtrl("tbl", 0, 0);
            hwp.AddCtrl("gso", 0, 1);
            hwp.AddCtrl("tbl", 1, 0);
            hwp.AddCtrl("eqed", 1, 1);

            // The array overload adds up the counts for each ID, here 2 tables plus 1 gso.
            Assert.Equal(2, hwp.GetCtrlIDCount("tbl"));
            Assert.Equal(3, hwp.GetCtrlIDCount(new[] { "tbl", "gso" }));
            // Every control with the ID is removed, and the controls that remain keep their order.
            Assert.True(hwp.DeleteCtrlM("tbl"));
            Assert.Equal(new[] { "gso", "eqed" }, hwp.Ctrls.Select(c => c.CtrlID));
            hwp.DeleteCtrlM(new[] { "gso", "eqed" });
            Assert.Empty(hwp.Ctrls);
        }

        [Fact]
        public void TheLastControlIsResizedAndCountedToo()
        {
            var hwp = new HwpObject("a");
            hwp.AddCtrl("tbl", 0, 0);
            // The resize and both count overloads must reach the last control in the list as well
            // as the earlier ones.
            hwp.AddCtrl("tbl", 0, 1).Width = 47000;

            hwp.tableResizeLeft(48000, 0, 0);
            Assert.Equal(47000 - 283, hwp.Ctrls[1].Width);
            Assert.Equal(2, hwp.GetCtrlIDCount("tbl"));
            Assert.Equal(2, hwp.GetCtrlIDCount(new[] { "tbl" }));
        }
        #endregion
    }
}

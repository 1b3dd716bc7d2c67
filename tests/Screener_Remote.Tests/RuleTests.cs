/*
 * Checks the Misc and TcMath helpers and the settings storage that the jobs depend on, each fact
 * on fixed input. Where a control is needed, a fresh ListView on the shared form is used. Facts
 * that change saved settings or the sort choice put them back before they end.
 */
using System.Linq;
using System.Windows.Forms;
using Screener_Remote;
using Xunit;

namespace Screener_Remote.Tests
{
    /// <summary>
    /// The rules the jobs rest on.
    /// </summary>
    [Collection("Program")]
    public class RuleTests
    {
        private readonly ProgramFixture P;

        public RuleTests(ProgramFixture p)
        {
            P = p;
        }

        /// <summary>A list as the clip panel has one: shown, so that it sorts and selects.</summary>
        private ListView NewList()
        {
            ListView lv = new ListView();
            P.Form.Controls.Add(lv);
            // CreateControl creates the handle now instead of waiting for the list to be painted.
            lv.CreateControl();
            return lv;
        }

        [Fact]
        public void TagsNamesAndNumbersAreReadAsTheRecorderWritesThem()
        {
            // The text between a tag and its closing tag comes back; an absent or unclosed tag
            // gives empty.
            Assert.Equal("D:\\CLIPS\\", Misc.ParseXmlTag("<StoragePath>", "<StoragePath>D:\\CLIPS\\</StoragePath>"));
            Assert.Equal("", Misc.ParseXmlTag("<Quality>", "<Setup><FullRes>1</FullRes></Setup>"));
            Assert.Equal("", Misc.ParseXmlTag("<Quality>", "<Quality>1"));
            // Non-numeric or empty input gives 0, and surrounding spaces are ignored.
            Assert.Equal(0, Misc.ValInt("junk"));
            Assert.Equal(0, Misc.ValInt(""));
            Assert.Equal(12, Misc.ValInt(" 12 "));
            // An NDI name splits at the first " (": the part before it is the computer, and the
            // rest without its last ")" is the channel, so inner brackets survive.
            Assert.Equal("BOX 2", Misc.ComputerNameFromNdiName("BOX 2 (Cam (left))"));
            Assert.Equal("Cam (left)", Misc.ChanNameFromNdiName("BOX 2 (Cam (left))"));
            // .hidden and one extension are removed, but earlier dots stay, so Take.1.mp4 becomes
            // Take.1.
            Assert.Equal(@"\\BOX\D$\Take.1", Misc.ClearExt(@"\\BOX\D$\Take.1.mp4.hidden"));
            Assert.Equal("Take.1", Misc.ClearExt("Take.1.mp4"));
        }

        [Fact]
        public void TimecodesConvertBackAndDurationsDoNotGoNegative()
        {
            // A 23.98 timecode with the ' separator converts to frames and back unchanged.
            Assert.Equal("01:00:00'00", TcMath.Frames2Tc2398(TcMath.Tc2Frames2398("01:00:00'00")));
            // A pair that would give a negative duration gives zero.
            Assert.Equal("00:00:00;00", TcMath.AdjustedDuration("01:00:00;00", "00:59:00;00"));
        }

        [Fact]
        public void SettingsSurviveARestart()
        {
            MainForm f = P.Form;
            // The order is kept so the finally-style block below can restore it.
            int[] order = (int[])f.ChannelOrder.Clone();
            // Saved, changed in memory, then reloaded: GetSettings must bring back the saved
            // values.
            P.Ui(() =>
            {
                f.ChannelOrder[0] = 1;
                f.ChannelOrder[1] = 0;
                f.ChansOff[0] = "Cam B";
                Misc.ShowPathInClipList = true;
                Misc.SaveSettings();
                f.ChannelOrder[0] = 0;
                f.ChannelOrder[1] = 1;
                f.ChansOff[0] = "";
                Misc.ShowPathInClipList = false;
                Misc.GetSettings();
            });
            Assert.Equal(new[] { 1, 0, 2, 3, 4, 5, 6, 7 }, f.ChannelOrder);
            Assert.Equal("Cam B", f.ChansOff[0]);
            // CompareChanName2Offs returns 0, the index in ChansOff holding the name.
            Assert.Equal(0, Misc.CompareChanName2Offs("Cam B"));
            Assert.True(Misc.ShowPathInClipList);
            P.Ui(() =>
            {
                order.CopyTo(f.ChannelOrder, 0);
                f.ChansOff[0] = "";
                Misc.ShowPathInClipList = false;
                Misc.SaveSettings();
            });
        }

        [Fact]
        public void EachSortOrderOfTheClipList()
        {
            // Column 0 is the name, column 1 a time, and column 5 a number; ClipListSort's six
            // indexes sort by name, then time, then column 5, each ascending then descending, with
            // names compared regardless of case.
            string[][] rows =
            {
                new[] { "b.mp4", "2026-01-02 10:00:00", "", "", "", "6", "", "" },
                new[] { "A.mp4", "2026-01-03 10:00:00", "", "", "", "0", "", "" },
                new[] { "c.mp4", "2025-12-31 10:00:00", "", "", "", "3", "", "" },
            };
            string[][] expected =
            {
                new[] { "A.mp4", "b.mp4", "c.mp4" }, new[] { "c.mp4", "b.mp4", "A.mp4" },
                new[] { "c.mp4", "b.mp4", "A.mp4" }, new[] { "A.mp4", "b.mp4", "c.mp4" },
                new[] { "A.mp4", "c.mp4", "b.mp4" }, new[] { "b.mp4", "c.mp4", "A.mp4" },
            };
            ComboBox sort = P.Form.ClipDirPanel.ClipListSort;
            for (int order = 0; order < 6; order++)
            {
                string[] got = P.Ui(() =>
                {
                    ListView lv = NewList();
                    foreach (string[] r in rows) lv.Items.Add(new ListViewItem(r));
                    sort.SelectedIndex = order;
                    Misc.SetSortParams(lv);
                    return lv.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                });
                Assert.Equal(expected[order], got);
            }
            // Reset to 0 so the main list keeps its first sort order.
            P.Ui(() => sort.SelectedIndex = 0);
        }

        [Fact]
        public void FindSelectsTheFirstClipHoldingTheText()
        {
            string sel = P.Ui(() =>
            {
                ListView lv = NewList();
                foreach (string n in new[] { "Intro.mp4", "Scene 4.mp4", "scene 5.mp4" }) lv.Items.Add(n);
                // The search ignores case and selects only the first match, Scene 4 rather than
                // scene 5.
                Misc.FindClipListText("SCENE", lv);
                return lv.SelectedItems[0].Text;
            });
            Assert.Equal("Scene 4.mp4", sel);
        }
    }
}

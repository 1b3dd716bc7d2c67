/*
 * A modal dialog that lists the source names NDIInit holds when it opens and preselects the name
 * passed in. Ok, Enter or a double-click copies the selected entry into SelSource; Cancel, Escape
 * or closing the window leaves SelSource null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Screener_Remote
{
    /// <summary>
    /// Lists the NDI sources found now, the current one selected; SelSource is the one chosen,
    /// or null when cancelled.
    /// </summary>
    public class NDISourcesChoose : Form
    {
        public string SelSource = null;
        private ListBox Sources = new ListBox();

        public NDISourcesChoose(string current)
        {
            Text = "Choose NDI Source";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(360, 260);
            Sources.SetBounds(8, 8, 344, 200);
            Button ok = new Button { Text = "Ok", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.SetBounds(184, 216, 80, 32);
            cancel.SetBounds(272, 216, 80, 32);
            // The selection is read only at this click. With no item selected, SelSource stays
            // null even though the dialog answers OK.
            ok.Click += (s, e) => SelSource = Sources.SelectedItem as string;
            Sources.DoubleClick += (s, e) => ok.PerformClick();
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.AddRange(new Control[] { Sources, ok, cancel });

            NDIInit.InitFindNdiSources();
            foreach (string name in NDIInit.SourceNames) Sources.Items.Add(name);
            // IndexOf gives -1 when current is null or is not among the names found, and a
            // SelectedIndex of -1 leaves nothing selected.
            Sources.SelectedIndex = Sources.Items.IndexOf(current);
        }
    }
}

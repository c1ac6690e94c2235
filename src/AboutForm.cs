/*
 * A fixed dialog that shows the name and the application's product version; its single OK button
 * answers both Enter and Esc.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BBCeditor
{
    /// <summary>
    /// Help > About: the program name and version.
    /// </summary>
    public class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            Label nameLbl = new Label { Text = "BBCeditor", Location = new Point(20, 20), AutoSize = true, Font = new Font(Font.FontFamily, 14f, FontStyle.Bold) };
            Label versionLbl = new Label { Text = "Version " + Application.ProductVersion, Location = new Point(20, 55), AutoSize = true };
            Label textLbl = new Label { Text = "An editor for BBCode with an HTML preview.", Location = new Point(20, 80), AutoSize = true };
            Button okBtn = new Button { Text = "OK", Location = new Point(315, 115), Width = 75, DialogResult = DialogResult.OK };

            Controls.AddRange(new Control[] { nameLbl, versionLbl, textLbl, okBtn });
            AcceptButton = okBtn;
            CancelButton = okBtn;
            ClientSize = new Size(400, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "About BBCeditor";
        }
    }
}

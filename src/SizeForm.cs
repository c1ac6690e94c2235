/*
 * Small fixed dialog that asks for a font size from 1 to 200, preset to 16. OK and Cancel close it
 * through their DialogResult, and the caller reads CustomFontSize after OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BBCeditor
{
    /// <summary>
    /// Asks for a font size; the size menu's "More..." wraps the selection in [size=N]...[/size].
    /// </summary>
    public class SizeForm : Form
    {
        private Label sizeLbl;
        private NumericUpDown sizeNUD;
        private Button okBtn;
        private Button cancelBtn;

        public SizeForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The chosen size, read after OK.
        /// </summary>
        public int CustomFontSize
        {
            get { return (int)sizeNUD.Value; }
        }

        private void InitializeComponent()
        {
            sizeLbl = new Label();
            sizeNUD = new NumericUpDown();
            okBtn = new Button();
            cancelBtn = new Button();
            ((System.ComponentModel.ISupportInitialize)(sizeNUD)).BeginInit();
            this.SuspendLayout();
            sizeLbl.AutoSize = true;
            sizeLbl.Location = new Point(12, 15);
            sizeLbl.Text = "Font size:";
            sizeNUD.Location = new Point(80, 12);
            sizeNUD.Minimum = 1;
            sizeNUD.Maximum = 200;
            sizeNUD.Value = 16;
            sizeNUD.Size = new Size(60, 20);
            okBtn.DialogResult = DialogResult.OK;
            okBtn.Location = new Point(12, 45);
            okBtn.Size = new Size(75, 23);
            okBtn.Text = "OK";
            cancelBtn.DialogResult = DialogResult.Cancel;
            cancelBtn.Location = new Point(95, 45);
            cancelBtn.Size = new Size(75, 23);
            cancelBtn.Text = "Cancel";
            this.AcceptButton = okBtn;
            this.CancelButton = cancelBtn;
            this.ClientSize = new Size(182, 80);
            this.Controls.Add(sizeLbl);
            this.Controls.Add(sizeNUD);
            this.Controls.Add(okBtn);
            this.Controls.Add(cancelBtn);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Font size";
            ((System.ComponentModel.ISupportInitialize)(sizeNUD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Dialog that builds an empty BBCode table from a row count (1 to 100), a column count (1 to 50)
 * and a header checkbox that starts checked. The OK click handler assembles the text, and the
 * caller reads it through BBCode after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BBCeditor
{
    /// <summary>
    /// Asks for the rows and columns of an empty table and whether its first row is a header;
    /// OK builds the code the auto-table button inserts at the caret.
    /// </summary>
    public class TableForm : Form
    {
        private string _bbcode;
        private Label rowsLbl;
        private NumericUpDown rowsNUD;
        private Label colsLbl;
        private NumericUpDown colsNUD;
        private CheckBox headerCB;
        private Button okBtn;
        private Button cancelBtn;

        public TableForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// "[table]\n" with one "[tr]\n...[/tr]\n" per row, each holding a "[th][/th]\n" (header
        /// row) or "[td][/td]\n" per column, then "[/table]"; null after Cancel.
        /// </summary>
        public string BBCode
        {
            get { return _bbcode; }
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            _bbcode = "[table]\n";
            for (int i = 0; i < rowsNUD.Value; i++)
            {
                // Only the first row can use header cells. With 2 rows, 2 columns and the box
                // checked, the result has one row of two [th] cells, then one row of two [td]
                // cells.
                string cell = (i == 0 && headerCB.Checked) ? "[th][/th]\n" : "[td][/td]\n";
                _bbcode += "[tr]\n";
                for (int j = 0; j < colsNUD.Value; j++)
                {
                    _bbcode += cell;
                }
                _bbcode += "[/tr]\n";
            }
            _bbcode += "[/table]";
        }

        private void InitializeComponent()
        {
            rowsLbl = new Label();
            rowsNUD = new NumericUpDown();
            colsLbl = new Label();
            colsNUD = new NumericUpDown();
            headerCB = new CheckBox();
            okBtn = new Button();
            cancelBtn = new Button();
            ((System.ComponentModel.ISupportInitialize)(rowsNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(colsNUD)).BeginInit();
            this.SuspendLayout();
            rowsLbl.AutoSize = true;
            rowsLbl.Location = new Point(12, 15);
            rowsLbl.Text = "Rows:";
            rowsNUD.Location = new Point(80, 12);
            rowsNUD.Minimum = 1;
            rowsNUD.Maximum = 100;
            rowsNUD.Value = 2;
            rowsNUD.Size = new Size(60, 20);
            colsLbl.AutoSize = true;
            colsLbl.Location = new Point(12, 41);
            colsLbl.Text = "Columns:";
            colsNUD.Location = new Point(80, 38);
            colsNUD.Minimum = 1;
            colsNUD.Maximum = 50;
            colsNUD.Value = 2;
            colsNUD.Size = new Size(60, 20);
            headerCB.AutoSize = true;
            headerCB.Checked = true;
            headerCB.Location = new Point(12, 66);
            headerCB.Text = "Header row";
            okBtn.DialogResult = DialogResult.OK;
            okBtn.Location = new Point(12, 96);
            okBtn.Size = new Size(75, 23);
            okBtn.Text = "OK";
            okBtn.Click += new EventHandler(okBtn_Click);
            cancelBtn.DialogResult = DialogResult.Cancel;
            cancelBtn.Location = new Point(95, 96);
            cancelBtn.Size = new Size(75, 23);
            cancelBtn.Text = "Cancel";
            this.AcceptButton = okBtn;
            this.CancelButton = cancelBtn;
            this.ClientSize = new Size(182, 131);
            this.Controls.Add(rowsLbl);
            this.Controls.Add(rowsNUD);
            this.Controls.Add(colsLbl);
            this.Controls.Add(colsNUD);
            this.Controls.Add(headerCB);
            this.Controls.Add(okBtn);
            this.Controls.Add(cancelBtn);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Insert table";
            ((System.ComponentModel.ISupportInitialize)(rowsNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(colsNUD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Builds and wires the editor's toolbars and menus from the settings object _sett. Custom buttons
 * insert bracketed tags or unescaped regex templates into codeTB. The recent-files menu is kept as
 * a most-recent-first list, and a hidden snippet list box inserts snippet values.
 * External-application items launch processes with the editor text put into their arguments. Text
 * moves from settings to click handlers through each item's Tag property. On closing, window
 * geometry is saved, unsaved changes are settled through ClosingForm, and recent files and the
 * last CSS are written back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace BBCeditor
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Adds one ToolStripButton per entry in _sett.buttons, named custombtn_1, custombtn_2 and
		/// so on. Each call appends to toolStrip1 and removes no earlier buttons. The Tag holds the
		/// text the click handler inserts, and the tooltip is what the user sees.
		/// </summary>
		public void GenerateCustomButtons()
		{
			for (int i = 0; i < _sett.buttons.Count; i++)
			{
				var tsb = new ToolStripButton
				{
					Alignment = ToolStripItemAlignment.Left,
					DisplayStyle = ToolStripItemDisplayStyle.Image,
					ImageTransparentColor = Color.Magenta,
					Name = "custombtn_" + (i + 1).ToString(CultureInfo.InvariantCulture),
					Text = _sett.buttons[i].CodeBB
				};
				var tag = _sett.buttons[i].CodeBB;
				var tooltip = _sett.buttons[i].CodeBB;
				// For example, with code "hr", a single button gets the Tag and tooltip "[hr]", a
				// simple-text single button keeps "hr", and a paired button keeps the Tag "hr"
				// with the tooltip "[hr][/hr]".
				if (_sett.buttons[i].IsSingle)
				{
					if (!_sett.buttons[i].IsSimpleTxt)
					{
						tag = "[" + tag + "]";
						tooltip = tag;
					}
				}
				else
				{
					tooltip = "[" + tag + "][/" + tag + "]";
				}
				tsb.Tag = tag;

				if (_sett.buttons[i].IsRegexp)
				{
					// Unescapes the pattern for display; an escaped backslash is parked as "\0"
					// first and put back last, so it is unescaped once.
					tooltip = tag.Replace("\\\\", "\0")
					          .Replace("\\[", "[")
					          .Replace("\\^", "^")
					          .Replace("\\$", "$")
					          .Replace("\\.", ".")
					          .Replace("\\,", ",");
					tooltip = tooltip.Replace("\\|", "|")
					                 .Replace("\\?", "?")
					                 .Replace("\\*", "*")
					                 .Replace("\\+", "+")
					                 .Replace("\\(", "(")
					                 .Replace("\\)", ")");
					// "\n" and "\t" become a real line break and tab here. Because escaped
					// backslashes were parked first, the pattern \\n becomes \0n, skips the
					// newline step, and ends as a literal backslash followed by n.
					tooltip = tooltip.Replace("\\n", "\r\n").Replace("\\t", "\t").Replace("\0", "\\");
				}

				tsb.ToolTipText = tooltip;

				// IsSingle is tested before IsRegexp, so a button flagged as both gets the single
				// handler and inserts its Tag verbatim, although its tooltip was unescaped.
				if (_sett.buttons[i].IsSingle)
				{
					tsb.Click += tsb_SingleClick;
				}
				else if (_sett.buttons[i].IsRegexp)
				{
					tsb.Click += tsb_RegexpClick;
				}
				else
				{
					tsb.Click += tsb_PairedClick;
				}

				// When the resolved image file does not exist, the button is left with no picture.
				var imgpath = _sett.VariableToImgPath(_sett.buttons[i].ImgPath);
				if (File.Exists(imgpath))
				{
					tsb.Image = Image.FromFile(imgpath);
				}
				else
				{
					tsb.Image = null;
				}

				// These two lines resize built-in toolbar buttons on every pass of the loop; they
				// do not affect tsb.
				spellTSB.Size = openTSB.Size;
				refreshTSB.AutoSize = openTSB.AutoSize;
				toolStrip1.Items.Add(tsb);
			}

			// _custombtnslist is a separate list of the same buttons, sorted by
			// CustomButtonsSorter, and is what the MHT export receives; the toolbar order is
			// unaffected by the sort.
			_custombtnslist = new List<CustomButton>();
			foreach (var b in _sett.buttons)
			{
				_custombtnslist.Add(b);
			}

			_custombtnslist.Sort(new CustomButtonsSorter());
		}

		/// <summary>
		/// Unescapes the stored pattern in the same way as the tooltip, then either fills its
		/// capture groups with the selection or inserts it at the caret.
		/// </summary>
		private void tsb_RegexpClick(object sender, EventArgs e)
		{
			var start = codeTB.SelectionStart;
			var tag = ((ToolStripButton) sender).Tag.ToString();
			// An escaped backslash is parked as "\0" first and put back last, so that it is
			// unescaped once and never joins the character after it.
			tag = tag.Replace("\\\\", "\0")
			          .Replace("\\[", "[")
			          .Replace("\\^", "^")
			          .Replace("\\$", "$")
			          .Replace("\\.", ".")
			          .Replace("\\,", ",");
			tag = tag.Replace("\\|", "|")
			                 .Replace("\\?", "?")
			                 .Replace("\\*", "*")
			                 .Replace("\\+", "+")
			                 .Replace("\\(", "(")
			                 .Replace("\\)", ")");
			tag = tag.Replace("\\n", "\r\n").Replace("\\t", "\t").Replace("\0", "\\");

			// Every "(.*?)" and "(\d*?)" group is filled with the selected text, and the result
			// replaces the selection. For example, the template \[quote](.*?)\[/quote] with "x"
			// selected gives "[quote]x[/quote]". The caret is not repositioned in this branch.
			if (codeTB.SelectionLength > 0 && (tag.Contains("(.*?)") || tag.Contains("(\\d*?)")))
			{
				tag = tag.Replace("(.*?)", codeTB.SelectedText).Replace("(\\d*?)", codeTB.SelectedText);
				codeTB.Text = codeTB.Text.Remove(start, codeTB.SelectedText.Length).Insert(start, tag);
			}
			else
			{
				// With a selection but no group, the template goes after the selection, which
				// stays in place. For example, in "abc" with "b" selected (start 1), insertion
				// happens at 2.
				if (codeTB.SelectionLength > 0)
				{
					start = start + codeTB.SelectedText.Length;
				}
				codeTB.Text = codeTB.Text.Insert(start, tag);
				codeTB.SelectionStart = start + tag.Length;
			}
		}

		/// <summary>
		/// Inserts the Tag at the caret, leaving any selection's text in place, and moves the caret
		/// past it. For example, start 3 and "[hr]" put the caret at 7.
		/// </summary>
		private void tsb_SingleClick(object sender, EventArgs e)
		{
			var start = codeTB.SelectionStart;
			var tag = ((ToolStripButton) sender).Tag.ToString();
			codeTB.Text = codeTB.Text.Insert(start, tag);
			codeTB.SelectionStart = start + tag.Length;
		}

		private void tsb_PairedClick(object sender, EventArgs e)
		{
			var tag = ((ToolStripButton) sender).Tag.ToString();
			// The opening and closing tags are built from the bare code and passed to InsertText.
			InsertText("[" + tag + "]", "[/" + tag + "]");
		}

		private void aboutBBCeditorToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var af = new AboutForm();
			af.ShowDialog(this);
		}

		private void shortcutsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var kf = new KeysForm();
			kf.ShowDialog(this);
		}

		private void refreshTimer_Tick(object sender, EventArgs e)
		{
			RefreshPreviewWB();
		}

		/// <summary>
		/// Geometry is saved before the unsaved-changes question, whatever the answer. When the
		/// window is maximized, only the flag is stored, so the previously saved normal size and
		/// position stay.
		/// </summary>
		private void Form1_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (_sett.SizeSave)
			{
				if (WindowState == FormWindowState.Maximized)
				{
					_sett.SizeIsMax = true;
				}
				else
				{
					_sett.SizeIsMax = false;
					_sett.SizeWidth = Width;
					_sett.SizeHeight = Height;
					_sett.PosX = Left;
					_sett.PosY = Top;
				}
				_sett.SizeSplitterPos = mainSplit.SplitterDistance;
				_sett.SaveSize();
			}

			// Yes saves; Cancel keeps the form open; Abort keeps the form open but resets the
			// editor to an empty, unnamed document after moving its file to the top of the recent
			// list. Any other answer leaves e.Cancel as it was.
			if (_ischanged && _sett.AskOnExit)
			{
				var ret = ClosingForm.ShowBox();
				if (ret == DialogResult.Yes)
				{
					// Yes runs the Save handler, which asks for a name when there is none; the close
					// then goes on, unless the file could not be saved.
					saveTSB_Click(saveTSB, e);
					e.Cancel = _ischanged;
				}
				if (ret == DialogResult.Cancel)
				{
					e.Cancel = true;
				}

				if (ret == DialogResult.Abort)
				{
					e.Cancel = true;
					codeTB.Text = "";
					_ischanged = false;
					if (!string.IsNullOrEmpty(_filename))
					{
						RecentMoveToTop(_filename);
						RefreshRecentFiles();
					}
					_filename = "";
					RefreshTitle();
					RefreshPreviewWB();
				}
			}

			// These saves run even when the close was cancelled above.
			if (_sett.RecentUse)
			{
				_sett.SaveRecent(_recentfiles);
			}

			_sett.SaveLastCss();
		}

		private void split20TSMI_Click(object sender, EventArgs e)
		{
			// The menu item's Tag holds a percentage. For example, with Width 1000 and Tag "20",
			// the splitter goes to 200. Multiplying before dividing keeps integer precision.
			var percent = int.Parse(((ToolStripMenuItem) sender).Tag.ToString(), CultureInfo.InvariantCulture);
			mainSplit.SplitterDistance = (Width*percent)/100;
		}

		private void RefreshRecentMenu()
		{
			recentTSMI.Enabled = _sett.RecentUse;
			if (_sett.RecentUse)
			{
				// The in-memory recent list is replaced by the one read from settings.
				_recentfiles = _sett.ReadRecent();
				RefreshRecentFiles();
			}
		}

		private void RefreshRecentFiles()
		{
			if (_recentfiles != null)
			{
				recentTSMI.DropDownItems.Clear();
				var max = _recentfiles.Count;

				// Only the first RecentMax entries are checked for missing files and listed.
				if (max > _sett.RecentMax)
				{
					max = _sett.RecentMax;
				}

				// Removal runs backwards so that the indexes still to be visited stay valid.
				if (_sett.RecentClear)
				{
					for (var i = max - 1; i >= 0; i--)
					{
						if (!File.Exists(_recentfiles[i]))
						{
							_recentfiles.RemoveAt(i);
						}
					}
				}

				// Removals can leave fewer entries than max. For example, 5 entries, RecentMax 3
				// and a missing file at index 1 leave 4 entries, and indexes 0 to 2 are listed.
				if (max > _recentfiles.Count)
				{
					max = _recentfiles.Count;
				}
				for (var i = 0; i < max; i++)
				{
					var tsmi = new ToolStripMenuItem {Text = _recentfiles[i]};
					tsmi.Click += recentFileTSMI_Click;
					recentTSMI.DropDownItems.Add(tsmi);
				}
			}
		}

		private void recentFileTSMI_Click(object sender, EventArgs e)
		{
			// RefreshType is zeroed while the file loads and restored at the end on both paths.
			var reftype = _sett.RefreshType;
			_sett.RefreshType = 0;
			var filename = ((ToolStripMenuItem) sender).Text;
			if (!File.Exists(filename))
			{
				MessageBox.Show(this, "File:\r\n" + filename + "\r\ndoes not exist!", "Error", MessageBoxButtons.OK,
				                MessageBoxIcon.Error);
			}
			else
			{
				if (_ischanged && MessageBox.Show(this, "File has been changed.\r\nDo you want to save it?", "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
				{
					// Saving goes through the Save handler before the file is loaded.
					saveTSB_Click(saveTSB, e);
				}
				codeTB.Clear();
				codeTB.Text = ReadFileContent(filename);
				SetFilenamePath(filename);
				RefreshPreviewWB();
				_ischanged = false;
				RefreshTitle();
				RecentMoveToTop(filename);
				RefreshRecentFiles();
			}
			_sett.RefreshType = reftype;
		}

		private void SetFilenamePath(string filename)
		{
			_filename = filename;
			// Keeps the trailing separator; a name without one gives an empty path, since
			// LastIndexOf returns -1.
			_path = _filename.Substring(0, _filename.LastIndexOf(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal) + 1);
		}

		/// <summary>
		/// Removes every entry equal to recentfile, using case-sensitive Equals, and puts
		/// recentfile first. For example, [a,b,c] with c gives [c,a,b]. A null or empty name
		/// changes nothing, and the list is not trimmed here.
		/// </summary>
		private void RecentMoveToTop(string recentfile)
		{
			if (!string.IsNullOrEmpty(recentfile))
			{
				var filelist = new List<string>();
				if (_recentfiles != null)
				{
					for (var i = 0; i < _recentfiles.Count; i++)
					{
						if (!_recentfiles[i].Equals(recentfile))
						{
							filelist.Add(_recentfiles[i]);
						}
					}
					_recentfiles = new List<string>();
					_recentfiles.Add(recentfile);

					for (var i = 0; i < filelist.Count; i++)
					{
						_recentfiles.Add(filelist[i]);
					}
				}
				else
				{
					_recentfiles = new List<string>();
					_recentfiles.Add(recentfile);
				}
			}
		}

		private void exportMHTTSMI_Click(object sender, EventArgs e)
		{
			// The stylesheet is style.css in the executable's folder.
			var style = Application.ExecutablePath;
			style = style.Substring(0, style.LastIndexOf(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal) + 1);
			style += "style.css";
			// Save As shares saveFD, so its title, filter and extension are put back afterwards.
			var title = saveFD.Title;
			var filter = saveFD.Filter;
			var ext = saveFD.DefaultExt;
			saveFD.Title = "Export to MHT file..";
			saveFD.Filter = "MHT files (*.mht)|*.mht";
			saveFD.DefaultExt = "mht";
			saveFD.FileName = _sett.SaveFileName;
			if (saveFD.ShowDialog() == DialogResult.OK)
			{
				var ec = new ExportClass(_path, _sett, _custombtnslist);
				ec.ExportToMht(codeTB.Text, style, saveFD.FileName);
			}
			saveFD.Title = title;
			saveFD.Filter = filter;
			saveFD.DefaultExt = ext;
		}

		private void findToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var fif = new FindForm(this);
			fif.Show();
		}

		private void findReplaceToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var rfif = new ReplaceForm(this);
			rfif.Show();
		}

		/// <summary>
		/// Opening the Tools menu disables both items; their Paint handlers re-enable each one only
		/// when codeTB has text.
		/// </summary>
		private void toolsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			findToolStripMenuItem.Enabled = false;
			findReplaceToolStripMenuItem.Enabled = false;
		}

		private void findToolStripMenuItem_Paint(object sender, PaintEventArgs e)
		{
			if (!string.IsNullOrEmpty(codeTB.Text))
			{
				findToolStripMenuItem.Enabled = true;
			}
			else
			{
				findToolStripMenuItem.Enabled = false;
			}
		}

		private void findReplaceToolStripMenuItem_Paint(object sender, PaintEventArgs e)
		{
			if (!string.IsNullOrEmpty(codeTB.Text))
			{
				findReplaceToolStripMenuItem.Enabled = true;
			}
			else
			{
				findReplaceToolStripMenuItem.Enabled = false;
			}
		}

		private void codeTB_KeyUp(object sender, KeyEventArgs e)
		{
			// The status bar is refreshed only for the Caps Lock, Insert and Num Lock keys.
			if (e.KeyCode == Keys.Capital || e.KeyCode == Keys.Insert || e.KeyCode == Keys.NumLock)
			{
				RefreshStatusBar();
			}
		}

		private void RefreshSnippetsList()
		{
			// Rebuilding disposes the earlier list box, which also takes it out of Controls.
			if (_sniplist != null) _sniplist.Dispose();
			_sniplist = null;

			// With no snippets, _sniplist stays null, which codeTB_MouseClick checks for. The box
			// is created hidden.
			if (_sett.Snippets.Count > 0)
			{
				_sniplist = new ListBox();
				_sniplist.Font = codeTB.Font;
				_sniplist.Width = 150;
				_sniplist.Height = 150;
				_sniplist.Visible = false;

				for (var i = 0; i < _sett.Snippets.Count; i++)
				{
					_sniplist.Items.Add(new SnippetItem(_sett.Snippets[i].SnipName, _sett.Snippets[i].SnipValue));
				}

				_sniplist.KeyDown += _sniplist_KeyDown;
				_sniplist.MouseDoubleClick += _sniplist_MouseDoubleClick;
				Controls.Add(_sniplist);
			}
		}

		/// <summary>
		/// A double click inserts the selected snippet at the caret after FormattedDate processes
		/// it, the same way plain Enter does in _sniplist_KeyDown.
		/// </summary>
		private void _sniplist_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (_sniplist.SelectedItem != null)
			{
				var start = codeTB.SelectionStart;
				string tag = ((SnippetItem) _sniplist.SelectedItem).SnipValue;
				tag = _sett.FormattedDate(tag);
				codeTB.Text = codeTB.Text.Insert(start, tag);
				codeTB.SelectionStart = start + tag.Length;
				_sniplist.Visible = false;
				codeTB.Focus();
			}
		}

		private void _sniplist_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				_sniplist.Visible = false;
				codeTB.Focus();
			}
			// Only Enter without Ctrl, Alt or Shift inserts; Escape just hides the list.
			if (e.KeyCode == Keys.Return && !e.Control && !e.Alt && !e.Shift)
			{
				if (_sniplist.SelectedItem != null)
				{
					var start = codeTB.SelectionStart;
					string tag = ((SnippetItem) _sniplist.SelectedItem).SnipValue;
					tag = _sett.FormattedDate(tag);
					codeTB.Text = codeTB.Text.Insert(start, tag);
					codeTB.SelectionStart = start + tag.Length;
					_sniplist.Visible = false;
					codeTB.Focus();
				}
			}
		}

		private void codeTB_MouseClick(object sender, MouseEventArgs e)
		{
			if (_sniplist != null)
			{
				if (_sniplist.Visible)
				{
					_sniplist.Visible = false;
				}
			}
		}

		private void chooseStyleToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var sf = new StylesForm(_sett.LastUsedCss);
			if (sf.ShowDialog() == DialogResult.OK)
			{
				_sett.LastUsedCss = sf.CSStyle;
				RefreshPreviewWB();
			}
		}

		private void BBCnotifyIcon_Click(object sender, EventArgs e)
		{
			Show();
			WindowState = FormWindowState.Normal;
			Activate();
		}

		private void BBCnotifyIcon_BalloonTipClicked(object sender, EventArgs e)
		{
			Show();
			WindowState = FormWindowState.Normal;
			Activate();
		}

		private void RefreshExtAppMenu()
		{
			// The menu starts disabled and cleared; count both numbers the item names and enables
			// the menu once at least one application is added.
			externalTSMI.Enabled = false;
			externalTSMI.DropDownItems.Clear();
			var count = 0;

			foreach (var e in _sett.ExternalApps)
			{
				var tsmi = new ToolStripMenuItem();

				tsmi.Name = count + "_extToolStripMenuItem";
				// The executable and its parameters share one Tag, separated by a tab, and are
				// split again on click.
				tsmi.Tag = e.ExtExe + "\t" + e.ExtParam;
				tsmi.Text = e.ExtName;
				tsmi.Click += extToolStripMenuItem_Click;

				externalTSMI.DropDownItems.Add(tsmi);
				count++;
			}

			if (count > 0)
			{
				externalTSMI.Enabled = true;
			}
		}

		private void extToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var tag = ((ToolStripMenuItem) sender).Tag.ToString();
			var tags = tag.Split('\t');
			var param = "";
			// Only a tag that splits into exactly two parts yields parameters; otherwise the
			// arguments are empty.
			if (tags.Length == 2)
			{
				param = tags[1];
			}

			// %S becomes the selection, %A the whole text and %F the file name. For example,
			// "-open %F" with _filename "C:\a.txt" becomes "-open C:\a.txt".
			param = param.Replace("%S", codeTB.SelectedText).Replace("%A", codeTB.Text).Replace("%F", _filename);

			try
			{
				var si = new ProcessStartInfo();
				si.FileName = tags[0];
				si.Arguments = param;
				// The Process object is disposed at once, and the launched program is not waited
				// for. Any start failure is shown with the exception text.
				using (Process.Start(si)) { }
			} catch (Exception err)
			{
				MessageBox.Show("Error startin an application!\r\nApplication:\t" + tags[0] + "\r\nParameter:\t" + param +
				                "\r\n" + err.ToString());
			}
		}
	}
}

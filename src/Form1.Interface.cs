/*
 * Applies the current settings in _sett to the editor window and keeps the status bar counts up to
 * date. RefreshInterface is the entry point. It sets the editor font, rebuilds the top toolbar
 * through GenerateTopToolbar, and sizes and themes the formatting strip. It then configures spell
 * checking and its dictionary, restarts or stops the refresh timer, shows or hides the status bar
 * and refreshes the external-apps menu. Order matters here: GenerateTopToolbar creates a new,
 * disabled spellTSB, and the dictionary step may enable it later in the same call.
 * RefreshStatusBar only does work while the status bar is visible, so it is called after that
 * visibility is set.
 */
namespace BBCeditor
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;
    using BBCeditor.Properties;

    public partial class Form1 : Form
    {
        /// <summary>
        /// Re-applies every interface setting in one pass, so it can be called again whenever
        /// settings change. Each step reads _sett afresh instead of caching values between calls.
        /// </summary>
        private void RefreshInterface()
        {
            // Both the base font and the selection font are set from the same settings. Without
            // the second assignment, text at the caret would keep its previous font until the
            // selection moved.
            codeTB.Font = new System.Drawing.Font(_sett.FontName, _sett.FontSize);
            codeTB.SelectionFont = new System.Drawing.Font(_sett.FontName, _sett.FontSize);


            #region draw toolbars
            // The top toolbar is rebuilt before anything else, because its fresh spellTSB instance
            // starts disabled. The dictionary section below may then enable it; calling these in
            // the other order would leave the spell button disabled.
            GenerateTopToolbar();
            // Without ThemeInternal, the formatting strip gets fixed 16-pixel images and fixed
            // button sizes. With it, sizes follow BtnImgSize and icons may come from a custom
            // folder. Only the second branch reassigns the button images.
            if (!_sett.ThemeInternal)
            {
                // The drop-down buttons are 29 wide, while every plain button is 23 wide and all
                // are 22 high, matching the 16x16 images set here.
                toolStrip2.ImageScalingSize = new System.Drawing.Size(16, 16);
                sizeTSDDB.Width = 29;
                colorTSDDB.Width = 29;
                boldTSB.Width = 23;
                italicTSB.Width = 23;
                underTSB.Width = 23;
                strikeTSB.Width = 23;
                supTSB.Width = 23;
                subTSB.Width = 23;
                ttTSB.Width = 23;
                leftTSB.Width = 23;
                centerTSB.Width = 23;
                rightTSB.Width = 23;
                hrTSB.Width = 23;
                moveTSB.Width = 23;
                autotableTSB.Width = 23;
                tableTSB.Width = 23;
                headTSB.Width = 23;
                rowTSB.Width = 23;
                cellTSB.Width = 23;
                listTSB.Width = 23;
                urlTSB.Width = 23;
                emailTSB.Width = 23;
                imgTSB.Width = 23;
                spoilerTSB.Width = 23;
                codeTSB.Width = 23;
                quoteTSB.Width = 23;

                sizeTSDDB.Height = 22;
                colorTSDDB.Height = 22;
                boldTSB.Height = 22;
                italicTSB.Height = 22;
                underTSB.Height = 22;
                strikeTSB.Height = 22;
                supTSB.Height = 22;
                subTSB.Height = 22;
                ttTSB.Height = 22;
                leftTSB.Height = 22;
                centerTSB.Height = 22;
                rightTSB.Height = 22;
                hrTSB.Height = 22;
                moveTSB.Height = 22;
                autotableTSB.Height = 22;
                tableTSB.Height = 22;
                headTSB.Height = 22;
                rowTSB.Height = 22;
                cellTSB.Height = 22;
                listTSB.Height = 22;
                urlTSB.Height = 22;
                emailTSB.Height = 22;
                imgTSB.Height = 22;
                spoilerTSB.Height = 22;
                codeTSB.Height = 22;
                quoteTSB.Height = 22;

                // AutoSize is switched back on after the explicit sizes, so the strip's layout may
                // recompute each item's size from its content.
                sizeTSDDB.AutoSize = true;
                colorTSDDB.AutoSize = true;
                boldTSB.AutoSize = true;
                italicTSB.AutoSize = true;
                underTSB.AutoSize = true;
                strikeTSB.AutoSize = true;
                supTSB.AutoSize = true;
                subTSB.AutoSize = true;
                ttTSB.AutoSize = true;
                leftTSB.AutoSize = true;
                centerTSB.AutoSize = true;
                rightTSB.AutoSize = true;
                hrTSB.AutoSize = true;
                moveTSB.AutoSize = true;
                autotableTSB.AutoSize = true;
                tableTSB.AutoSize = true;
                headTSB.AutoSize = true;
                rowTSB.AutoSize = true;
                cellTSB.AutoSize = true;
                listTSB.AutoSize = true;
                urlTSB.AutoSize = true;
                emailTSB.AutoSize = true;
                imgTSB.AutoSize = true;
                spoilerTSB.AutoSize = true;
                codeTSB.AutoSize = true;
                quoteTSB.AutoSize = true;
            }
            else
            {
                // The image scaling follows BtnImgSize, so custom theme icons are scaled to that
                // square size whatever their file dimensions.
                toolStrip2.ImageScalingSize = new System.Drawing.Size(_sett.BtnImgSize, _sett.BtnImgSize);
                // AutoSize is turned off first, so the explicit Width and Height set next are kept
                // instead of being recomputed by the layout.
                sizeTSDDB.AutoSize = false;
                colorTSDDB.AutoSize = false;
                boldTSB.AutoSize = false;
                italicTSB.AutoSize = false;
                underTSB.AutoSize = false;
                strikeTSB.AutoSize = false;
                supTSB.AutoSize = false;
                subTSB.AutoSize = false;
                ttTSB.AutoSize = false;
                leftTSB.AutoSize = false;
                centerTSB.AutoSize = false;
                rightTSB.AutoSize = false;
                hrTSB.AutoSize = false;
                moveTSB.AutoSize = false;
                autotableTSB.AutoSize = false;
                tableTSB.AutoSize = false;
                headTSB.AutoSize = false;
                rowTSB.AutoSize = false;
                cellTSB.AutoSize = false;
                listTSB.AutoSize = false;
                urlTSB.AutoSize = false;
                emailTSB.AutoSize = false;
                imgTSB.AutoSize = false;
                spoilerTSB.AutoSize = false;
                codeTSB.AutoSize = false;
                quoteTSB.AutoSize = false;


                // Plain buttons get 8 pixels more than the image, and the two drop-down buttons
                // get 16 and 15 more to leave room beside the image. For example, BtnImgSize 24
                // gives a size button 40 wide, a color button 39 wide and all others 32 wide.
                sizeTSDDB.Width = _sett.BtnImgSize + 16;
                colorTSDDB.Width = _sett.BtnImgSize + 15;
                boldTSB.Width = _sett.BtnImgSize + 8;
                italicTSB.Width = _sett.BtnImgSize + 8;
                underTSB.Width = _sett.BtnImgSize + 8;
                strikeTSB.Width = _sett.BtnImgSize + 8;
                supTSB.Width = _sett.BtnImgSize + 8;
                subTSB.Width = _sett.BtnImgSize + 8;
                ttTSB.Width = _sett.BtnImgSize + 8;
                leftTSB.Width = _sett.BtnImgSize + 8;
                centerTSB.Width = _sett.BtnImgSize + 8;
                rightTSB.Width = _sett.BtnImgSize + 8;
                hrTSB.Width = _sett.BtnImgSize + 8;
                moveTSB.Width = _sett.BtnImgSize + 8;
                autotableTSB.Width = _sett.BtnImgSize + 8;
                tableTSB.Width = _sett.BtnImgSize + 8;
                headTSB.Width = _sett.BtnImgSize + 8;
                rowTSB.Width = _sett.BtnImgSize + 8;
                cellTSB.Width = _sett.BtnImgSize + 8;
                listTSB.Width = _sett.BtnImgSize + 8;
                urlTSB.Width = _sett.BtnImgSize + 8;
                emailTSB.Width = _sett.BtnImgSize + 8;
                imgTSB.Width = _sett.BtnImgSize + 8;
                spoilerTSB.Width = _sett.BtnImgSize + 8;
                codeTSB.Width = _sett.BtnImgSize + 8;
                quoteTSB.Width = _sett.BtnImgSize + 8;


                // Every button on the strip is 6 pixels taller than the image. With BtnImgSize 24,
                // each one is 30 high.
                sizeTSDDB.Height = _sett.BtnImgSize + 6;
                colorTSDDB.Height = _sett.BtnImgSize + 6;
                boldTSB.Height = _sett.BtnImgSize + 6;
                italicTSB.Height = _sett.BtnImgSize + 6;
                underTSB.Height = _sett.BtnImgSize + 6;
                strikeTSB.Height = _sett.BtnImgSize + 6;
                supTSB.Height = _sett.BtnImgSize + 6;
                subTSB.Height = _sett.BtnImgSize + 6;
                ttTSB.Height = _sett.BtnImgSize + 6;
                leftTSB.Height = _sett.BtnImgSize + 6;
                centerTSB.Height = _sett.BtnImgSize + 6;
                rightTSB.Height = _sett.BtnImgSize + 6;
                hrTSB.Height = _sett.BtnImgSize + 6;
                moveTSB.Height = _sett.BtnImgSize + 6;
                autotableTSB.Height = _sett.BtnImgSize + 6;
                tableTSB.Height = _sett.BtnImgSize + 6;
                headTSB.Height = _sett.BtnImgSize + 6;
                rowTSB.Height = _sett.BtnImgSize + 6;
                cellTSB.Height = _sett.BtnImgSize + 6;
                listTSB.Height = _sett.BtnImgSize + 6;
                urlTSB.Height = _sett.BtnImgSize + 6;
                emailTSB.Height = _sett.BtnImgSize + 6;
                imgTSB.Height = _sett.BtnImgSize + 6;
                spoilerTSB.Height = _sett.BtnImgSize + 6;
                codeTSB.Height = _sett.BtnImgSize + 6;
                quoteTSB.Height = _sett.BtnImgSize + 6;


                // The theme folder is resolved once and reused for every icon lookup below, with
                // the platform's separator placed between the folder and each file name.
                string themePath = _sett.VariableToImgPath(_sett.ThemeCustomFolder);
                // Each icon is checked on its own. A missing PNG falls back to the matching
                // embedded resource, so a theme folder may supply only some icons. A new Image is
                // loaded from disk every time RefreshInterface runs.
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "size.png"))
                {
                    sizeTSDDB.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "size.png");
                }
                else
                {
                    sizeTSDDB.Image = Resources.fam_size;
                }
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "color.png"))
                {
                    colorTSDDB.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "color.png");
                }
                else
                {
                    colorTSDDB.Image = Resources.fam_color;
                }
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "bold.png"))
                {
                    boldTSB.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "bold.png");
                }
                else
                {
                    boldTSB.Image = Resources.fam_bold;
                }
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "italic.png"))
                {
                    italicTSB.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "italic.png");
                }
                else
                {
                    italicTSB.Image = Resources.fam_italic;
                }
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "underline.png"))
                {
                    underTSB.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "underline.png");
                }
                else
                {
                    underTSB.Image = Resources.fam_underline;
                }
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "strike.png"))
                {
                    strikeTSB.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "strike.png");
                }
                else
                {
                    strikeTSB.Image = Resources.fam_strike;
                }
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "superscript.png"))
                {
                    supTSB.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "superscript.png");
                }
                else
                {
                    supTSB.Image = Resources.fam_superscript;
                }
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "subscript.png"))
                {
                    subTSB.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "subscript.png");
                }
                else
                {
                    subTSB.Image = Resources.fam_subscript;
                }
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "tt.png"))
                {
                    ttTSB.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "tt.png");
                }
                else
                {
                    ttTSB.Image = Resources.fam_tt;
                }
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "align_left.png"))
                {
                    leftTSB.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "align_left.png");
                }
                else
                {
                    leftTSB.Image = Resources.fam_align_left;
                }
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "align_center.png"))
                {
                    centerTSB.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "align_center.png");
                }
                else
                {
                    centerTSB.Image = Resources.fam_align_center;
                }
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "align_right.png"))
                {
                    rightTSB.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "align_right.png");
                }
                else
                {
                    rightTSB.Image = Resources.fam_align_right;
                }
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "horizontal.png"))
                {
                    hrTSB.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "horizontal.png");
                }
                else
                {
                    hrTSB.Image = Resources.fam_horizontal;
                }
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "marquee.png"))
                {
                    moveTSB.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "marquee.png");
                }
                else
                {
                    moveTSB.Image = Resources.fam_marquee;
                }
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "table_auto.png"))
                {
                    autotableTSB.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "table_auto.png");
                }
                else
                {
                    autotableTSB.Image = Resources.fam_table_auto;
                }
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "table.png"))
                {
                    tableTSB.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "table.png");
                }
                else
                {
                    tableTSB.Image = Resources.fam_table;
                }
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "table_head.png"))
                {
                    headTSB.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "table_head.png");
                }
                else
                {
                    headTSB.Image = Resources.fam_table_head;
                }
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "table_row.png"))
                {
                    rowTSB.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "table_row.png");
                }
                else
                {
                    rowTSB.Image = Resources.fam_table_row;
                }
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "table_col.png"))
                {
                    cellTSB.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "table_col.png");
                }
                else
                {
                    cellTSB.Image = Resources.fam_table_col;
                }
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "list.png"))
                {
                    listTSB.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "list.png");
                }
                else
                {
                    listTSB.Image = Resources.fam_list;
                }
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "url.png"))
                {
                    urlTSB.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "url.png");
                }
                else
                {
                    urlTSB.Image = Resources.fam_url;
                }
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "email.png"))
                {
                    emailTSB.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "email.png");
                }
                else
                {
                    emailTSB.Image = Resources.fam_email;
                }
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "img.png"))
                {
                    imgTSB.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "img.png");
                }
                else
                {
                    imgTSB.Image = Resources.fam_img;
                }
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "spoiler.png"))
                {
                    spoilerTSB.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "spoiler.png");
                }
                else
                {
                    spoilerTSB.Image = Resources.fam_spoiler;
                }
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "code.png"))
                {
                    codeTSB.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "code.png");
                }
                else
                {
                    codeTSB.Image = Resources.fam_code;
                }
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "quote.png"))
                {
                    quoteTSB.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "quote.png");
                }
                else
                {
                    quoteTSB.Image = Resources.fam_quote;
                }
            }


            // Buttons tag
            sizeTSDDB.Tag = "size";
            // Each button's Tag holds the short tag name it stands for. The Tag values are
            // reassigned on every refresh, whichever theme branch ran above.
            colorTSDDB.Tag = "color";
            boldTSB.Tag = "b";
            italicTSB.Tag = "i";
            underTSB.Tag = "u";
            strikeTSB.Tag = "s";
            supTSB.Tag = "sup";
            subTSB.Tag = "sub";
            ttTSB.Tag = "tt";
            leftTSB.Tag = "left";
            centerTSB.Tag = "center";
            rightTSB.Tag = "right";
            hrTSB.Tag = "hr";
            moveTSB.Tag = "move";
            // The auto-table and table buttons both carry "table", so anything keyed on Tag alone
            // cannot tell them apart.
            autotableTSB.Tag = "table";
            tableTSB.Tag = "table";
            headTSB.Tag = "th";
            rowTSB.Tag = "tr";
            cellTSB.Tag = "td";
            listTSB.Tag = "list";
            urlTSB.Tag = "url";
            emailTSB.Tag = "email";
            imgTSB.Tag = "img";
            spoilerTSB.Tag = "spoiler";
            codeTSB.Tag = "code";
            quoteTSB.Tag = "quote";
            #endregion

            #region Refresh CodeEditor SpellCheck
            // InitializeSpell runs before the options are copied onto scSpelling, so the ignore
            // rules and suggestion limit come from the current settings on each refresh.
            InitializeSpell();
            scSpelling.IgnoreWordsWithDigits = _sett.IgnoreDigits;
            scSpelling.IgnoreAllCapsWords = _sett.IgnoreUpperCase;
            scSpelling.IgnoreHtml = _sett.IgnoreHtml;
            scSpelling.MaxSuggestions = _sett.SuggestionsMax;
            // This keeps the executable's directory including its trailing separator. For example,
            // C:\Apps\BBCeditor.exe gives C:\Apps\, and the next line turns that into
            // C:\Apps\dic\.
            string wordsDictFolder = Application.ExecutablePath.Substring(0, (Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar.ToString(), StringComparison.CurrentCulture) + 1));
            // The dictionary folder is always the "dic" subfolder next to the executable, with a
            // trailing separator so a file name can be appended directly.
            wordsDictFolder += "dic" + Path.DirectorySeparatorChar;
            // If the folder does not exist, no dictionary is assigned and spellTSB keeps the
            // disabled state GenerateTopToolbar gave it.
            if (Directory.Exists(wordsDictFolder))
            {
                wordsDict.DictionaryFolder = wordsDictFolder;
                // An empty or null DicFile also leaves the spell button disabled. Only a non-empty
                // name enables it and points DictionaryFile at that file inside the dic folder.
                if (!string.IsNullOrEmpty(_sett.DicFile))
                {
                    spellTSB.Enabled = true;
                    wordsDict.DictionaryFile = (wordsDictFolder + _sett.DicFile);
                }
            }
            #endregion


            #region refresh timer
            // The timer is always stopped first, so a change of interval takes effect and any
            // other RefreshType leaves it stopped.
            refreshTimer.Stop();
            if (_sett.RefreshType == 2)
            {
                // RefreshSeconds is converted to milliseconds. For example, 5 seconds gives an
                // Interval of 5000.
                refreshTimer.Interval = (1000 * _sett.RefreshSeconds);
                refreshTimer.Start();
            }
            #endregion

            #region statusbar
            // Visibility is set before RefreshStatusBar runs, so a bar that has just been shown is
            // filled with counts at once, and a hidden bar costs nothing.
            statusbarStrip.Visible = _sett.ShowStatusBar;
            RefreshStatusBar();
            #endregion

            #region external apps
            // The external-apps menu is rebuilt last, after the toolbars and status bar are in
            // place.
            RefreshExtAppMenu();
            #endregion

        }

        /// <summary>
        /// Updates the lock-key indicators and the word, character and line counts from codeTB. The
        /// whole text is rescanned on each call, so the cost grows with document length.
        /// </summary>
        private void RefreshStatusBar()
        {
            // Nothing is updated while the bar is hidden. The counts go stale until the next call
            // with the bar visible.
            if (statusbarStrip.Visible)
            {
                // syslocks
                if (Control.IsKeyLocked(Keys.Capital))
                    capslockTSStatLab.Enabled = true;
                else
                    capslockTSStatLab.Enabled = false;
                // This reports the Insert toggle state as Windows tracks it, which can differ from
                // the text box's own overwrite behavior.
                // Mono cannot read the Insert state and throws; the label then keeps its state.
                try
                {
                if (Control.IsKeyLocked(Keys.Insert))
                    insertTSStatLab.Enabled = true;
                else
                    insertTSStatLab.Enabled = false;
                }
                catch (NotSupportedException)
                {
                }
                // Caps Lock and Num Lock are read the same way as Insert but without a guard. Each
                // label is enabled while its key is on, so a disabled, greyed label means the key
                // is off.
                if (Control.IsKeyLocked(Keys.NumLock))
                    numlockTSStatLab.Enabled = true;
                else
                    numlockTSStatLab.Enabled = false;

                // words,chars
                string text = codeTB.Text;
                // A null separator splits on whitespace characters. Runs of whitespace produce
                // empty entries, which the loop skips. For example, "a  b\r\nc" splits into "a",
                // "", "b", "", "c" and counts 3 words.
                string[] split = text.Split(null);
                int words = 0;
                foreach (string s in split)
                {
                    if (!string.IsNullOrEmpty(s))
                        words++;
                }
                wordsTSStatLab.Text = words.ToString(CultureInfo.InvariantCulture) + " words";

                // Carriage returns and line feeds are removed before counting, so line breaks do
                // not add to the character total. For example, "ab\r\ncd" counts 4 chars, while
                // spaces and tabs still count.
                text = text.Replace("\r", "");
                text = text.Replace("\n", "");
                charsTSStatLab.Text = text.Length.ToString(CultureInfo.InvariantCulture) + " chars";

                // lines
                linesTSStatLab.Text = codeTB.Lines.Length.ToString(CultureInfo.InvariantCulture) + " lines";

                // The strip is invalidated so the new label texts and enabled states are
                // repainted.
                statusbarStrip.Invalidate();
            }
        }

        #region BBCode toolbars
        /// <summary>
        /// Rebuilds the top toolbar from scratch on every call. Items are cleared, and each button
        /// and separator is a new object with its Click handler attached once. Handlers never pile
        /// up on a reused instance.
        /// </summary>
        private void GenerateTopToolbar()
        {
            // Clearing first keeps repeated refreshes from appending a second copy of every item.
            toolStrip1.Items.Clear();

            // The fields are replaced with new instances, so any code holding these fields sees
            // the new buttons after a rebuild.
            refreshTSB = new ToolStripButton();
            newTSB = new ToolStripButton();
            openTSB = new ToolStripButton();
            saveTSB = new ToolStripButton();
            saveasTSB = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            backBtn = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            spellTSB = new ToolStripButton();
            toolStripSeparator10 = new ToolStripSeparator();
            toolStripSeparator2 = new ToolStripSeparator();


            // Right-aligned items (refresh, back and the second separator) are laid out from the
            // strip's right edge, while the others fill from the left in the order added below.
            refreshTSB.Alignment = ToolStripItemAlignment.Right;
            refreshTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            refreshTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            refreshTSB.Name = "refreshTSB";
            refreshTSB.Text = "Refresh view";
            refreshTSB.ToolTipText = "Refresh view (F5)";
            refreshTSB.Click += refreshTSB_Click;

            newTSB.AutoSize = false;
            newTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            newTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            newTSB.Name = "newTSB";
            newTSB.Text = "New file";
            newTSB.Click += newTSB_Click;

            openTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            openTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            openTSB.Name = "openTSB";
            openTSB.Text = "Open";
            openTSB.Click += openTSB_Click;

            saveTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            saveTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            saveTSB.Name = "saveTSB";
            saveTSB.Text = "Save";
            saveTSB.Click += saveTSB_Click;

            saveasTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            saveasTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            saveasTSB.Name = "saveasTSB";
            saveasTSB.Text = "Save as...";
            saveasTSB.Click += saveasTSB_Click;

            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(6, 25);

            backBtn.Alignment = ToolStripItemAlignment.Right;
            backBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            backBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            backBtn.Name = "backBtn";
            backBtn.Text = "Back";
            backBtn.Click += backBtn_Click;

            toolStripSeparator2.Alignment = ToolStripItemAlignment.Right;
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(6, 25);

            spellTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            // The spell button always starts disabled here. It is enabled only by RefreshInterface
            // once a dictionary folder and file name are found.
            spellTSB.Enabled = false;
            spellTSB.ImageTransparentColor = System.Drawing.Color.Magenta;
            spellTSB.Name = "spellTSB";
            spellTSB.Text = "SpellCheck";
            spellTSB.ToolTipText = "Spell check";
            spellTSB.Click += spellTSB_Click;

            toolStripSeparator10.Name = "toolStripSeparator10";
            toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
            // The theme choice mirrors the formatting strip. Built-in mode uses the embedded
            // 16-pixel icons at 23x22 with AutoSize on. Custom mode uses BtnImgSize and theme
            // files with fixed sizes.
            if (!_sett.ThemeInternal)
            {
                toolStrip1.ImageScalingSize = new System.Drawing.Size(16, 16);

                refreshTSB.Image = Resources.fam_preview_refresh;
                newTSB.Image = Resources.fam_new;
                openTSB.Image = Resources.fam_open;
                saveTSB.Image = Resources.fam_save;
                saveasTSB.Image = Resources.fam_saveas;
                backBtn.Image = Resources.fam_preview_back;
                spellTSB.Image = Resources.fam_spell;

                // These sizes are set before AutoSize is switched on, so the layout may still
                // resize the buttons to their content.
                refreshTSB.Size = new System.Drawing.Size(23, 22);
                newTSB.Size = new System.Drawing.Size(23, 22);
                openTSB.Size = new System.Drawing.Size(23, 22);
                saveTSB.Size = new System.Drawing.Size(23, 22);
                saveasTSB.Size = new System.Drawing.Size(23, 22);
                backBtn.Size = new System.Drawing.Size(23, 22);
                spellTSB.Size = new System.Drawing.Size(23, 22);
                refreshTSB.AutoSize = true;
                newTSB.AutoSize = true;
                openTSB.AutoSize = true;
                saveTSB.AutoSize = true;
                saveasTSB.AutoSize = true;
                backBtn.AutoSize = true;
                spellTSB.AutoSize = true;
            }
            else
            {
                // The image scaling size tracks BtnImgSize, the same value used for the formatting
                // strip, so both toolbars scale their icons alike.
                toolStrip1.ImageScalingSize = new System.Drawing.Size(_sett.BtnImgSize, _sett.BtnImgSize);
                // Each file-operation icon is looked up separately in the theme folder, with the
                // embedded resource as fallback. For example, a theme with only save.png themes
                // Save and keeps the default icons for the rest.
                string themePath = _sett.VariableToImgPath(_sett.ThemeCustomFolder);
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "preview_refresh.png"))
                {
                    refreshTSB.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "preview_refresh.png");
                }
                else
                {
                    refreshTSB.Image = Resources.fam_preview_refresh;
                }
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "new.png"))
                {
                    newTSB.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "new.png");
                }
                else
                {
                    newTSB.Image = Resources.fam_new;
                }
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "open.png"))
                {
                    openTSB.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "open.png");
                }
                else
                {
                    openTSB.Image = Resources.fam_open;
                }
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "save.png"))
                {
                    saveTSB.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "save.png");
                }
                else
                {
                    saveTSB.Image = Resources.fam_save;
                }
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "saveas.png"))
                {
                    saveasTSB.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "saveas.png");
                }
                else
                {
                    saveasTSB.Image = Resources.fam_saveas;
                }
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "preview_back.png"))
                {
                    backBtn.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "preview_back.png");
                }
                else
                {
                    backBtn.Image = Resources.fam_preview_back;
                }
                if (File.Exists(themePath + Path.DirectorySeparatorChar + "spell.png"))
                {
                    spellTSB.Image = System.Drawing.Image.FromFile(themePath + Path.DirectorySeparatorChar + "spell.png");
                }
                else
                {
                    spellTSB.Image = Resources.fam_spell;
                }

                // Top toolbar buttons are 8 pixels wider and 7 taller than the image. With
                // BtnImgSize 24, each is 32x31, one pixel taller than the formatting buttons.
                refreshTSB.Size = new System.Drawing.Size(_sett.BtnImgSize + 8, _sett.BtnImgSize + 7);
                newTSB.Size = new System.Drawing.Size(_sett.BtnImgSize + 8, _sett.BtnImgSize + 7);
                openTSB.Size = new System.Drawing.Size(_sett.BtnImgSize + 8, _sett.BtnImgSize + 7);
                saveTSB.Size = new System.Drawing.Size(_sett.BtnImgSize + 8, _sett.BtnImgSize + 7);
                saveasTSB.Size = new System.Drawing.Size(_sett.BtnImgSize + 8, _sett.BtnImgSize + 7);
                backBtn.Size = new System.Drawing.Size(_sett.BtnImgSize + 8, _sett.BtnImgSize + 7);
                spellTSB.Size = new System.Drawing.Size(_sett.BtnImgSize + 8, _sett.BtnImgSize + 7);
                refreshTSB.AutoSize = false;
                newTSB.AutoSize = false;
                openTSB.AutoSize = false;
                saveTSB.AutoSize = false;
                saveasTSB.AutoSize = false;
                backBtn.AutoSize = false;
                spellTSB.AutoSize = false;
            }

            // draw
            toolStrip1.Items.AddRange(
                new ToolStripItem[] {
                    refreshTSB,
                    newTSB,
                    openTSB,
                    saveTSB,
                    saveasTSB,
                    toolStripSeparator1,
                    backBtn ,
                    toolStripSeparator2,
                    spellTSB,
                    toolStripSeparator10
                });

            // GenerateCustomButtons runs only after the standard items have been added to
            // toolStrip1 in their fixed order.
            GenerateCustomButtons();
        }
        #endregion
    }
}

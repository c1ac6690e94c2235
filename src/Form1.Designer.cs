using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BBCeditor
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Builds the layout; split menu items share one handler and carry percentages in Tag.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form1));
            panel1 = new Panel();
            mainSplit = new SplitContainer();
            splitposCMS = new ContextMenuStrip(components);
            split20TSMI = new ToolStripMenuItem();
            split30TSMI = new ToolStripMenuItem();
            split40TSMI = new ToolStripMenuItem();
            split50TSMI = new ToolStripMenuItem();
            split60TSMI = new ToolStripMenuItem();
            split70TSMI = new ToolStripMenuItem();
            split80TSMI = new ToolStripMenuItem();
            codeTB = new RichTextBox();
            codeCMS = new ContextMenuStrip(components);
            cutToolStripMenuItem1 = new ToolStripMenuItem();
            copyToolStripMenuItem1 = new ToolStripMenuItem();
            pasteToolStripMenuItem1 = new ToolStripMenuItem();
            pasteAsToolStripMenuItem = new ToolStripMenuItem();
            codeToolStripMenuItem1 = new ToolStripMenuItem();
            listToolStripMenuItem1 = new ToolStripMenuItem();
            quoteToolStripMenuItem1 = new ToolStripMenuItem();
            toolStripMenuItem10 = new ToolStripSeparator();
            plainTextToolStripMenuItem1 = new ToolStripMenuItem();
            plainTextCodeToolStripMenuItem = new ToolStripMenuItem();
            plainTextListToolStripMenuItem1 = new ToolStripMenuItem();
            plainTextQuoteToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem8 = new ToolStripSeparator();
            selectAllToolStripMenuItem1 = new ToolStripMenuItem();
            removeTagsSepToolStripMenuItem = new ToolStripSeparator();
            removeTagsToolStripMenuItem1 = new ToolStripMenuItem();
            toolStripMenuItem9 = new ToolStripSeparator();
            formatAsToolStripMenuItem1 = new ToolStripMenuItem();
            codeToolStripMenuItem2 = new ToolStripMenuItem();
            listToolStripMenuItem2 = new ToolStripMenuItem();
            quoteToolStripMenuItem2 = new ToolStripMenuItem();
            previewWB = new WebBrowser();
            menuStrip1 = new MenuStrip();
            fileToolStripMenuItem = new ToolStripMenuItem();
            newToolStripMenuItem = new ToolStripMenuItem();
            openToolStripMenuItem = new ToolStripMenuItem();
            saveToolStripMenuItem = new ToolStripMenuItem();
            saveAsToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem1 = new ToolStripSeparator();
            recentTSMI = new ToolStripMenuItem();
            toolStripMenuItem12 = new ToolStripSeparator();
            exitToolStripMenuItem = new ToolStripMenuItem();
            editToolStripMenuItem = new ToolStripMenuItem();
            cutToolStripMenuItem = new ToolStripMenuItem();
            copyToolStripMenuItem = new ToolStripMenuItem();
            pasteToolStripMenuItem = new ToolStripMenuItem();
            pastePlainTextToolStripMenuItem = new ToolStripMenuItem();
            codeToolStripMenuItem = new ToolStripMenuItem();
            listToolStripMenuItem = new ToolStripMenuItem();
            quoteToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem5 = new ToolStripSeparator();
            plainTextToolStripMenuItem = new ToolStripMenuItem();
            plainTextCodeTSMI = new ToolStripMenuItem();
            plainTextListToolStripMenuItem = new ToolStripMenuItem();
            plainTextQuoteTSMI = new ToolStripMenuItem();
            toolStripMenuItem4 = new ToolStripSeparator();
            selectAllToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem6 = new ToolStripSeparator();
            removeTagsFromSelectionToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem7 = new ToolStripSeparator();
            formatAsToolStripMenuItem = new ToolStripMenuItem();
            makecodeTSMI = new ToolStripMenuItem();
            makelistTSMI = new ToolStripMenuItem();
            makequoteTSMI = new ToolStripMenuItem();
            helpTSMI = new ToolStripMenuItem();
            shortcutsToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem11 = new ToolStripSeparator();
            aboutBBCeditorToolStripMenuItem = new ToolStripMenuItem();
            toolsToolStripMenuItem = new ToolStripMenuItem();
            findToolStripMenuItem = new ToolStripMenuItem();
            findReplaceToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem19 = new ToolStripSeparator();
            chooseStyleToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem20 = new ToolStripSeparator();
            exportMHTTSMI = new ToolStripMenuItem();
            toolStripMenuItem18 = new ToolStripSeparator();
            settingsToolStripMenuItem = new ToolStripMenuItem();
            toolStrip1 = new ToolStrip();
            toolStrip2 = new ToolStrip();
            sizeTSDDB = new ToolStripDropDownButton();
            size8TSMI = new ToolStripMenuItem();
            size10TSMI = new ToolStripMenuItem();
            size12TSMI = new ToolStripMenuItem();
            size14TSMI = new ToolStripMenuItem();
            toolStripMenuItem3 = new ToolStripSeparator();
            moreSizeTSMI = new ToolStripMenuItem();
            colorTSDDB = new ToolStripDropDownButton();
            blackTSMI = new ToolStripMenuItem();
            blackSepToolStripMenuItem = new ToolStripSeparator();
            beigeToolStripMenuItem = new ToolStripMenuItem();
            blueTSMI = new ToolStripMenuItem();
            brownTSMI = new ToolStripMenuItem();
            greenTSMI = new ToolStripMenuItem();
            limegreenTSMI = new ToolStripMenuItem();
            maroonTSMI = new ToolStripMenuItem();
            navyTSMI = new ToolStripMenuItem();
            orangeTSMI = new ToolStripMenuItem();
            pinkTSMI = new ToolStripMenuItem();
            purpleTSMI = new ToolStripMenuItem();
            redTSMI = new ToolStripMenuItem();
            tealTSMI = new ToolStripMenuItem();
            yellowTSMI = new ToolStripMenuItem();
            toolStripMenuItem2 = new ToolStripSeparator();
            moreColorTSMI = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            boldTSB = new ToolStripButton();
            italicTSB = new ToolStripButton();
            underTSB = new ToolStripButton();
            strikeTSB = new ToolStripButton();
            supTSB = new ToolStripButton();
            subTSB = new ToolStripButton();
            ttTSB = new ToolStripButton();
            toolStripSeparator4 = new ToolStripSeparator();
            leftTSB = new ToolStripButton();
            centerTSB = new ToolStripButton();
            rightTSB = new ToolStripButton();
            toolStripSeparator5 = new ToolStripSeparator();
            hrTSB = new ToolStripButton();
            moveTSB = new ToolStripButton();
            toolStripSeparator6 = new ToolStripSeparator();
            autotableTSB = new ToolStripButton();
            tableTSB = new ToolStripButton();
            headTSB = new ToolStripButton();
            rowTSB = new ToolStripButton();
            cellTSB = new ToolStripButton();
            toolStripSeparator9 = new ToolStripSeparator();
            listTSB = new ToolStripButton();
            toolStripSeparator7 = new ToolStripSeparator();
            urlTSB = new ToolStripButton();
            emailTSB = new ToolStripButton();
            imgTSB = new ToolStripButton();
            spoilerTSB = new ToolStripButton();
            toolStripSeparator8 = new ToolStripSeparator();
            codeTSB = new ToolStripButton();
            quoteTSB = new ToolStripButton();
            colorDlg = new ColorDialog();
            saveFD = new SaveFileDialog();
            openFD = new OpenFileDialog();
            scSpelling = new NetSpell.SpellChecker.Spelling(components);
            wordsDict = new NetSpell.SpellChecker.Dictionary.WordDictionary(components);
            refreshTimer = new Timer(components);
            statusbarStrip = new StatusStrip();
            charsTSStatLab = new ToolStripStatusLabel();
            wordsTSStatLab = new ToolStripStatusLabel();
            numlockTSStatLab = new ToolStripStatusLabel();
            insertTSStatLab = new ToolStripStatusLabel();
            capslockTSStatLab = new ToolStripStatusLabel();
            linesTSStatLab = new ToolStripStatusLabel();
            BBCnotifyIcon = new NotifyIcon(components);
            externalTSMI = new ToolStripMenuItem();
            panel1.SuspendLayout();
            mainSplit.Panel1.SuspendLayout();
            mainSplit.Panel2.SuspendLayout();
            mainSplit.SuspendLayout();
            splitposCMS.SuspendLayout();
            codeCMS.SuspendLayout();
            menuStrip1.SuspendLayout();
            toolStrip2.SuspendLayout();
            statusbarStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(mainSplit);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 74);
            panel1.Name = "panel1";
            panel1.Size = new Size(792, 270);
            panel1.TabIndex = 0;
            // 
            // mainSplit
            // 
            mainSplit.ContextMenuStrip = splitposCMS;
            mainSplit.Dock = DockStyle.Fill;
            mainSplit.Location = new Point(0, 0);
            mainSplit.Name = "mainSplit";
            mainSplit.Panel1.Controls.Add(codeTB);
            mainSplit.Panel2.Controls.Add(previewWB);
            mainSplit.Size = new Size(792, 270);
            mainSplit.SplitterDistance = 361;
            mainSplit.SplitterWidth = 5;
            mainSplit.TabIndex = 0;
            // 
            // splitposCMS
            // 
            splitposCMS.Items.AddRange(new ToolStripItem[] {
                split20TSMI,
                split30TSMI,
                split40TSMI,
                split50TSMI,
                split60TSMI,
                split70TSMI,
                split80TSMI});
            splitposCMS.Name = "splitposCMS";
            splitposCMS.RenderMode = ToolStripRenderMode.System;
            splitposCMS.ShowImageMargin = false;
            splitposCMS.ShowItemToolTips = false;
            splitposCMS.Size = new Size(78, 158);
            // 
            // split20TSMI
            // 
            split20TSMI.Name = "split20TSMI";
            split20TSMI.Size = new Size(77, 22);
            split20TSMI.Tag = "20";
            split20TSMI.Text = "20/80";
            split20TSMI.Click += new EventHandler(split20TSMI_Click);
            // 
            // split30TSMI
            // 
            split30TSMI.Name = "split30TSMI";
            split30TSMI.Size = new Size(77, 22);
            split30TSMI.Tag = "30";
            split30TSMI.Text = "30/70";
            split30TSMI.Click += new EventHandler(split20TSMI_Click);
            // 
            // split40TSMI
            // 
            split40TSMI.Name = "split40TSMI";
            split40TSMI.Size = new Size(77, 22);
            split40TSMI.Tag = "40";
            split40TSMI.Text = "40/60";
            split40TSMI.Click += new EventHandler(split20TSMI_Click);
            // 
            // split50TSMI
            // 
            split50TSMI.Name = "split50TSMI";
            split50TSMI.Size = new Size(77, 22);
            split50TSMI.Tag = "50";
            split50TSMI.Text = "50/50";
            split50TSMI.Click += new EventHandler(split20TSMI_Click);
            // 
            // split60TSMI
            // 
            split60TSMI.Name = "split60TSMI";
            split60TSMI.Size = new Size(77, 22);
            split60TSMI.Tag = "60";
            split60TSMI.Text = "60/40";
            split60TSMI.Click += new EventHandler(split20TSMI_Click);
            // 
            // split70TSMI
            // 
            split70TSMI.Name = "split70TSMI";
            split70TSMI.Size = new Size(77, 22);
            split70TSMI.Tag = "70";
            split70TSMI.Text = "70/30";
            split70TSMI.Click += new EventHandler(split20TSMI_Click);
            // 
            // split80TSMI
            // 
            split80TSMI.Name = "split80TSMI";
            split80TSMI.Size = new Size(77, 22);
            split80TSMI.Tag = "80";
            split80TSMI.Text = "80/20";
            split80TSMI.Click += new EventHandler(split20TSMI_Click);
            // 
            // codeTB
            // 
            codeTB.ContextMenuStrip = codeCMS;
            codeTB.DetectUrls = false;
            codeTB.Dock = DockStyle.Fill;
            codeTB.Font = new Font("Courier New", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            codeTB.Location = new Point(0, 0);
            codeTB.Name = "codeTB";
            codeTB.Size = new Size(361, 270);
            codeTB.TabIndex = 0;
            codeTB.Text = "";
            codeTB.MouseClick += new MouseEventHandler(codeTB_MouseClick);
            codeTB.TextChanged += new EventHandler(codeTB_TextChanged);
            codeTB.KeyDown += new KeyEventHandler(codeTB_KeyDown);
            codeTB.KeyUp += new KeyEventHandler(codeTB_KeyUp);
            // 
            // codeCMS
            // 
            codeCMS.Items.AddRange(new ToolStripItem[] {
                cutToolStripMenuItem1,
                copyToolStripMenuItem1,
                pasteToolStripMenuItem1,
                pasteAsToolStripMenuItem,
                toolStripMenuItem8,
                selectAllToolStripMenuItem1,
                removeTagsSepToolStripMenuItem,
                removeTagsToolStripMenuItem1,
                toolStripMenuItem9,
                formatAsToolStripMenuItem1});
            codeCMS.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            codeCMS.Name = "codeCMS";
            codeCMS.RenderMode = ToolStripRenderMode.System;
            codeCMS.ShowImageMargin = false;
            codeCMS.ShowItemToolTips = false;
            codeCMS.Size = new Size(113, 176);
            codeCMS.Opening += new CancelEventHandler(codeCMS_Opening);
            // 
            // cutToolStripMenuItem1
            // 
            cutToolStripMenuItem1.Name = "cutToolStripMenuItem1";
            cutToolStripMenuItem1.Size = new Size(112, 22);
            cutToolStripMenuItem1.Text = "Cut";
            cutToolStripMenuItem1.Click += new EventHandler(cutToolStripMenuItem1_Click);
            // 
            // copyToolStripMenuItem1
            // 
            copyToolStripMenuItem1.Name = "copyToolStripMenuItem1";
            copyToolStripMenuItem1.Size = new Size(112, 22);
            copyToolStripMenuItem1.Text = "Copy";
            copyToolStripMenuItem1.Click += new EventHandler(copyToolStripMenuItem1_Click);
            // 
            // pasteToolStripMenuItem1
            // 
            pasteToolStripMenuItem1.Name = "pasteToolStripMenuItem1";
            pasteToolStripMenuItem1.Size = new Size(112, 22);
            pasteToolStripMenuItem1.Text = "Paste";
            pasteToolStripMenuItem1.Click += new EventHandler(pasteToolStripMenuItem1_Click);
            // 
            // pasteAsToolStripMenuItem
            // 
            pasteAsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                codeToolStripMenuItem1,
                listToolStripMenuItem1,
                quoteToolStripMenuItem1,
                toolStripMenuItem10,
                plainTextToolStripMenuItem1,
                plainTextCodeToolStripMenuItem,
                plainTextListToolStripMenuItem1,
                plainTextQuoteToolStripMenuItem});
            pasteAsToolStripMenuItem.Name = "pasteAsToolStripMenuItem";
            pasteAsToolStripMenuItem.Size = new Size(112, 22);
            pasteAsToolStripMenuItem.Text = "Paste as..";
            // 
            // codeToolStripMenuItem1
            // 
            codeToolStripMenuItem1.Name = "codeToolStripMenuItem1";
            codeToolStripMenuItem1.Size = new Size(150, 22);
            codeToolStripMenuItem1.Text = "Code";
            codeToolStripMenuItem1.Click += new EventHandler(codeToolStripMenuItem1_Click);
            // 
            // listToolStripMenuItem1
            // 
            listToolStripMenuItem1.Name = "listToolStripMenuItem1";
            listToolStripMenuItem1.Size = new Size(150, 22);
            listToolStripMenuItem1.Text = "List";
            listToolStripMenuItem1.Click += new EventHandler(listToolStripMenuItem1_Click);
            // 
            // quoteToolStripMenuItem1
            // 
            quoteToolStripMenuItem1.Name = "quoteToolStripMenuItem1";
            quoteToolStripMenuItem1.Size = new Size(150, 22);
            quoteToolStripMenuItem1.Text = "Quote";
            quoteToolStripMenuItem1.Click += new EventHandler(quoteToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem10
            // 
            toolStripMenuItem10.Name = "toolStripMenuItem10";
            toolStripMenuItem10.Size = new Size(147, 6);
            // 
            // plainTextToolStripMenuItem1
            // 
            plainTextToolStripMenuItem1.Name = "plainTextToolStripMenuItem1";
            plainTextToolStripMenuItem1.Size = new Size(150, 22);
            plainTextToolStripMenuItem1.Text = "Plain text";
            plainTextToolStripMenuItem1.Click += new EventHandler(plainTextToolStripMenuItem1_Click);
            // 
            // plainTextCodeToolStripMenuItem
            // 
            plainTextCodeToolStripMenuItem.Name = "plainTextCodeToolStripMenuItem";
            plainTextCodeToolStripMenuItem.Size = new Size(150, 22);
            plainTextCodeToolStripMenuItem.Text = "Plain text code";
            plainTextCodeToolStripMenuItem.Click += new EventHandler(plainTextCodeToolStripMenuItem_Click);
            // 
            // plainTextListToolStripMenuItem1
            // 
            plainTextListToolStripMenuItem1.Name = "plainTextListToolStripMenuItem1";
            plainTextListToolStripMenuItem1.Size = new Size(150, 22);
            plainTextListToolStripMenuItem1.Text = "Plain text list";
            plainTextListToolStripMenuItem1.Click += new EventHandler(plainTextListToolStripMenuItem1_Click);
            // 
            // plainTextQuoteToolStripMenuItem
            // 
            plainTextQuoteToolStripMenuItem.Name = "plainTextQuoteToolStripMenuItem";
            plainTextQuoteToolStripMenuItem.Size = new Size(150, 22);
            plainTextQuoteToolStripMenuItem.Text = "Plain text quote";
            plainTextQuoteToolStripMenuItem.Click += new EventHandler(plainTextQuoteToolStripMenuItem_Click);
            // 
            // toolStripMenuItem8
            // 
            toolStripMenuItem8.Name = "toolStripMenuItem8";
            toolStripMenuItem8.Size = new Size(109, 6);
            // 
            // selectAllToolStripMenuItem1
            // 
            selectAllToolStripMenuItem1.Name = "selectAllToolStripMenuItem1";
            selectAllToolStripMenuItem1.Size = new Size(112, 22);
            selectAllToolStripMenuItem1.Text = "Select all";
            selectAllToolStripMenuItem1.Click += new EventHandler(selectAllToolStripMenuItem1_Click);
            // 
            // removeTagsSepToolStripMenuItem
            // 
            removeTagsSepToolStripMenuItem.Name = "removeTagsSepToolStripMenuItem";
            removeTagsSepToolStripMenuItem.Size = new Size(109, 6);
            // 
            // removeTagsToolStripMenuItem1
            // 
            removeTagsToolStripMenuItem1.Name = "removeTagsToolStripMenuItem1";
            removeTagsToolStripMenuItem1.Size = new Size(112, 22);
            removeTagsToolStripMenuItem1.Text = "Remove tags";
            removeTagsToolStripMenuItem1.Click += new EventHandler(removeTagsToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem9
            // 
            toolStripMenuItem9.Name = "toolStripMenuItem9";
            toolStripMenuItem9.Size = new Size(109, 6);
            // 
            // formatAsToolStripMenuItem1
            // 
            formatAsToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
                codeToolStripMenuItem2,
                listToolStripMenuItem2,
                quoteToolStripMenuItem2});
            formatAsToolStripMenuItem1.Name = "formatAsToolStripMenuItem1";
            formatAsToolStripMenuItem1.Size = new Size(112, 22);
            formatAsToolStripMenuItem1.Text = "Format as...";
            // 
            // codeToolStripMenuItem2
            // 
            codeToolStripMenuItem2.Name = "codeToolStripMenuItem2";
            codeToolStripMenuItem2.Size = new Size(104, 22);
            codeToolStripMenuItem2.Text = "Code";
            codeToolStripMenuItem2.Click += new EventHandler(codeToolStripMenuItem2_Click);
            // 
            // listToolStripMenuItem2
            // 
            listToolStripMenuItem2.Name = "listToolStripMenuItem2";
            listToolStripMenuItem2.Size = new Size(104, 22);
            listToolStripMenuItem2.Text = "List";
            listToolStripMenuItem2.Click += new EventHandler(listToolStripMenuItem2_Click);
            // 
            // quoteToolStripMenuItem2
            // 
            quoteToolStripMenuItem2.Name = "quoteToolStripMenuItem2";
            quoteToolStripMenuItem2.Size = new Size(104, 22);
            quoteToolStripMenuItem2.Text = "Quote";
            quoteToolStripMenuItem2.Click += new EventHandler(quoteToolStripMenuItem2_Click);
            // 
            // previewWB
            // 
            previewWB.AllowWebBrowserDrop = false;
            previewWB.Dock = DockStyle.Fill;
            previewWB.Location = new Point(0, 0);
            previewWB.MinimumSize = new Size(20, 20);
            previewWB.Name = "previewWB";
            previewWB.Size = new Size(426, 270);
            previewWB.TabIndex = 0;
            previewWB.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(previewWB_DocumentCompleted);
            previewWB.Navigating += new WebBrowserNavigatingEventHandler(previewWB_Navigating);
            // 
            // menuStrip1
            // 
            menuStrip1.Items.AddRange(new ToolStripItem[] {
                fileToolStripMenuItem,
                editToolStripMenuItem,
                helpTSMI,
                toolsToolStripMenuItem,
                externalTSMI});
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.RenderMode = ToolStripRenderMode.System;
            menuStrip1.Size = new Size(792, 24);
            menuStrip1.TabIndex = 1;
            menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                newToolStripMenuItem,
                openToolStripMenuItem,
                saveToolStripMenuItem,
                saveAsToolStripMenuItem,
                toolStripMenuItem1,
                recentTSMI,
                toolStripMenuItem12,
                exitToolStripMenuItem});
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            fileToolStripMenuItem.Size = new Size(35, 20);
            fileToolStripMenuItem.Text = "&File";
            // 
            // newToolStripMenuItem
            // 
            newToolStripMenuItem.Name = "newToolStripMenuItem";
            newToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.N;
            newToolStripMenuItem.Size = new Size(192, 22);
            newToolStripMenuItem.Text = "&New";
            newToolStripMenuItem.Click += new EventHandler(newTSB_Click);
            // 
            // openToolStripMenuItem
            // 
            openToolStripMenuItem.Name = "openToolStripMenuItem";
            openToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.O;
            openToolStripMenuItem.Size = new Size(192, 22);
            openToolStripMenuItem.Text = "&Open";
            openToolStripMenuItem.Click += new EventHandler(openTSB_Click);
            // 
            // saveToolStripMenuItem
            // 
            saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            saveToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.S;
            saveToolStripMenuItem.Size = new Size(192, 22);
            saveToolStripMenuItem.Text = "&Save";
            saveToolStripMenuItem.Click += new EventHandler(saveTSB_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            saveAsToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Shift | Keys.S;
            saveAsToolStripMenuItem.Size = new Size(192, 22);
            saveAsToolStripMenuItem.Text = "Save &as...";
            saveAsToolStripMenuItem.Click += new EventHandler(saveasTSB_Click);
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new Size(189, 6);
            // 
            // recentTSMI
            // 
            recentTSMI.Name = "recentTSMI";
            recentTSMI.Size = new Size(192, 22);
            recentTSMI.Text = "Recent files";
            // 
            // toolStripMenuItem12
            // 
            toolStripMenuItem12.Name = "toolStripMenuItem12";
            toolStripMenuItem12.Size = new Size(189, 6);
            // 
            // exitToolStripMenuItem
            // 
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.ShortcutKeys = Keys.Alt | Keys.F4;
            exitToolStripMenuItem.Size = new Size(192, 22);
            exitToolStripMenuItem.Text = "E&xit";
            exitToolStripMenuItem.Click += new EventHandler(exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            editToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                cutToolStripMenuItem,
                copyToolStripMenuItem,
                pasteToolStripMenuItem,
                pastePlainTextToolStripMenuItem,
                toolStripMenuItem4,
                selectAllToolStripMenuItem,
                toolStripMenuItem6,
                removeTagsFromSelectionToolStripMenuItem,
                toolStripMenuItem7,
                formatAsToolStripMenuItem});
            editToolStripMenuItem.Name = "editToolStripMenuItem";
            editToolStripMenuItem.Size = new Size(37, 20);
            editToolStripMenuItem.Text = "&Edit";
            editToolStripMenuItem.Click += new EventHandler(editToolStripMenuItem_Click);
            // 
            // cutToolStripMenuItem
            // 
            cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            cutToolStripMenuItem.Size = new Size(137, 22);
            cutToolStripMenuItem.Text = "Cut";
            cutToolStripMenuItem.Click += new EventHandler(cutToolStripMenuItem_Click);
            cutToolStripMenuItem.Paint += new PaintEventHandler(cutToolStripMenuItem_Paint);
            // 
            // copyToolStripMenuItem
            // 
            copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            copyToolStripMenuItem.Size = new Size(137, 22);
            copyToolStripMenuItem.Text = "Copy";
            copyToolStripMenuItem.Click += new EventHandler(copyToolStripMenuItem_Click);
            copyToolStripMenuItem.Paint += new PaintEventHandler(cutToolStripMenuItem_Paint);
            // 
            // pasteToolStripMenuItem
            // 
            pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            pasteToolStripMenuItem.Size = new Size(137, 22);
            pasteToolStripMenuItem.Text = "Paste";
            pasteToolStripMenuItem.Click += new EventHandler(pasteToolStripMenuItem_Click);
            pasteToolStripMenuItem.Paint += new PaintEventHandler(pasteToolStripMenuItem_Paint);
            // 
            // pastePlainTextToolStripMenuItem
            // 
            pastePlainTextToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                codeToolStripMenuItem,
                listToolStripMenuItem,
                quoteToolStripMenuItem,
                toolStripMenuItem5,
                plainTextToolStripMenuItem,
                plainTextCodeTSMI,
                plainTextListToolStripMenuItem,
                plainTextQuoteTSMI});
            pastePlainTextToolStripMenuItem.Name = "pastePlainTextToolStripMenuItem";
            pastePlainTextToolStripMenuItem.Size = new Size(137, 22);
            pastePlainTextToolStripMenuItem.Text = "Paste as…";
            pastePlainTextToolStripMenuItem.Paint += new PaintEventHandler(pasteToolStripMenuItem_Paint);
            // 
            // codeToolStripMenuItem
            // 
            codeToolStripMenuItem.Name = "codeToolStripMenuItem";
            codeToolStripMenuItem.Size = new Size(150, 22);
            codeToolStripMenuItem.Tag = "code";
            codeToolStripMenuItem.Text = "Code";
            codeToolStripMenuItem.Click += new EventHandler(codeToolStripMenuItem_Click);
            // 
            // listToolStripMenuItem
            // 
            listToolStripMenuItem.Name = "listToolStripMenuItem";
            listToolStripMenuItem.Size = new Size(150, 22);
            listToolStripMenuItem.Tag = "list";
            listToolStripMenuItem.Text = "List";
            listToolStripMenuItem.Click += new EventHandler(listToolStripMenuItem_Click);
            // 
            // quoteToolStripMenuItem
            // 
            quoteToolStripMenuItem.Name = "quoteToolStripMenuItem";
            quoteToolStripMenuItem.Size = new Size(150, 22);
            quoteToolStripMenuItem.Tag = "quote";
            quoteToolStripMenuItem.Text = "Quote";
            quoteToolStripMenuItem.Click += new EventHandler(codeToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            toolStripMenuItem5.Name = "toolStripMenuItem5";
            toolStripMenuItem5.Size = new Size(147, 6);
            // 
            // plainTextToolStripMenuItem
            // 
            plainTextToolStripMenuItem.Name = "plainTextToolStripMenuItem";
            plainTextToolStripMenuItem.Size = new Size(150, 22);
            plainTextToolStripMenuItem.Text = "Plain text";
            plainTextToolStripMenuItem.Click += new EventHandler(plainTextToolStripMenuItem_Click);
            // 
            // plainTextCodeTSMI
            // 
            plainTextCodeTSMI.Name = "plainTextCodeTSMI";
            plainTextCodeTSMI.Size = new Size(150, 22);
            plainTextCodeTSMI.Tag = "code";
            plainTextCodeTSMI.Text = "Plain text code";
            plainTextCodeTSMI.Click += new EventHandler(plainTextCodeTSMI_Click);
            // 
            // plainTextListToolStripMenuItem
            // 
            plainTextListToolStripMenuItem.Name = "plainTextListToolStripMenuItem";
            plainTextListToolStripMenuItem.Size = new Size(150, 22);
            plainTextListToolStripMenuItem.Tag = "list";
            plainTextListToolStripMenuItem.Text = "Plain text list";
            plainTextListToolStripMenuItem.Click += new EventHandler(plainTextListToolStripMenuItem_Click);
            // 
            // plainTextQuoteTSMI
            // 
            plainTextQuoteTSMI.Name = "plainTextQuoteTSMI";
            plainTextQuoteTSMI.Size = new Size(150, 22);
            plainTextQuoteTSMI.Tag = "quote";
            plainTextQuoteTSMI.Text = "Plain text quote";
            plainTextQuoteTSMI.Click += new EventHandler(plainTextCodeTSMI_Click);
            // 
            // toolStripMenuItem4
            // 
            toolStripMenuItem4.Name = "toolStripMenuItem4";
            toolStripMenuItem4.Size = new Size(134, 6);
            // 
            // selectAllToolStripMenuItem
            // 
            selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            selectAllToolStripMenuItem.Size = new Size(137, 22);
            selectAllToolStripMenuItem.Text = "Select all";
            selectAllToolStripMenuItem.Click += new EventHandler(selectAllToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            toolStripMenuItem6.Name = "toolStripMenuItem6";
            toolStripMenuItem6.Size = new Size(134, 6);
            // 
            // removeTagsFromSelectionToolStripMenuItem
            // 
            removeTagsFromSelectionToolStripMenuItem.Name = "removeTagsFromSelectionToolStripMenuItem";
            removeTagsFromSelectionToolStripMenuItem.Size = new Size(137, 22);
            removeTagsFromSelectionToolStripMenuItem.Text = "Remove tags";
            removeTagsFromSelectionToolStripMenuItem.Click += new EventHandler(removeTagsFromSelectionToolStripMenuItem_Click);
            removeTagsFromSelectionToolStripMenuItem.Paint += new PaintEventHandler(cutToolStripMenuItem_Paint);
            // 
            // toolStripMenuItem7
            // 
            toolStripMenuItem7.Name = "toolStripMenuItem7";
            toolStripMenuItem7.Size = new Size(134, 6);
            // 
            // formatAsToolStripMenuItem
            // 
            formatAsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                makecodeTSMI,
                makelistTSMI,
                makequoteTSMI});
            formatAsToolStripMenuItem.Name = "formatAsToolStripMenuItem";
            formatAsToolStripMenuItem.Size = new Size(137, 22);
            formatAsToolStripMenuItem.Text = "Format as...";
            formatAsToolStripMenuItem.Paint += new PaintEventHandler(cutToolStripMenuItem_Paint);
            // 
            // makecodeTSMI
            // 
            makecodeTSMI.Name = "makecodeTSMI";
            makecodeTSMI.Size = new Size(104, 22);
            makecodeTSMI.Tag = "code";
            makecodeTSMI.Text = "Code";
            makecodeTSMI.Click += new EventHandler(makecodeTSMI_Click);
            // 
            // makelistTSMI
            // 
            makelistTSMI.Name = "makelistTSMI";
            makelistTSMI.Size = new Size(104, 22);
            makelistTSMI.Tag = "list";
            makelistTSMI.Text = "List";
            makelistTSMI.Click += new EventHandler(makelistTSMI_Click);
            // 
            // makequoteTSMI
            // 
            makequoteTSMI.Name = "makequoteTSMI";
            makequoteTSMI.Size = new Size(104, 22);
            makequoteTSMI.Tag = "quote";
            makequoteTSMI.Text = "Quote";
            makequoteTSMI.Click += new EventHandler(makecodeTSMI_Click);
            // 
            // helpTSMI
            // 
            helpTSMI.Alignment = ToolStripItemAlignment.Right;
            helpTSMI.DisplayStyle = ToolStripItemDisplayStyle.Text;
            helpTSMI.DropDownItems.AddRange(new ToolStripItem[] {
                shortcutsToolStripMenuItem,
                toolStripMenuItem11,
                aboutBBCeditorToolStripMenuItem});
            helpTSMI.Image = ((Image)(resources.GetObject("helpTSMI.Image")));
            helpTSMI.ImageAlign = ContentAlignment.MiddleRight;
            helpTSMI.Name = "helpTSMI";
            helpTSMI.Size = new Size(40, 20);
            helpTSMI.Text = "&Help";
            // 
            // shortcutsToolStripMenuItem
            // 
            shortcutsToolStripMenuItem.Name = "shortcutsToolStripMenuItem";
            shortcutsToolStripMenuItem.Size = new Size(153, 22);
            shortcutsToolStripMenuItem.Text = "Shortcuts";
            shortcutsToolStripMenuItem.Click += new EventHandler(shortcutsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem11
            // 
            toolStripMenuItem11.Name = "toolStripMenuItem11";
            toolStripMenuItem11.Size = new Size(150, 6);
            // 
            // aboutBBCeditorToolStripMenuItem
            // 
            aboutBBCeditorToolStripMenuItem.Name = "aboutBBCeditorToolStripMenuItem";
            aboutBBCeditorToolStripMenuItem.Size = new Size(153, 22);
            aboutBBCeditorToolStripMenuItem.Text = "About BBCeditor";
            aboutBBCeditorToolStripMenuItem.Click += new EventHandler(aboutBBCeditorToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            toolsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                findToolStripMenuItem,
                findReplaceToolStripMenuItem,
                toolStripMenuItem19,
                chooseStyleToolStripMenuItem,
                toolStripMenuItem20,
                exportMHTTSMI,
                toolStripMenuItem18,
                settingsToolStripMenuItem});
            toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            toolsToolStripMenuItem.Size = new Size(44, 20);
            toolsToolStripMenuItem.Text = "&Tools";
            toolsToolStripMenuItem.Click += new EventHandler(toolsToolStripMenuItem_Click);
            // 
            // findToolStripMenuItem
            // 
            findToolStripMenuItem.Name = "findToolStripMenuItem";
            findToolStripMenuItem.Size = new Size(145, 22);
            findToolStripMenuItem.Text = "Find…";
            findToolStripMenuItem.Click += new EventHandler(findToolStripMenuItem_Click);
            findToolStripMenuItem.Paint += new PaintEventHandler(findToolStripMenuItem_Paint);
            // 
            // findReplaceToolStripMenuItem
            // 
            findReplaceToolStripMenuItem.Name = "findReplaceToolStripMenuItem";
            findReplaceToolStripMenuItem.Size = new Size(145, 22);
            findReplaceToolStripMenuItem.Text = "Find && Replace";
            findReplaceToolStripMenuItem.Click += new EventHandler(findReplaceToolStripMenuItem_Click);
            findReplaceToolStripMenuItem.Paint += new PaintEventHandler(findReplaceToolStripMenuItem_Paint);
            // 
            // toolStripMenuItem19
            // 
            toolStripMenuItem19.Name = "toolStripMenuItem19";
            toolStripMenuItem19.Size = new Size(142, 6);
            // 
            // chooseStyleToolStripMenuItem
            // 
            chooseStyleToolStripMenuItem.Name = "chooseStyleToolStripMenuItem";
            chooseStyleToolStripMenuItem.Size = new Size(145, 22);
            chooseStyleToolStripMenuItem.Text = "Choose style";
            chooseStyleToolStripMenuItem.Click += new EventHandler(chooseStyleToolStripMenuItem_Click);
            // 
            // toolStripMenuItem20
            // 
            toolStripMenuItem20.Name = "toolStripMenuItem20";
            toolStripMenuItem20.Size = new Size(142, 6);
            // 
            // exportMHTTSMI
            // 
            exportMHTTSMI.Name = "exportMHTTSMI";
            exportMHTTSMI.Size = new Size(145, 22);
            exportMHTTSMI.Text = "Export MHT";
            exportMHTTSMI.Click += new EventHandler(exportMHTTSMI_Click);
            // 
            // toolStripMenuItem18
            // 
            toolStripMenuItem18.Name = "toolStripMenuItem18";
            toolStripMenuItem18.Size = new Size(142, 6);
            // 
            // settingsToolStripMenuItem
            // 
            settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            settingsToolStripMenuItem.Size = new Size(145, 22);
            settingsToolStripMenuItem.Text = "Settings";
            settingsToolStripMenuItem.Click += new EventHandler(settingsToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip1.Location = new Point(0, 24);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.RenderMode = ToolStripRenderMode.System;
            toolStrip1.Size = new Size(792, 25);
            toolStrip1.TabIndex = 2;
            toolStrip1.Text = "toolStrip1";
            // 
            // toolStrip2
            // 
            toolStrip2.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip2.Items.AddRange(new ToolStripItem[] {
                sizeTSDDB,
                colorTSDDB,
                toolStripSeparator3,
                boldTSB,
                italicTSB,
                underTSB,
                strikeTSB,
                supTSB,
                subTSB,
                ttTSB,
                toolStripSeparator4,
                leftTSB,
                centerTSB,
                rightTSB,
                toolStripSeparator5,
                hrTSB,
                moveTSB,
                toolStripSeparator6,
                autotableTSB,
                tableTSB,
                headTSB,
                rowTSB,
                cellTSB,
                toolStripSeparator9,
                listTSB,
                toolStripSeparator7,
                urlTSB,
                emailTSB,
                imgTSB,
                spoilerTSB,
                toolStripSeparator8,
                codeTSB,
                quoteTSB});
            toolStrip2.Location = new Point(0, 49);
            toolStrip2.Name = "toolStrip2";
            toolStrip2.RenderMode = ToolStripRenderMode.System;
            toolStrip2.Size = new Size(792, 25);
            toolStrip2.TabIndex = 3;
            toolStrip2.Text = "toolStrip2";
            // 
            // sizeTSDDB
            // 
            sizeTSDDB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            sizeTSDDB.DropDownItems.AddRange(new ToolStripItem[] {
                size8TSMI,
                size10TSMI,
                size12TSMI,
                size14TSMI,
                toolStripMenuItem3,
                moreSizeTSMI});
            sizeTSDDB.Image = global::BBCeditor.Properties.Resources.fam_size;
            sizeTSDDB.ImageTransparentColor = Color.Magenta;
            sizeTSDDB.Name = "sizeTSDDB";
            sizeTSDDB.Size = new Size(29, 22);
            sizeTSDDB.Tag = "size";
            sizeTSDDB.Text = "Size";
            // 
            // size8TSMI
            // 
            size8TSMI.Name = "size8TSMI";
            size8TSMI.Size = new Size(110, 28);
            size8TSMI.Tag = "size=8";
            size8TSMI.Text = "8";
            size8TSMI.Click += new EventHandler(size8TSMI_Click);
            // 
            // size10TSMI
            // 
            size10TSMI.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            size10TSMI.Name = "size10TSMI";
            size10TSMI.Size = new Size(110, 28);
            size10TSMI.Tag = "size=10";
            size10TSMI.Text = "10";
            size10TSMI.Click += new EventHandler(size8TSMI_Click);
            // 
            // size12TSMI
            // 
            size12TSMI.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            size12TSMI.Name = "size12TSMI";
            size12TSMI.Size = new Size(110, 28);
            size12TSMI.Tag = "size=12";
            size12TSMI.Text = "12";
            size12TSMI.Click += new EventHandler(size8TSMI_Click);
            // 
            // size14TSMI
            // 
            size14TSMI.Font = new Font("Tahoma", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            size14TSMI.Name = "size14TSMI";
            size14TSMI.Size = new Size(110, 28);
            size14TSMI.Tag = "size=14";
            size14TSMI.Text = "14";
            size14TSMI.Click += new EventHandler(size8TSMI_Click);
            // 
            // toolStripMenuItem3
            // 
            toolStripMenuItem3.Name = "toolStripMenuItem3";
            toolStripMenuItem3.Size = new Size(107, 6);
            // 
            // moreSizeTSMI
            // 
            moreSizeTSMI.Name = "moreSizeTSMI";
            moreSizeTSMI.Size = new Size(110, 28);
            moreSizeTSMI.Text = "More...";
            moreSizeTSMI.Click += new EventHandler(moreSizeTSMI_Click);
            // 
            // colorTSDDB
            // 
            colorTSDDB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            colorTSDDB.DropDownItems.AddRange(new ToolStripItem[] {
                blackTSMI,
                blackSepToolStripMenuItem,
                beigeToolStripMenuItem,
                blueTSMI,
                brownTSMI,
                greenTSMI,
                limegreenTSMI,
                maroonTSMI,
                navyTSMI,
                orangeTSMI,
                pinkTSMI,
                purpleTSMI,
                redTSMI,
                tealTSMI,
                yellowTSMI,
                toolStripMenuItem2,
                moreColorTSMI});
            colorTSDDB.Image = global::BBCeditor.Properties.Resources.fam_color;
            colorTSDDB.ImageTransparentColor = Color.Magenta;
            colorTSDDB.Name = "colorTSDDB";
            colorTSDDB.Size = new Size(29, 22);
            colorTSDDB.Tag = "color";
            colorTSDDB.Text = "Color";
            // 
            // blackTSMI
            // 
            blackTSMI.Name = "blackTSMI";
            blackTSMI.Size = new Size(127, 22);
            blackTSMI.Tag = "color=black";
            blackTSMI.Text = "Black";
            blackTSMI.Click += new EventHandler(size8TSMI_Click);
            // 
            // blackSepToolStripMenuItem
            // 
            blackSepToolStripMenuItem.Name = "blackSepToolStripMenuItem";
            blackSepToolStripMenuItem.Size = new Size(124, 6);
            // 
            // beigeToolStripMenuItem
            // 
            beigeToolStripMenuItem.ForeColor = Color.Beige;
            beigeToolStripMenuItem.Name = "beigeToolStripMenuItem";
            beigeToolStripMenuItem.Size = new Size(127, 22);
            beigeToolStripMenuItem.Tag = "color=beige";
            beigeToolStripMenuItem.Text = "Beige";
            beigeToolStripMenuItem.Click += new EventHandler(size8TSMI_Click);
            // 
            // blueTSMI
            // 
            blueTSMI.ForeColor = Color.Blue;
            blueTSMI.Name = "blueTSMI";
            blueTSMI.Size = new Size(127, 22);
            blueTSMI.Tag = "color=blue";
            blueTSMI.Text = "Blue";
            blueTSMI.Click += new EventHandler(size8TSMI_Click);
            // 
            // brownTSMI
            // 
            brownTSMI.ForeColor = Color.Brown;
            brownTSMI.Name = "brownTSMI";
            brownTSMI.Size = new Size(127, 22);
            brownTSMI.Tag = "color=brown";
            brownTSMI.Text = "Brown";
            brownTSMI.Click += new EventHandler(size8TSMI_Click);
            // 
            // greenTSMI
            // 
            greenTSMI.ForeColor = Color.Green;
            greenTSMI.Name = "greenTSMI";
            greenTSMI.Size = new Size(127, 22);
            greenTSMI.Tag = "color=green";
            greenTSMI.Text = "Green";
            greenTSMI.Click += new EventHandler(size8TSMI_Click);
            // 
            // limegreenTSMI
            // 
            limegreenTSMI.ForeColor = Color.LimeGreen;
            limegreenTSMI.Name = "limegreenTSMI";
            limegreenTSMI.Size = new Size(127, 22);
            limegreenTSMI.Tag = "color=limegreen";
            limegreenTSMI.Text = "Lime Green";
            limegreenTSMI.Click += new EventHandler(size8TSMI_Click);
            // 
            // maroonTSMI
            // 
            maroonTSMI.ForeColor = Color.Maroon;
            maroonTSMI.Name = "maroonTSMI";
            maroonTSMI.Size = new Size(127, 22);
            maroonTSMI.Tag = "color=maroon";
            maroonTSMI.Text = "Maroon";
            maroonTSMI.Click += new EventHandler(size8TSMI_Click);
            // 
            // navyTSMI
            // 
            navyTSMI.ForeColor = Color.Navy;
            navyTSMI.Name = "navyTSMI";
            navyTSMI.Size = new Size(127, 22);
            navyTSMI.Tag = "color=navy";
            navyTSMI.Text = "Navy";
            navyTSMI.Click += new EventHandler(size8TSMI_Click);
            // 
            // orangeTSMI
            // 
            orangeTSMI.ForeColor = Color.Orange;
            orangeTSMI.Name = "orangeTSMI";
            orangeTSMI.Size = new Size(127, 22);
            orangeTSMI.Tag = "color=orange";
            orangeTSMI.Text = "Orange";
            orangeTSMI.Click += new EventHandler(size8TSMI_Click);
            // 
            // pinkTSMI
            // 
            pinkTSMI.ForeColor = Color.Pink;
            pinkTSMI.Name = "pinkTSMI";
            pinkTSMI.Size = new Size(127, 22);
            pinkTSMI.Tag = "color=pink";
            pinkTSMI.Text = "Pink";
            pinkTSMI.Click += new EventHandler(size8TSMI_Click);
            // 
            // purpleTSMI
            // 
            purpleTSMI.ForeColor = Color.Purple;
            purpleTSMI.Name = "purpleTSMI";
            purpleTSMI.Size = new Size(127, 22);
            purpleTSMI.Tag = "color=purple";
            purpleTSMI.Text = "Purple";
            purpleTSMI.Click += new EventHandler(size8TSMI_Click);
            // 
            // redTSMI
            // 
            redTSMI.ForeColor = Color.Red;
            redTSMI.Name = "redTSMI";
            redTSMI.Size = new Size(127, 22);
            redTSMI.Tag = "color=red";
            redTSMI.Text = "Red";
            redTSMI.Click += new EventHandler(size8TSMI_Click);
            // 
            // tealTSMI
            // 
            tealTSMI.ForeColor = Color.Teal;
            tealTSMI.Name = "tealTSMI";
            tealTSMI.Size = new Size(127, 22);
            tealTSMI.Tag = "color=teal";
            tealTSMI.Text = "Teal";
            tealTSMI.Click += new EventHandler(size8TSMI_Click);
            // 
            // yellowTSMI
            // 
            yellowTSMI.ForeColor = Color.Yellow;
            yellowTSMI.Name = "yellowTSMI";
            yellowTSMI.Size = new Size(127, 22);
            yellowTSMI.Tag = "color=yellow";
            yellowTSMI.Text = "Yellow";
            yellowTSMI.Click += new EventHandler(size8TSMI_Click);
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new Size(124, 6);
            // 
            // moreColorTSMI
            // 
            moreColorTSMI.Name = "moreColorTSMI";
            moreColorTSMI.Size = new Size(127, 22);
            moreColorTSMI.Text = "More...";
            moreColorTSMI.Click += new EventHandler(moreColorTSMI_Click);
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(6, 25);
            // 
            // boldTSB
            // 
            boldTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            boldTSB.Image = global::BBCeditor.Properties.Resources.fam_bold;
            boldTSB.ImageTransparentColor = Color.Magenta;
            boldTSB.Name = "boldTSB";
            boldTSB.Size = new Size(23, 22);
            boldTSB.Tag = "b";
            boldTSB.Text = "Bold";
            boldTSB.Click += new EventHandler(boldTSB_Click);
            // 
            // italicTSB
            // 
            italicTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            italicTSB.Image = global::BBCeditor.Properties.Resources.fam_italic;
            italicTSB.ImageTransparentColor = Color.Magenta;
            italicTSB.Name = "italicTSB";
            italicTSB.Size = new Size(23, 22);
            italicTSB.Tag = "i";
            italicTSB.Text = "Italic";
            italicTSB.Click += new EventHandler(boldTSB_Click);
            // 
            // underTSB
            // 
            underTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            underTSB.Image = global::BBCeditor.Properties.Resources.fam_underline;
            underTSB.ImageTransparentColor = Color.Magenta;
            underTSB.Name = "underTSB";
            underTSB.Size = new Size(23, 22);
            underTSB.Tag = "u";
            underTSB.Text = "Underline";
            underTSB.Click += new EventHandler(boldTSB_Click);
            // 
            // strikeTSB
            // 
            strikeTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            strikeTSB.Image = global::BBCeditor.Properties.Resources.fam_strike;
            strikeTSB.ImageTransparentColor = Color.Magenta;
            strikeTSB.Name = "strikeTSB";
            strikeTSB.Size = new Size(23, 22);
            strikeTSB.Tag = "s";
            strikeTSB.Text = "Strike";
            strikeTSB.Click += new EventHandler(boldTSB_Click);
            // 
            // supTSB
            // 
            supTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            supTSB.Image = global::BBCeditor.Properties.Resources.fam_superscript;
            supTSB.ImageTransparentColor = Color.Magenta;
            supTSB.Name = "supTSB";
            supTSB.Size = new Size(23, 22);
            supTSB.Tag = "sup";
            supTSB.Text = "Sup";
            supTSB.Click += new EventHandler(boldTSB_Click);
            // 
            // subTSB
            // 
            subTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            subTSB.Image = global::BBCeditor.Properties.Resources.fam_subscript;
            subTSB.ImageTransparentColor = Color.Magenta;
            subTSB.Name = "subTSB";
            subTSB.Size = new Size(23, 22);
            subTSB.Tag = "sub";
            subTSB.Text = "Sub";
            subTSB.Click += new EventHandler(boldTSB_Click);
            // 
            // ttTSB
            // 
            ttTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ttTSB.Image = global::BBCeditor.Properties.Resources.fam_tt;
            ttTSB.ImageTransparentColor = Color.Magenta;
            ttTSB.Name = "ttTSB";
            ttTSB.Size = new Size(23, 22);
            ttTSB.Tag = "tt";
            ttTSB.Text = "TT";
            ttTSB.Click += new EventHandler(boldTSB_Click);
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(6, 25);
            // 
            // leftTSB
            // 
            leftTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            leftTSB.Image = global::BBCeditor.Properties.Resources.fam_align_left;
            leftTSB.ImageTransparentColor = Color.Magenta;
            leftTSB.Name = "leftTSB";
            leftTSB.Size = new Size(23, 22);
            leftTSB.Tag = "left";
            leftTSB.Text = "Left";
            leftTSB.Click += new EventHandler(boldTSB_Click);
            // 
            // centerTSB
            // 
            centerTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            centerTSB.Image = global::BBCeditor.Properties.Resources.fam_align_center;
            centerTSB.ImageTransparentColor = Color.Magenta;
            centerTSB.Name = "centerTSB";
            centerTSB.Size = new Size(23, 22);
            centerTSB.Tag = "center";
            centerTSB.Text = "Center";
            centerTSB.Click += new EventHandler(boldTSB_Click);
            // 
            // rightTSB
            // 
            rightTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            rightTSB.Image = global::BBCeditor.Properties.Resources.fam_align_right;
            rightTSB.ImageTransparentColor = Color.Magenta;
            rightTSB.Name = "rightTSB";
            rightTSB.Size = new Size(23, 22);
            rightTSB.Tag = "right";
            rightTSB.Text = "Right";
            rightTSB.Click += new EventHandler(boldTSB_Click);
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new Size(6, 25);
            // 
            // hrTSB
            // 
            hrTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            hrTSB.Image = global::BBCeditor.Properties.Resources.fam_horizontal;
            hrTSB.ImageTransparentColor = Color.Magenta;
            hrTSB.Name = "hrTSB";
            hrTSB.Size = new Size(23, 22);
            hrTSB.Tag = "hr";
            hrTSB.Text = "hr";
            hrTSB.ToolTipText = "Horizontal line";
            hrTSB.Click += new EventHandler(hrTSB_Click);
            // 
            // moveTSB
            // 
            moveTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            moveTSB.Image = global::BBCeditor.Properties.Resources.fam_marquee;
            moveTSB.ImageTransparentColor = Color.Magenta;
            moveTSB.Name = "moveTSB";
            moveTSB.Size = new Size(23, 22);
            moveTSB.Tag = "move";
            moveTSB.Text = "Move (marquee)";
            moveTSB.Click += new EventHandler(boldTSB_Click);
            // 
            // toolStripSeparator6
            // 
            toolStripSeparator6.Name = "toolStripSeparator6";
            toolStripSeparator6.Size = new Size(6, 25);
            // 
            // autotableTSB
            // 
            autotableTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            autotableTSB.Image = global::BBCeditor.Properties.Resources.fam_table_auto;
            autotableTSB.ImageTransparentColor = Color.Magenta;
            autotableTSB.Name = "autotableTSB";
            autotableTSB.Size = new Size(23, 22);
            autotableTSB.Tag = "table";
            autotableTSB.Text = "Auto-table";
            autotableTSB.Click += new EventHandler(autotableTSB_Click);
            // 
            // tableTSB
            // 
            tableTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tableTSB.Image = global::BBCeditor.Properties.Resources.fam_table;
            tableTSB.ImageTransparentColor = Color.Magenta;
            tableTSB.Name = "tableTSB";
            tableTSB.Size = new Size(23, 22);
            tableTSB.Tag = "table";
            tableTSB.Text = "Table";
            tableTSB.Click += new EventHandler(boldTSB_Click);
            // 
            // headTSB
            // 
            headTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            headTSB.Image = global::BBCeditor.Properties.Resources.fam_table_head;
            headTSB.ImageTransparentColor = Color.Magenta;
            headTSB.Name = "headTSB";
            headTSB.Size = new Size(23, 22);
            headTSB.Tag = "th";
            headTSB.Text = "Head";
            headTSB.Click += new EventHandler(boldTSB_Click);
            // 
            // rowTSB
            // 
            rowTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            rowTSB.Image = global::BBCeditor.Properties.Resources.fam_table_row;
            rowTSB.ImageTransparentColor = Color.Magenta;
            rowTSB.Name = "rowTSB";
            rowTSB.Size = new Size(23, 22);
            rowTSB.Tag = "tr";
            rowTSB.Text = "Row";
            rowTSB.Click += new EventHandler(boldTSB_Click);
            // 
            // cellTSB
            // 
            cellTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            cellTSB.Image = global::BBCeditor.Properties.Resources.fam_table_col;
            cellTSB.ImageTransparentColor = Color.Magenta;
            cellTSB.Name = "cellTSB";
            cellTSB.Size = new Size(23, 22);
            cellTSB.Tag = "td";
            cellTSB.Text = "Column";
            cellTSB.Click += new EventHandler(boldTSB_Click);
            // 
            // toolStripSeparator9
            // 
            toolStripSeparator9.Name = "toolStripSeparator9";
            toolStripSeparator9.Size = new Size(6, 25);
            // 
            // listTSB
            // 
            listTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            listTSB.Image = global::BBCeditor.Properties.Resources.fam_list;
            listTSB.ImageTransparentColor = Color.Magenta;
            listTSB.Name = "listTSB";
            listTSB.Size = new Size(23, 22);
            listTSB.Tag = "list";
            listTSB.Text = "List";
            listTSB.Click += new EventHandler(listTSB_Click);
            // 
            // toolStripSeparator7
            // 
            toolStripSeparator7.Name = "toolStripSeparator7";
            toolStripSeparator7.Size = new Size(6, 25);
            // 
            // urlTSB
            // 
            urlTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            urlTSB.Image = global::BBCeditor.Properties.Resources.fam_url;
            urlTSB.ImageTransparentColor = Color.Magenta;
            urlTSB.Name = "urlTSB";
            urlTSB.Size = new Size(23, 22);
            urlTSB.Tag = "url";
            urlTSB.Text = "URL";
            urlTSB.Click += new EventHandler(urlTSB_Click);
            // 
            // emailTSB
            // 
            emailTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            emailTSB.Image = global::BBCeditor.Properties.Resources.fam_email;
            emailTSB.ImageTransparentColor = Color.Magenta;
            emailTSB.Name = "emailTSB";
            emailTSB.Size = new Size(23, 22);
            emailTSB.Tag = "email";
            emailTSB.Text = "Email";
            emailTSB.Click += new EventHandler(boldTSB_Click);
            // 
            // imgTSB
            // 
            imgTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            imgTSB.Image = global::BBCeditor.Properties.Resources.fam_img;
            imgTSB.ImageTransparentColor = Color.Magenta;
            imgTSB.Name = "imgTSB";
            imgTSB.Size = new Size(23, 22);
            imgTSB.Tag = "img";
            imgTSB.Text = "Image";
            imgTSB.Click += new EventHandler(imgTSB_Click);
            // 
            // spoilerTSB
            // 
            spoilerTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            spoilerTSB.Image = global::BBCeditor.Properties.Resources.fam_spoiler;
            spoilerTSB.ImageTransparentColor = Color.Magenta;
            spoilerTSB.Name = "spoilerTSB";
            spoilerTSB.Size = new Size(23, 22);
            spoilerTSB.Tag = "spoiler";
            spoilerTSB.Text = "Spoiler";
            spoilerTSB.ToolTipText = "Spoiler";
            spoilerTSB.Click += new EventHandler(boldTSB_Click);
            // 
            // toolStripSeparator8
            // 
            toolStripSeparator8.Name = "toolStripSeparator8";
            toolStripSeparator8.Size = new Size(6, 25);
            // 
            // codeTSB
            // 
            codeTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            codeTSB.Image = global::BBCeditor.Properties.Resources.fam_code;
            codeTSB.ImageTransparentColor = Color.Magenta;
            codeTSB.Name = "codeTSB";
            codeTSB.Size = new Size(23, 22);
            codeTSB.Tag = "code";
            codeTSB.Text = "Code";
            codeTSB.Click += new EventHandler(boldTSB_Click);
            // 
            // quoteTSB
            // 
            quoteTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            quoteTSB.Image = global::BBCeditor.Properties.Resources.fam_quote;
            quoteTSB.ImageTransparentColor = Color.Magenta;
            quoteTSB.Name = "quoteTSB";
            quoteTSB.Size = new Size(23, 22);
            quoteTSB.Tag = "quote";
            quoteTSB.Text = "Quote";
            quoteTSB.Click += new EventHandler(boldTSB_Click);
            // 
            // saveFD
            // 
            saveFD.DefaultExt = "bbc";
            saveFD.FileName = "new";
            saveFD.Filter = "BBCeditor files|*.bbc";
            saveFD.Title = "Choose file to save to";
            // 
            // openFD
            // 
            openFD.Filter = "BBCeditor files (*.bbc)|*.bbc|All (*.*)|*.*";
            openFD.Title = "Choose file...";
            // 
            // scSpelling
            // 
            scSpelling.Dictionary = wordsDict;
            scSpelling.PreviewFont = null;
            scSpelling.SettingsIni = "";
            // 
            // wordsDict
            // 
            wordsDict.DictionaryFile = "en-GB.dic";
            // 
            // refreshTimer
            // 
            refreshTimer.Tick += new EventHandler(refreshTimer_Tick);
            // 
            // statusbarStrip
            // 
            statusbarStrip.AutoSize = false;
            statusbarStrip.Items.AddRange(new ToolStripItem[] {
                charsTSStatLab,
                wordsTSStatLab,
                numlockTSStatLab,
                insertTSStatLab,
                capslockTSStatLab,
                linesTSStatLab});
            statusbarStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            statusbarStrip.Location = new Point(0, 344);
            statusbarStrip.Name = "statusbarStrip";
            statusbarStrip.Size = new Size(792, 20);
            statusbarStrip.SizingGrip = false;
            statusbarStrip.TabIndex = 4;
            statusbarStrip.Text = "statusStrip1";
            // 
            // charsTSStatLab
            // 
            charsTSStatLab.DisplayStyle = ToolStripItemDisplayStyle.Text;
            charsTSStatLab.Font = new Font("Tahoma", 8.25F, FontStyle.Italic);
            charsTSStatLab.Margin = new Padding(0, 2, 0, 2);
            charsTSStatLab.Name = "charsTSStatLab";
            charsTSStatLab.Size = new Size(33, 16);
            charsTSStatLab.Text = "chars";
            // 
            // wordsTSStatLab
            // 
            wordsTSStatLab.DisplayStyle = ToolStripItemDisplayStyle.Text;
            wordsTSStatLab.Font = new Font("Tahoma", 8.25F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(238)));
            wordsTSStatLab.Margin = new Padding(0, 2, 0, 2);
            wordsTSStatLab.Name = "wordsTSStatLab";
            wordsTSStatLab.Size = new Size(36, 16);
            wordsTSStatLab.Text = "words";
            // 
            // numlockTSStatLab
            // 
            numlockTSStatLab.Alignment = ToolStripItemAlignment.Right;
            numlockTSStatLab.BorderSides = ToolStripStatusLabelBorderSides.Left;
            numlockTSStatLab.Margin = new Padding(2);
            numlockTSStatLab.Name = "numlockTSStatLab";
            numlockTSStatLab.Size = new Size(33, 16);
            numlockTSStatLab.Text = "NUM";
            // 
            // insertTSStatLab
            // 
            insertTSStatLab.Alignment = ToolStripItemAlignment.Right;
            insertTSStatLab.BorderSides = ToolStripStatusLabelBorderSides.Left;
            insertTSStatLab.DisplayStyle = ToolStripItemDisplayStyle.Text;
            insertTSStatLab.Margin = new Padding(2);
            insertTSStatLab.Name = "insertTSStatLab";
            insertTSStatLab.Size = new Size(28, 16);
            insertTSStatLab.Text = "INS";
            insertTSStatLab.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // capslockTSStatLab
            // 
            capslockTSStatLab.Alignment = ToolStripItemAlignment.Right;
            capslockTSStatLab.BorderSides = ToolStripStatusLabelBorderSides.Left;
            capslockTSStatLab.DisplayStyle = ToolStripItemDisplayStyle.Text;
            capslockTSStatLab.Margin = new Padding(2);
            capslockTSStatLab.Name = "capslockTSStatLab";
            capslockTSStatLab.Size = new Size(37, 16);
            capslockTSStatLab.Text = "CAPS";
            // 
            // linesTSStatLab
            // 
            linesTSStatLab.Font = new Font("Tahoma", 8.25F, FontStyle.Italic);
            linesTSStatLab.Margin = new Padding(0, 2, 0, 2);
            linesTSStatLab.Name = "linesTSStatLab";
            linesTSStatLab.Size = new Size(28, 16);
            linesTSStatLab.Text = "lines";
            // 
            // BBCnotifyIcon
            // 
            BBCnotifyIcon.BalloonTipIcon = ToolTipIcon.Info;
            BBCnotifyIcon.BalloonTipText = "I am hiding here ;)";
            BBCnotifyIcon.BalloonTipTitle = "BBCeditor";
            BBCnotifyIcon.Icon = ((Icon)(resources.GetObject("BBCnotifyIcon.Icon")));
            BBCnotifyIcon.Text = "BBCeditor";
            BBCnotifyIcon.BalloonTipClicked += new EventHandler(BBCnotifyIcon_BalloonTipClicked);
            BBCnotifyIcon.Click += new EventHandler(BBCnotifyIcon_Click);
            // 
            // externalTSMI
            // 
            externalTSMI.Enabled = false;
            externalTSMI.Name = "externalTSMI";
            externalTSMI.Size = new Size(59, 20);
            externalTSMI.Text = "E&xternal";
            // 
            // Form1
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(792, 364);
            this.Controls.Add(panel1);
            this.Controls.Add(statusbarStrip);
            this.Controls.Add(toolStrip2);
            this.Controls.Add(toolStrip1);
            this.Controls.Add(menuStrip1);
            this.DoubleBuffered = true;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = menuStrip1;
            this.Name = "Form1";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "BBCeditor";
            this.FormClosing += new FormClosingEventHandler(Form1_FormClosing);
            this.Load += new EventHandler(Form1_Load);
            this.ResumeLayout(false);
            this.Resize += new EventHandler(Form1_Resize);
            panel1.ResumeLayout(false);
            mainSplit.Panel1.ResumeLayout(false);
            mainSplit.Panel2.ResumeLayout(false);
            mainSplit.ResumeLayout(false);
            splitposCMS.ResumeLayout(false);
            codeCMS.ResumeLayout(false);
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            toolStrip2.ResumeLayout(false);
            toolStrip2.PerformLayout();
            statusbarStrip.ResumeLayout(false);
            statusbarStrip.PerformLayout();
            this.PerformLayout();
        }
    }
}

/*
 * Declares the main editor window's controls and the state behind them, and releases the window's
 * components when it is disposed. The controls are a menu strip, two tool strips of formatting
 * buttons and drop-downs (colors, sizes, alignment, lists, tables, links, code, quote, spoiler), a
 * RichTextBox for markup, a WebBrowser for preview, a status strip of counters and key-state
 * labels, file and color dialogs, context menus, a timer, a tray icon and NetSpell spelling
 * objects. Plain fields hold per-window state, and static fields hold state shared by every
 * instance of the form.
 */
using System.Windows.Forms;
using System.Resources;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using NetSpell.SpellChecker;
using NetSpell.SpellChecker.Dictionary;

namespace BBCeditor
{
	public partial class Form1 : Form
	{
		private Panel panel1;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem fileToolStripMenuItem;
		private ToolStripMenuItem editToolStripMenuItem;
		private ToolStrip toolStrip1;
		private SplitContainer mainSplit;
		private WebBrowser previewWB;
		private ToolStripButton refreshTSB;
		private ToolStripMenuItem newToolStripMenuItem;
		private ToolStripMenuItem openToolStripMenuItem;
		private ToolStripMenuItem saveToolStripMenuItem;
		private ToolStripMenuItem saveAsToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem exitToolStripMenuItem;
		private ToolStrip toolStrip2;
		private ToolStripButton newTSB;
		private ToolStripButton openTSB;
		private ToolStripButton saveTSB;
		private ToolStripButton saveasTSB;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripDropDownButton colorTSDDB;
		private ToolStripMenuItem blackTSMI;
		private ToolStripSeparator blackSepToolStripMenuItem;
		private ToolStripMenuItem beigeToolStripMenuItem;
		private ToolStripMenuItem blueTSMI;
		private ToolStripMenuItem brownTSMI;
		private ToolStripMenuItem greenTSMI;
		private ToolStripMenuItem limegreenTSMI;
		private ToolStripMenuItem maroonTSMI;
		private ToolStripMenuItem navyTSMI;
		private ToolStripMenuItem orangeTSMI;
		private ToolStripMenuItem pinkTSMI;
		private ToolStripMenuItem purpleTSMI;
		private ToolStripMenuItem redTSMI;
		private ToolStripMenuItem tealTSMI;
		private ToolStripMenuItem yellowTSMI;
		private ToolStripSeparator toolStripMenuItem2;
		private ToolStripMenuItem moreColorTSMI;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripButton boldTSB;
		private ToolStripButton italicTSB;
		private ToolStripButton underTSB;
		private ToolStripButton strikeTSB;
		private ToolStripButton supTSB;
		private ToolStripButton subTSB;
		private ToolStripButton ttTSB;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripButton leftTSB;
		private ToolStripButton centerTSB;
		private ToolStripButton rightTSB;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripButton hrTSB;
		private ToolStripButton moveTSB;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripButton listTSB;
		private ToolStripSeparator toolStripSeparator7;
		private ToolStripButton urlTSB;
		private ToolStripButton emailTSB;
		private ToolStripButton imgTSB;
		private ToolStripButton tableTSB;
		private ToolStripButton rowTSB;
		private ToolStripButton cellTSB;
		private ToolStripSeparator toolStripSeparator9;
		private ToolStripSeparator toolStripSeparator8;
		private ToolStripButton codeTSB;
		private ToolStripButton quoteTSB;
		private ToolStripDropDownButton sizeTSDDB;
		private ToolStripMenuItem size8TSMI;
		private ToolStripMenuItem size10TSMI;
		private ToolStripMenuItem size12TSMI;
		private ToolStripMenuItem size14TSMI;
		private ToolStripSeparator toolStripMenuItem3;
		private ToolStripMenuItem moreSizeTSMI;
		private ToolStripButton headTSB;
		private ToolStripButton autotableTSB;
		/// <summary>
		/// A single color dialog held as a field, so one instance serves every request for a custom
		/// color, not a new dialog per request.
		/// </summary>
		private ColorDialog colorDlg;
		private ToolStripButton backBtn;
		private SaveFileDialog saveFD;
		private OpenFileDialog openFD;
		private ToolStripMenuItem cutToolStripMenuItem;
		private ToolStripMenuItem copyToolStripMenuItem;
		private ToolStripMenuItem pasteToolStripMenuItem;
		private ToolStripMenuItem pastePlainTextToolStripMenuItem;
		private ToolStripMenuItem codeToolStripMenuItem;
		private ToolStripMenuItem quoteToolStripMenuItem;
		private ToolStripMenuItem plainTextToolStripMenuItem;
		private ToolStripMenuItem plainTextCodeTSMI;
		private ToolStripMenuItem plainTextQuoteTSMI;
		private ToolStripSeparator toolStripMenuItem4;
		private ToolStripMenuItem selectAllToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem5;
		private ToolStripMenuItem listToolStripMenuItem;
		private ToolStripMenuItem plainTextListToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem6;
		private ToolStripMenuItem removeTagsFromSelectionToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem7;
		private ToolStripMenuItem makecodeTSMI;
		private ToolStripMenuItem makequoteTSMI;
		private ToolStripMenuItem makelistTSMI;
		private ToolStripMenuItem formatAsToolStripMenuItem;
		private ContextMenuStrip codeCMS;
		private ToolStripMenuItem cutToolStripMenuItem1;
		private ToolStripMenuItem copyToolStripMenuItem1;
		private ToolStripMenuItem pasteToolStripMenuItem1;
		private ToolStripMenuItem pasteAsToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem8;
		private ToolStripMenuItem selectAllToolStripMenuItem1;
		private ToolStripSeparator removeTagsSepToolStripMenuItem;
		private ToolStripMenuItem removeTagsToolStripMenuItem1;
		private ToolStripSeparator toolStripMenuItem9;
		private ToolStripMenuItem formatAsToolStripMenuItem1;
		private ToolStripMenuItem codeToolStripMenuItem1;
		private ToolStripMenuItem listToolStripMenuItem1;
		private ToolStripMenuItem quoteToolStripMenuItem1;
		private ToolStripSeparator toolStripMenuItem10;
		private ToolStripMenuItem plainTextToolStripMenuItem1;
		private ToolStripMenuItem plainTextCodeToolStripMenuItem;
		private ToolStripMenuItem plainTextListToolStripMenuItem1;
		private ToolStripMenuItem plainTextQuoteToolStripMenuItem;
		private ToolStripMenuItem codeToolStripMenuItem2;
		private ToolStripMenuItem listToolStripMenuItem2;
		private ToolStripMenuItem quoteToolStripMenuItem2;
		private ToolStripMenuItem helpTSMI;
		private ToolStripButton spoilerTSB;
		private ToolStripButton spellTSB;
		/// <summary>
		/// NetSpell spell-checking object; it is paired with the WordDictionary below, which holds
		/// the word list it checks against.
		/// </summary>
		private Spelling scSpelling;
		private WordDictionary wordsDict;
		private ToolStripSeparator toolStripSeparator10;
		private ToolStripMenuItem toolsToolStripMenuItem;
		private ToolStripMenuItem settingsToolStripMenuItem;
		private ToolStripMenuItem aboutBBCeditorToolStripMenuItem;
		private ToolStripMenuItem shortcutsToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem11;
		/// <summary>
		/// A WinForms timer raises Tick on the UI thread, so its handler can touch the text box and
		/// browser directly without Invoke.
		/// </summary>
		private Timer refreshTimer;
		/// <summary>
		/// Context menu whose items are named for splitter positions from 20 to 80 in steps of ten.
		/// </summary>
		private ContextMenuStrip splitposCMS;
		private ToolStripMenuItem split20TSMI;
		private ToolStripMenuItem split30TSMI;
		private ToolStripMenuItem split40TSMI;
		private ToolStripMenuItem split50TSMI;
		private ToolStripMenuItem split60TSMI;
		private ToolStripMenuItem split70TSMI;
		private ToolStripMenuItem split80TSMI;
		private ToolStripMenuItem recentTSMI;
		private ToolStripSeparator toolStripMenuItem12;
		private ToolStripMenuItem exportMHTTSMI;
		private ToolStripSeparator toolStripMenuItem19;
		/// <summary>
		/// Internal rather than private, so other classes in the same assembly can read and change
		/// the editor text directly.
		/// </summary>
		internal RichTextBox codeTB;
		private ToolStripMenuItem findToolStripMenuItem;
		private ToolStripMenuItem findReplaceToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem18;
		private StatusStrip statusbarStrip;
		private ToolStripStatusLabel charsTSStatLab;
		private ToolStripStatusLabel wordsTSStatLab;
		private ToolStripStatusLabel capslockTSStatLab;
		private ToolStripStatusLabel insertTSStatLab;
		private ToolStripStatusLabel numlockTSStatLab;
		private ToolStripStatusLabel linesTSStatLab;
		private ToolStripMenuItem chooseStyleToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem20;
		private NotifyIcon BBCnotifyIcon;
		private ToolStripMenuItem externalTSMI;
		/// <summary>
		/// Static, so one value is shared by every Form1 instance and static members can reach it
		/// without an instance.
		/// </summary>
		private static string _path;
		private string _filename;
		private bool _ismenukey;
		/// <summary>
		/// A Point is a struct, so before any assignment it holds (0, 0), not null.
		/// </summary>
		private Point scr_pos;
		/// <summary>
		/// Static like _path: every Form1 instance shares one Settings object, so a change through
		/// one window is seen by all.
		/// </summary>
		private static Settings _sett;
		private Spelling spelling;
		/// <summary>
		/// A bool field starts as false, so a new window starts out unchanged until code sets this
		/// flag.
		/// </summary>
		private bool _ischanged;
		/// <summary>
		/// There is no field initializer, so the list is null until assigned; any use before that
		/// throws NullReferenceException.
		/// </summary>
		private List<string> _recentfiles;
		private ListBox _sniplist;
		/// <summary>
		/// An int field, so it starts at 0 until assigned.
		/// </summary>
		private int _overresult;
		/// <summary>
		/// Static list shared by all instances; it stays null until some code assigns it.
		/// </summary>
		private static List<CustomButton> _custombtnslist;
		private string _codetoparse;
		private ParserStarter ps;
		/// <summary>
		/// Static, so a single BackgroundWorker reference is shared by every Form1 instance rather
		/// than one per window.
		/// </summary>
		private static BackgroundWorker bw;
		private UndoRedoClass urc;

		/// <summary>
		/// Standard dispose pattern: disposing is true for an explicit Dispose call and false for a
		/// finalizer call. Managed objects are released only when it is true, because during
		/// finalization they may already have been collected.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// components is null when no component needing a container was created; the check
			// avoids a NullReferenceException in that case.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			// Runs in both the true and false cases and comes last, so the Form base class frees
			// its own resources and window handle after the contained components.
			base.Dispose(disposing);
		}
	}
}

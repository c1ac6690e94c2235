/*
 * Keeps the editor's preferences in memory and moves them to and from a config.ini file in the
 * program folder through an IniFile wrapper. The constructor fills in defaults and creates empty
 * lists. ReadSettings overwrites most fields from the ini, passing a default for each key, and
 * SaveSettings writes them back in General, Appearance, DragDrop, SpellCheck, Buttons, Snippets
 * and ExternalApps sections. SaveSize, SaveRecent and SaveLastCss write only their own keys, and
 * ReadRecent depends on RecentMax, so it returns entries only after ReadSettings has run. The
 * remaining helpers convert program-relative paths to a %APP_PATH% form and back, and expand date
 * tokens in a new file name before stripping a set of characters from it.
 */
using System;
using System.IO;
using System.Globalization;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BBCeditor
{
    /// <summary>
    /// All state lives in the private fields below, and the properties pass values through with no
    /// checks. Values a caller sets are therefore saved as given, except for the MaxUndo floor in
    /// SaveSettings and null lists, whose sections SaveSettings then leaves untouched.
    /// </summary>
    public class Settings
    {
        //ini settings class

        private IniFile _inifile;

        //General

        private Int32 _urlhandling;
        private String _fontname;
        private Int32 _fontsize;
        private Boolean _themein;
        private String _themecustfold;
        private Int32 _btnimgsize;
        private Boolean _igdigits;
        private Boolean _igupper;
        private Boolean _ightml;
        private Int32 _sugmax;
        private String _dicfile;
        /// <summary>
        /// Public field rather than a property. The constructor creates it empty, ReadSettings
        /// appends one entry per numbered button, and SaveSettings writes it back, so list index i
        /// maps to the ini key prefix i+1.
        /// </summary>
        public List<CustomButton> buttons;
        /// <summary>
        /// Only mirrors the button count while reading or writing: ReadSettings takes it from
        /// BtnCount, and SaveSettings resets it to buttons.Count before writing.
        /// </summary>
        private Int32 _btncount;
        private String _savefilename;
        private Int32 _reftype;
        private Int32 _refsec;
        private Boolean _sizesave;
        private Boolean _sizeismax;
        private Int32 _sizewidth;
        private Int32 _sizeheight;
        private Int32 _sizesplitpos;
        private Int32 _posx;
        private Int32 _posy;
        private Boolean _mintray;
        private Boolean _minescape;
        private Boolean _minsave;
        /// <summary>
        /// Semicolon-terminated extension list, as in the default "bbc;". ReadSettings makes sure
        /// "bbc;" is in it whatever the ini holds.
        /// </summary>
        private String _bbcext;
        private Boolean _askforsave;
        private Boolean _askonexit;
        private String _txtext;
        private String _codeext;
        private String _quoteext;
        private Boolean _csvastable;
        private String _csvsep;
        /// <summary>
        /// Assigned only in the constructor and never read from or written to the ini. ImgExtension
        /// has no setter, so this list always keeps its default.
        /// </summary>
        private String _imgext;
        private Boolean _recentuse;
        private Int32 _recentmax;
        private Boolean _recentclear;
        private Boolean _fontfix;
        private Boolean _statusbar;
        private List<SnippetItem> _snippets;
        private Boolean _simpleurlmatch;
        private Boolean _newoverwrite;
        private Boolean _altopen;
        /// <summary>
        /// The constructor default uses the %APP_PATH% placeholder, but the ReadSettings fallback
        /// is an empty string, so a missing key leaves this empty after loading.
        /// </summary>
        private String _lastcss;
        private Boolean _useupper;
        private Int32 _maxundo;
        private Boolean _useundo;
        private Boolean _useinline;
        private List<ExternalAppItem> _extapps;

        //Public section

        public Int32 UrlHandling
        {
            set { _urlhandling = value; }
            get { return _urlhandling; }
        }

        public String FontName
        {
            set { _fontname = value; } 
            get { return _fontname; }
        }

        public Int32 FontSize
        {
            set { _fontsize = value; }
            get { return _fontsize; }
        }

        public Boolean ThemeInternal
        {
            set { _themein = value; }
            get { return _themein; }
        }

        public String ThemeCustomFolder
        {
            set { _themecustfold = value; }
            get { return _themecustfold; }
        }

        public Int32 BtnImgSize
        {
            set { _btnimgsize = value; }
            get { return _btnimgsize; }
        }

        public Boolean IgnoreDigits
        {
            set { _igdigits = value; }
            get { return _igdigits; }
        }

        public Boolean IgnoreUpperCase
        {
            set { _igupper = value; }
            get { return _igupper; }
        }

        public Boolean IgnoreHtml
        {
            set { _ightml = value; }
            get { return _ightml; }
        }

        public Int32 SuggestionsMax
        {
            set { _sugmax = value; }
            get { return _sugmax; }
        }

        public String DicFile
        {
            set { _dicfile = value; }
            get { return _dicfile; }
        }

        public String SaveFileName
        {
            set { _savefilename = value; }
            get { return _savefilename; }
        }

        public Int32 RefreshType
        {
            set { _reftype = value; }
            get { return _reftype; }
        }

        public Int32 RefreshSeconds
        {
            set { _refsec = value; }
            get { return _refsec; }
        }

        public Boolean SizeSave
        {
            set { _sizesave = value; }
            get { return _sizesave; }
        }

        public Boolean SizeIsMax
        {
            set { _sizeismax = value; }
            get { return _sizeismax; }
        }

        public Int32 SizeWidth
        {
            set { _sizewidth = value; }
            get { return _sizewidth; }
        }

        public Int32 SizeHeight
        {
            set { _sizeheight = value; }
            get { return _sizeheight; }
        }

        public Int32 PosX
        {
            set { _posx = value; }
            get { return _posx; }
        }

        public Int32 PosY
        {
            set { _posy = value; }
            get { return _posy; }
        }

        public Int32 SizeSplitterPos
        {
            set { _sizesplitpos = value; }
            get { return _sizesplitpos; }
        }

        public String BbcExtensions
        {
            set { _bbcext = value; }
            get { return _bbcext; }
        }

        public Boolean AskForSave
        {
            set { _askforsave = value; }
            get { return _askforsave; }
        }

        public Boolean AskOnExit
        {
            set { _askonexit = value; }
            get { return _askonexit; }
        }

        public Boolean MinimizeToTray
        {
            set { _mintray = value; }
            get { return _mintray; }
        }

        public Boolean MinimizeOnEscape
        {
            set { _minescape = value; }
            get { return _minescape; }
        }

        public Boolean MinimizeSave
        {
            set { _minsave = value; }
            get { return _minsave; }
        }

        public String TxtExtensions
        {
            set { _txtext = value; }
            get { return _txtext; }
        }

        public String CodeExtension
        {
            set { _codeext = value; }
            get { return _codeext; }
        }

        public String QuoteExtension
        {
            set { _quoteext = value; }
            get { return _quoteext; }
        }

        public Boolean CsvAsTable
        {
            set { _csvastable = value; }
            get { return _csvastable; }
        }

        public String CsvSeparator
        {
            set { _csvsep = value; }
            get { return _csvsep; }
        }

        public String ImgExtension
        {
            get { return _imgext; }
        }

        public Boolean RecentUse
        {
            set { _recentuse = value; }
            get { return _recentuse; }
        }

        public Int32 RecentMax
        {
            set { _recentmax = value; }
            get { return _recentmax; }
        }

        public Boolean RecentClear
        {
            set { _recentclear = value; }
            get { return _recentclear; }
        }

        public Boolean FontFix
        {
            set { _fontfix = value; }
            get { return _fontfix; }
        }

        public Boolean ShowStatusBar
        {
            set { _statusbar = value; }
            get { return _statusbar; }
        }

        public List<SnippetItem> Snippets
        {
            set { _snippets = value; }
            get { return _snippets; }
        }

        public Boolean MatchSimpleUrl
        {
            set { _simpleurlmatch = value; }
            get { return _simpleurlmatch; }
        }

        public String IniPath
        {
            get { return _inifile.Path; }
        }

        public Boolean NewOverwrite
        {
            set { _newoverwrite = value; }
            get { return _newoverwrite; }
        }

        public Boolean UseAltOpenDlg
        {
            set { _altopen = value; }
            get { return _altopen; }
        }

        public string LastUsedCss
        {
            set { _lastcss = value; }
            get { return _lastcss; }
        }

        public Boolean UseUndo
        {
            set { _useundo = value; }
            get { return _useundo; }
        }

        public Boolean UseInline
        {
            set { _useinline = value; }
            get { return _useinline; }
        }

        public Int32 MaxUndo
        {
            set { _maxundo = value; }
            get { return _maxundo; }
        }

        public Boolean UseUpperTags
        {
            set { _useupper = value; }
            get { return _useupper; }
        }

        public List<ExternalAppItem> ExternalApps
        {
            set { _extapps = value;}
            get { return _extapps; }
        }

        /// <summary>
        /// Only builds the ini path and sets defaults. No IniFile getter is called here, so values
        /// from the file arrive only when ReadSettings runs.
        /// </summary>
        public Settings()
        {
            String ini;
            // Cuts the executable path after its last path separator, keeping the trailing separator.
            // The ini file is therefore always looked up in the program's own folder, whatever the
            // working directory is.
            ini = Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar) + 1) + "config.ini";
            _inifile = new IniFile(ini);

            // These defaults hold until ReadSettings runs. Some ReadSettings fallbacks differ from
            // them: a missing key gives SizeSplitterPos -1 instead of 360, and LastUsedCss an
            // empty string instead of the style.css path.
            _fontname = "Courier New";
            _fontsize = 10;
            _themein = true;
            _themecustfold = "";
            _ightml = true;
            _sugmax = 25;
            _dicfile = "";
            _btnimgsize = 16;
            buttons = new List<CustomButton>();
            _savefilename = "new";
            _sizewidth = 800;
            _sizeheight = 391;
            // -50000 is both the default here and the ReadSettings fallback, so a fresh start and
            // an ini without position keys end up with the same coordinates.
            _posx = -50000;
            _posy = -50000;
            _sizesplitpos = 360;
            _bbcext = "bbc;";
            _codeext = "";
            _quoteext = "";
            _csvsep = "\t";
            _imgext = "bmp;gif;ico;jpeg;jpg;png;";
            _snippets = new List<SnippetItem>();
            _altopen = true;
            // Uses the same %APP_PATH% placeholder as ImgPathToVariable and VariableToImgPath.
            // SaveLastCss compares against this exact text and leaves a matching value out of the
            // ini.
            _lastcss = "%APP_PATH%" + Path.DirectorySeparatorChar + "style.css";
            _maxundo = 20;
            _extapps = new List<ExternalAppItem>();
        }

        /// <summary>
        /// Reads every section, with a default for each key. Scalar fields are overwritten, but
        /// buttons, snippets and external apps are appended to the existing lists, so call it once,
        /// while those lists are still the constructor's empty ones.
        /// </summary>
        public void ReadSettings()
        {
            //General
            _urlhandling = _inifile.GetInt32("General", "UrlHandling", 0);
            // Booleans are stored as integers. Through Int32ToBoolean, a stored 2 reads as true
            // and a stored -1 reads as false.
            _simpleurlmatch = Int32ToBoolean(_inifile.GetInt32("General", "MatchSimpleUrl", 0));
            _savefilename = _inifile.GetString("General", "SaveFileName", "new");
            _sizesave = Int32ToBoolean(_inifile.GetInt32("General", "SizeSave", 1));
            // Several keys differ from their property names: SizeMaximized feeds SizeIsMax,
            // InlineMode feeds UseInline, and SugMaxCount feeds SuggestionsMax. A key string
            // changed here without the matching one in SaveSettings would lose that setting on the
            // next load.
            _sizeismax = Int32ToBoolean(_inifile.GetInt32("General", "SizeMaximized", 0));
            _sizewidth = _inifile.GetInt32("General", "SizeWidth", 800);
            _sizeheight = _inifile.GetInt32("General", "SizeHeight", 391);
            // The fallback is -1, not the constructor's 360, so an ini without this key yields -1.
            _sizesplitpos = _inifile.GetInt32("General", "SizeSplitter", -1);
            _posx = _inifile.GetInt32("General", "PositionX", -50000);
            _posy = _inifile.GetInt32("General", "PositionY", -50000);
            // AskOnExit is stored as AskForSaveOnExit. The property called AskForSave is a
            // separate DragDrop setting read further down.
            _askonexit = Int32ToBoolean(_inifile.GetInt32("General", "AskForSaveOnExit", 1));
            _recentuse = Int32ToBoolean(_inifile.GetInt32("General", "RecentUse", 1));
            _recentmax = _inifile.GetInt32("General", "RecentMax", 5);
            _recentclear = Int32ToBoolean(_inifile.GetInt32("General", "RecentClear", 0));
            _newoverwrite = Int32ToBoolean(_inifile.GetInt32("General", "NewOverwrite", 0));
            _altopen = Int32ToBoolean(_inifile.GetInt32("General", "UseAltOpenDlg", 1));
            _lastcss = _inifile.GetString("General", "LastUsedCss", "");
            _useinline = Int32ToBoolean(_inifile.GetInt32("General", "InlineMode", 0));
            _useupper = Int32ToBoolean(_inifile.GetInt32("General", "UseUpperTags", 0));
            // SaveSettings writes these two under [SpellCheck]; [General] stays the fallback for old files.
            _useundo = Int32ToBoolean(_inifile.GetInt32("SpellCheck", "UseUndo", _inifile.GetInt32("General", "UseUndo", 0)));
            // The [General] value, or 20 when that key is also missing, serves as the default for
            // the [SpellCheck] read. With only General MaxUndo=50 the result is 50; with neither
            // key it is 20.
            _maxundo = _inifile.GetInt32("SpellCheck", "MaxUndo", _inifile.GetInt32("General", "MaxUndo", 20));
            _minescape = Int32ToBoolean(_inifile.GetInt32("General", "MinimizeOnEscape", 0));
            _mintray = Int32ToBoolean(_inifile.GetInt32("General", "MinimizeToTray", 0));
            _minsave = Int32ToBoolean(_inifile.GetInt32("General", "MinimizeSave", 0));

            //Appearance
            _fontname = _inifile.GetString("Appearance", "FontName", "Courier New");
            _fontsize = _inifile.GetInt32("Appearance", "FontSize", 10);
            _fontfix = Int32ToBoolean(_inifile.GetInt32("Appearance", "FontFix", 0));
            _statusbar = Int32ToBoolean(_inifile.GetInt32("Appearance", "ShowStatusBar", 0));
            _themein = Int32ToBoolean(_inifile.GetInt32("Appearance", "ThemeInternal", 1));
            _themecustfold = _inifile.GetString("Appearance", "ThemeCustomFolder", "");
            _btnimgsize = _inifile.GetInt32("Appearance", "ThemeBtnImgSize", 16);
            _reftype = _inifile.GetInt32("Appearance", "RefreshType", 0);
            _refsec = _inifile.GetInt32("Appearance", "RefreshSeconds", 10);

            //DragDrop
            _bbcext = _inifile.GetString("DragDrop", "BBCExt", "");
            // An ini value of "txt2;md;" becomes "bbc;txt2;md;", and an empty one becomes "bbc;".
            // Because Contains is used, a value that already holds "bbc;" anywhere is kept
            // unchanged.
            if (!_bbcext.Contains("bbc;")) _bbcext = "bbc;" + _bbcext;
            _txtext = _inifile.GetString("DragDrop", "TxtExt", "");
            _askforsave = Int32ToBoolean(_inifile.GetInt32("DragDrop", "AskForSave", 0));
            _codeext = _inifile.GetString("DragDrop", "CodeExt", "");
            _quoteext = _inifile.GetString("DragDrop", "QuoteExt", "");
            _csvastable = Int32ToBoolean(_inifile.GetInt32("DragDrop", "CSVAsTable", 0));
            // Tab is both the constructor default and the fallback here, so an absent key keeps
            // tab-separated input.
            _csvsep = _inifile.GetString("DragDrop", "CSVSeparator", "\t");

            //SpellCheck
            _igdigits = Int32ToBoolean(_inifile.GetInt32("SpellCheck", "IgnoreDigits", 0));
            _igupper = Int32ToBoolean(_inifile.GetInt32("SpellCheck", "IgnoreUpper", 0));
            _ightml = Int32ToBoolean(_inifile.GetInt32("SpellCheck", "IgnoreHtml", 1));
            _sugmax = _inifile.GetInt32("SpellCheck", "SugMaxCount", 25);
            string path;
            string dicfile;
            // The path keeps its trailing separator, so with the program in C:\Tools and
            // Dictionary=en.dic, the file checked is C:\Tools\dic\en.dic.
            path = Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar) + 1);
            dicfile = _inifile.GetString("SpellCheck", "Dictionary", "");
            // When the key is empty or the file does not exist, _dicfile keeps the constructor's
            // empty string. The next SaveSettings then writes that empty name, which drops the
            // setting.
            if (!String.IsNullOrEmpty(dicfile))
                if (File.Exists(path + "dic" + Path.DirectorySeparatorChar + dicfile))
                    _dicfile = dicfile;

            //Buttons
            string sect = "Buttons";
            // Buttons are numbered from 1 in the key prefixes. With BtnCount=2, the keys read are
            // 1_IsSingle through 1_ImgPath and then 2_IsSingle through 2_ImgPath. A zero or
            // negative count reads nothing.
            _btncount = _inifile.GetInt32(sect, "BtnCount", 0);
            if (_btncount > 0)
            {
                // These locals are all reassigned on each pass, so a missing key falls back to the
                // getter's default, never to the previous button's value.
                Boolean issingle = true;
                Boolean issimpletxt = true;
                Boolean isregexp = false;
                String codebb = "";
                String codehtml = "";
                String imgpath = "";
                for (int i = 1; i <= _btncount; i++)
                {
                    // A missing IsSingle reads as 1, or true. A missing IsSimpleTxt or IsRegexp
                    // reads as 0, or false.
                    issingle = Int32ToBoolean(_inifile.GetInt32(sect, i.ToString(CultureInfo.InvariantCulture) + "_IsSingle", 1));
                    issimpletxt = Int32ToBoolean(_inifile.GetInt32(sect, i.ToString(CultureInfo.InvariantCulture) + "_IsSimpleTxt", 0));
                    isregexp = Int32ToBoolean(_inifile.GetInt32(sect, i.ToString(CultureInfo.InvariantCulture) + "_IsRegexp", 0));
                    codebb = _inifile.GetString(sect, i.ToString(CultureInfo.InvariantCulture) + "_CodeBB", "");
                    // Multi-line button code is stored on one ini line with the literal text \r\n.
                    // SaveSettings applies the reverse replacement when it writes the buttons.
                    codebb = codebb.Replace("\\r\\n", Environment.NewLine);
                    codehtml = _inifile.GetString(sect, i.ToString(CultureInfo.InvariantCulture) + "_CodeHtml", "");
                    codehtml = codehtml.Replace("\\r\\n", Environment.NewLine);
                    imgpath = _inifile.GetString(sect, i.ToString(CultureInfo.InvariantCulture) + "_ImgPath", "");
                    buttons.Add(new CustomButton(issingle, issimpletxt, isregexp, codebb, codehtml, imgpath));
                }
            }

            //Snippets
            Int32 snipcount = _inifile.GetInt32("Snippets", "SnipCount", 0);
            // The count works like BtnCount, but snippet keys have no underscore between the
            // number and the name, as in 1SnipName and 1SnipValue.
            if (snipcount > 0)
            {
                for (int i = 1; i <= snipcount; i++)
                {
                    String snipname;
                    String snipval;
                    // A missing name becomes the index plus "_Name" and a missing value becomes
                    // the bare index, so snippet 3 without keys reads as name "3_Name" with value
                    // "3".
                    snipname = _inifile.GetString("Snippets", i.ToString(CultureInfo.InvariantCulture) + "SnipName", i.ToString(CultureInfo.InvariantCulture) + "_Name");
                    snipval = _inifile.GetString("Snippets", i.ToString(CultureInfo.InvariantCulture) + "SnipValue", i.ToString(CultureInfo.InvariantCulture));
                    // Same literal \r\n unescaping as the button code, matching the escape
                    // SaveSettings applies to snippet values.
                    snipval = snipval.Replace("\\r\\n", Environment.NewLine);
                    Snippets.Add(new SnippetItem(snipname, snipval));
                }
            }

            //ExternalApps
            int appscount = _inifile.GetInt32("ExternalApps", "AppCount", 0);
            if (appscount > 0)
            {
                for (int i = 1; i <= appscount; i++)
                {
                    // A missing name or executable reads as "UNKNOWN", and a missing parameter
                    // reads as an empty string. Items are appended in key order 1_, 2_ and so on.
                    string appname = _inifile.GetString("ExternalApps", i.ToString(CultureInfo.InvariantCulture) + "_AppName", "UNKNOWN");
                    string appexe = _inifile.GetString("ExternalApps", i.ToString(CultureInfo.InvariantCulture) + "_AppExe", "UNKNOWN");
                    string appparam = _inifile.GetString("ExternalApps", i.ToString(CultureInfo.InvariantCulture) + "_AppParam", "");
                    ExternalApps.Add(new ExternalAppItem(appname, appexe, appparam));
                }
            }
        }

        /// <summary>
        /// Writes the in-memory settings back section by section. List sections are deleted before
        /// being rewritten so keys for removed items do not remain: going from five buttons to
        /// three drops the old 4_ and 5_ keys. A null list skips its section and leaves the file's
        /// existing keys alone.
        /// </summary>
        public void SaveSettings()
        {
            //General     
            _inifile.WriteValue("General", "UrlHandling", _urlhandling);
            _inifile.WriteValue("General", "MatchSimpleUrl", BooleanToInt32(_simpleurlmatch));
            _inifile.WriteValue("General", "SaveFileName", _savefilename);
            _inifile.WriteValue("General", "SizeSave", BooleanToInt32(_sizesave));
            _inifile.WriteValue("General", "SizeMaximized", BooleanToInt32(_sizeismax));
            _inifile.WriteValue("General", "SizeWidth", _sizewidth);
            _inifile.WriteValue("General", "SizeHeight", _sizeheight);
            _inifile.WriteValue("General", "SizeSplitter", _sizesplitpos);
            _inifile.WriteValue("General", "PositionX", _posx);
            _inifile.WriteValue("General", "PositionY", _posy);
            _inifile.WriteValue("General", "AskForSaveOnExit", BooleanToInt32(_askonexit));
            _inifile.WriteValue("General", "RecentUse", BooleanToInt32(_recentuse));
            _inifile.WriteValue("General", "RecentMax", _recentmax);
            _inifile.WriteValue("General", "RecentClear", BooleanToInt32(RecentClear));
            _inifile.WriteValue("General", "NewOverwrite", BooleanToInt32(_newoverwrite));
            _inifile.WriteValue("General", "UseAltOpenDlg", BooleanToInt32(_altopen));
            // Written as is, even when empty or equal to the default. SaveLastCss is the method
            // that leaves those two cases out.
            _inifile.WriteValue("General", "LastUsedCss", _lastcss);
            _inifile.WriteValue("General", "InlineMode", BooleanToInt32(_useinline));
            _inifile.WriteValue("General", "UseUpperTags", BooleanToInt32(_useupper));
            _inifile.WriteValue("General", "MinimizeOnEscape", BooleanToInt32(_minescape));
            _inifile.WriteValue("General", "MinimizeToTray", BooleanToInt32(_mintray));
            _inifile.WriteValue("General", "MinimizeSave", BooleanToInt32(_minsave));

            //Appearance
            _inifile.WriteValue("Appearance", "FontName", _fontname);
            _inifile.WriteValue("Appearance", "FontSize", _fontsize);
            _inifile.WriteValue("Appearance", "FontFix", BooleanToInt32(_fontfix));
            _inifile.WriteValue("Appearance", "ShowStatusBar", BooleanToInt32(_statusbar));
            _inifile.WriteValue("Appearance", "ThemeInternal", BooleanToInt32(_themein));
            _inifile.WriteValue("Appearance", "ThemeCustomFolder", _themecustfold);
            _inifile.WriteValue("Appearance", "ThemeBtnImgSize", _btnimgsize);
            _inifile.WriteValue("Appearance", "RefreshType", _reftype);
            _inifile.WriteValue("Appearance", "RefreshSeconds", _refsec);

            //DragDrop
            _inifile.WriteValue("DragDrop", "BBCExt", _bbcext);
            _inifile.WriteValue("DragDrop", "TxtExt", _txtext);
            _inifile.WriteValue("DragDrop", "AskForSave", BooleanToInt32(_askforsave));
            _inifile.WriteValue("DragDrop", "CodeExt", _codeext);
            _inifile.WriteValue("DragDrop", "QuoteExt", _quoteext);
            _inifile.WriteValue("DragDrop", "CSVAsTable", BooleanToInt32(_csvastable));
            _inifile.WriteValue("DragDrop", "CSVSeparator", _csvsep);

            //SpellCheck
            _inifile.WriteValue("SpellCheck", "IgnoreDigits", BooleanToInt32(_igdigits));
            _inifile.WriteValue("SpellCheck", "IgnoreUpper", BooleanToInt32(_igupper));
            _inifile.WriteValue("SpellCheck", "IgnoreHtml", BooleanToInt32(_ightml));
            _inifile.WriteValue("SpellCheck", "SugMaxCount", _sugmax);
            // This writes whatever ReadSettings accepted, so a dictionary whose file was missing
            // at load time is saved as an empty name.
            _inifile.WriteValue("SpellCheck", "Dictionary", _dicfile);

            //Buttons           
            string sect = "Buttons";
            string codebb = "";
            string codehtml = "";
            if (buttons != null)
            {
                _btncount = buttons.Count;

                // The section is cleared first, because the count alone would not stop
                // ReadSettings-style readers from finding leftover numbered keys when the count is
                // later raised again.
                _inifile.DeleteSection(sect);

                _inifile.WriteValue(sect, "BtnCount", _btncount);
                if (_btncount > 0)
                {
                    _inifile.WriteValue(sect, "BtnCount", _btncount);
                    for (int i = 1; i <= _btncount; i++)
                    {
                        _inifile.WriteValue(sect, i.ToString(CultureInfo.InvariantCulture) + "_IsSingle", BooleanToInt32(buttons[i - 1].IsSingle));
                        _inifile.WriteValue(sect, i.ToString(CultureInfo.InvariantCulture) + "_IsSimpleTxt", BooleanToInt32(buttons[i - 1].IsSimpleTxt));
                        _inifile.WriteValue(sect, i.ToString(CultureInfo.InvariantCulture) + "_IsRegexp", BooleanToInt32(buttons[i - 1].IsRegexp));
                        codebb = buttons[i - 1].CodeBB;
                        codebb = codebb.Replace("\r\n", "\\r\\n");
                        _inifile.WriteValue(sect, i.ToString(CultureInfo.InvariantCulture) + "_CodeBB", codebb);
                        codehtml = buttons[i - 1].CodeHTML;
                        codehtml = codehtml.Replace("\r\n", "\\r\\n");
                        _inifile.WriteValue(sect, i.ToString(CultureInfo.InvariantCulture) + "_CodeHtml", codehtml);
                        _inifile.WriteValue(sect, i.ToString(CultureInfo.InvariantCulture) + "_ImgPath", buttons[i - 1].ImgPath);
                    }
                }
            }

            //Snippets
            if (Snippets != null)
            {
                _inifile.DeleteSection("Snippets");
                // SnipCount is written even when it is zero, so an emptied list reads back as no
                // snippets.
                _inifile.WriteValue("Snippets", "SnipCount", Snippets.Count);
                if (Snippets.Count > 0)
                {
                    for (int i = 0; i < Snippets.Count; i++)
                    {
                        // List index i is stored under number i+1, matching the loop in
                        // ReadSettings that counts from 1.
                        _inifile.WriteValue("Snippets", (i + 1).ToString(CultureInfo.InvariantCulture) + "SnipName", Snippets[i].SnipName);
                        string sval = Snippets[i].SnipValue;
                        sval = sval.Replace("\r\n", "\\r\\n");
                        _inifile.WriteValue("Snippets", (i + 1).ToString(CultureInfo.InvariantCulture) + "SnipValue", sval);
                    }
                }
            }

            //General here for backcompatibility, but should be SpellCheck
            _inifile.DeleteKey("General", "UseUndo");
            // The [General] copy is deleted just before this, so after one save only the
            // [SpellCheck] key remains for ReadSettings to find first.
            _inifile.WriteValue("SpellCheck", "UseUndo", BooleanToInt32(_useundo));
            // A non-positive undo limit is stored as 20.
            if (_maxundo <= 0)
            {
                // A limit of 0 or -5 is saved as 20, the same number ReadSettings uses when both
                // MaxUndo keys are missing.
                _inifile.WriteValue("SpellCheck", "MaxUndo", 20);
            } else {
                _inifile.WriteValue("SpellCheck", "MaxUndo", _maxundo);
            }

            //ExternalApps
            if (ExternalApps != null)
            {
                _inifile.DeleteSection("ExternalApps");
                // As with snippets, the count is written before the items and numbering starts at
                // 1, matching the ReadSettings loop.
                _inifile.WriteValue("ExternalApps", "AppCount", ExternalApps.Count);
                if (ExternalApps.Count > 0)
                {
                    for (int i = 0; i < ExternalApps.Count; i++)
                    {
                        _inifile.WriteValue("ExternalApps", (i + 1).ToString(CultureInfo.InvariantCulture) + "_AppName", ExternalApps[i].ExtName);
                        _inifile.WriteValue("ExternalApps", (i + 1).ToString(CultureInfo.InvariantCulture) + "_AppExe", ExternalApps[i].ExtExe);
                        _inifile.WriteValue("ExternalApps", (i + 1).ToString(CultureInfo.InvariantCulture) + "_AppParam", ExternalApps[i].ExtParam);
                    }
                }
            }
        }

        /// <summary>
        /// Writes only the window state, size, splitter and position keys, using the same key names
        /// as SaveSettings. This lets the layout be stored without rewriting any other section.
        /// </summary>
        public void SaveSize()
        {
            _inifile.WriteValue(
                "General", "SizeSave", 
                BooleanToInt32(_sizesave)
            );
            _inifile.WriteValue(
                "General", "SizeMaximized", 
                BooleanToInt32(_sizeismax)
            );
            _inifile.WriteValue(
                "General", "SizeWidth", 
                _sizewidth
            );
            _inifile.WriteValue(
                "General", "SizeHeight", 
                _sizeheight
            );
            _inifile.WriteValue(
                "General", "SizeSplitter", 
                _sizesplitpos
            );
            _inifile.WriteValue(
                "General", "PositionX", 
                _posx
            );
            _inifile.WriteValue(
                "General", "PositionY", 
                _posy
            );
        }

        /// <summary>
        /// Replaces the RecentFiles section with the given list in order, as File_1, File_2 and so
        /// on. A null list leaves the section untouched, and an empty list clears it. The list is
        /// not trimmed to RecentMax here; ReadRecent reads back only the first RecentMax keys.
        /// </summary>
        public void SaveRecent(List<string> fileslist)
        {
            if (fileslist != null)
            {
                _inifile.DeleteSection("RecentFiles");
                for (int i = 0; i < fileslist.Count; i++)
                {
                    _inifile.WriteValue("RecentFiles", "File_" + (i + 1).ToString(CultureInfo.InvariantCulture), fileslist[i]);
                }
            }
        }

        /// <summary>
        /// Removes the key first, then writes it back only when it holds something other than the
        /// default, so an empty or default CSS path leaves no LastUsedCss key at all.
        /// </summary>
        public void SaveLastCss()
        {
            _inifile.DeleteKey("General", "LastUsedCss");
            // Both sides are upper-cased before comparing, so case is ignored:
            // "%app_path%\STYLE.CSS" also counts as the default and is not written.
            if ((!String.IsNullOrEmpty(_lastcss)) && (!_lastcss.ToUpper(CultureInfo.CurrentCulture).Equals(("%APP_PATH%" + Path.DirectorySeparatorChar + "style.css").ToUpper(CultureInfo.CurrentCulture), StringComparison.CurrentCulture)))
            {
                _inifile.WriteValue("General", "LastUsedCss", _lastcss);
            }
        }

        /// <summary>
        /// Reads File_1 up to File_N, where N is RecentMax, and skips empty or missing entries, so
        /// gaps in the numbering close up in the result. Before ReadSettings has set RecentMax the
        /// field is 0, the loop does not run, and null is returned.
        /// </summary>
        public List<string> ReadRecent()
        {
            List<string> res = new List<string>();
            string entry = "";
            for (int i = 0; i < _recentmax; i++)
            {
                entry = _inifile.GetString("RecentFiles", "File_" + (i + 1).ToString(CultureInfo.InvariantCulture), "");
                if (!String.IsNullOrEmpty(entry))
                {
                    res.Add(entry);
                }
            }
            // Callers get null rather than an empty list when nothing was found, including when
            // RecentMax is zero or negative.
            if (res.Count == 0) return null;
            return res;
        }

        /// <summary>
        /// Any positive value is true. Zero and negative values such as -1 are false.
        /// </summary>
        private static Boolean Int32ToBoolean(Int32 val)
        {
            if (val > 0) return true;
            return false;
        }

        /// <summary>
        /// True is stored as 1 and false as 0, and Int32ToBoolean reads both back to the same
        /// value.
        /// </summary>
        private static Int32 BooleanToInt32(Boolean val)
        {
            if (val) return 1;
            return 0;
        }

        //img path

        public string ImgPathToVariable(string path)
        {
            string apppath;
            // Unlike the constructor, this path has no trailing separator, so stored paths read
            // "%APP_PATH%\img\x.png". With the program in C:\Tools, "C:\Tools\img\x.png" becomes
            // "%APP_PATH%\img\x.png". The match is case-sensitive.
            apppath = Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar));
            path = path.Replace(apppath, "%APP_PATH%");
            return path;
        }

        /// <summary>
        /// Reverse of ImgPathToVariable: each %APP_PATH% becomes the program folder without a
        /// trailing separator. With the program in C:\Tools, "%APP_PATH%\img\x.png" becomes
        /// "C:\Tools\img\x.png". Null or empty input returns an empty string, never null.
        /// </summary>
        public string VariableToImgPath(string path)
        {
            if (!String.IsNullOrEmpty(path))
            {
                string apppath;
                apppath = Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar));
                path = path.Replace("%APP_PATH%", apppath);
            }
            else
            {
                path = "";
            }
            return path;
        }

        /// <summary>
        /// Replaces each %d(format) token with the current time in that .NET format. A bare %d
        /// becomes today's date in the fixed pattern at the end. For example, "notes_%d(HH)" at
        /// 14:05 gives "notes_14". tmp is a scratch copy that only shrinks, so the loop always
        /// ends: each pass removes the first "%d(" it finds, whether or not the token could be
        /// formatted.
        /// </summary>
        public string FormattedDate(string vars)
        {
            string tmp = vars;
            const string dstart = "%d(";
            while (tmp.Contains(dstart))
            {
                // formatstart points just past "%d(", so the closing bracket search starts inside
                // the token. The first ")" after it ends the format, so a format cannot contain ")".
                int formatstart = tmp.IndexOf(dstart, StringComparison.CurrentCulture) + dstart.Length;
                int formatend = tmp.IndexOf(")", formatstart, StringComparison.CurrentCulture);
                string format = "";
                string formatted = "";
                // IndexOf returns -1 when no ")" follows. Any match lies after formatstart, so it is
                // always greater than zero.
                if (formatend > 0)
                {
                    format = tmp.Substring(formatstart, formatend - formatstart);
                    if (!String.IsNullOrEmpty(format))
                    {
                        try
                        {
                            DateTime dtm = DateTime.Now;
                            formatted = dtm.ToString(format, CultureInfo.CurrentCulture);
                        }
                        catch (Exception)
                        {
                            formatted = "<ERRDATE>";
                        }
                        // Replace hits every copy of the same token, so "%d(HH)-%d(HH)" is handled
                        // in one pass. Removing the same text from tmp lets the loop move on to
                        // the next distinct token. A format that throws puts <ERRDATE> in place of
                        // each copy.
                        vars = vars.Replace("%d(" + format + ")", formatted);
                        tmp = tmp.Replace("%d(" + format + ")", "");
                    }
                    else
                    {
                        // An empty "%d()" is removed only from tmp. In vars, the final step turns
                        // its %d into today's date, so "x%d()" becomes x, then the date, then
                        // "()".
                        tmp = tmp.Replace("%d()", "");
                    }
                }
                else
                {
                    // An unclosed "%d(" is dropped from the scratch copy only. Its "%d" is still
                    // in vars and gets the plain date at the end, so "a%d(x" becomes the date
                    // followed by "(x".
                    tmp = tmp.Replace(@"%d(", "");
                }
            }
            // Any %d still present gets today's date: a bare one, one left by an empty or unclosed
            // token, or one followed by other text, as in "%dx".
            if (vars.Contains("%d"))
            {
                vars = vars.Replace("%d", DateTime.Now.Date.ToString("yyyMMdd", CultureInfo.CurrentCulture));
            }
            return vars;
        }

        /// <summary>
        /// Removes &lt; &gt; / \ | ? and *, and turns each colon into an underscore, so "plan
        /// 14:05?" becomes "plan 14_05". Null or empty input is returned as given.
        /// </summary>
        private static string StripForbiddenChars(string newfile)
        {
            if (String.IsNullOrEmpty(newfile))
            {
                return newfile;
            }
            newfile = newfile.Replace("<", "");
            newfile = newfile.Replace(">", "");
            newfile = newfile.Replace(":", "_");
            newfile = newfile.Replace("/", "");
            newfile = newfile.Replace("\\", "");
            newfile = newfile.Replace("|", "");
            newfile = newfile.Replace("?", "");
            newfile = newfile.Replace("*", "");
            return newfile;
        }

        /// <summary>
        /// Dates are expanded before stripping, so characters a date format produces are cleaned as
        /// well. With a colon as the time separator, "notes_%d(HH:mm)" at 14:05 gives
        /// "notes_14_05". Only the name is returned; no folder or extension is added here.
        /// </summary>
        public string ParseFileName(string newfile)
        {
            newfile = FormattedDate(newfile);
            newfile = StripForbiddenChars(newfile);
            return newfile;
        }

    }

}

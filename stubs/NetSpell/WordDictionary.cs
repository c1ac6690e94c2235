// Small working replacement for the WordDictionary of the NetSpell library: it hands the word
// list to WeCantSpell.Hunspell (a .dic file with its .aff beside it).
using System;
using System.ComponentModel;
using System.IO;
using WeCantSpell.Hunspell;

namespace NetSpell.SpellChecker.Dictionary
{
    /// <summary>
    /// The dictionary file the spell checker asks; loaded on first use, so the name may be set
    /// before the folder exists.
    /// </summary>
    public class WordDictionary : Component
    {
        private string _file;
        private string _folder;
        private WordList _words;

        public WordDictionary(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// File name in DictionaryFolder, or a full path.
        /// </summary>
        public string DictionaryFile
        {
            get { return _file; }
            set { _file = value; _words = null; }
        }

        public string DictionaryFolder
        {
            get { return _folder; }
            set { _folder = value; _words = null; }
        }

        /// <summary>
        /// The Hunspell word list, read from the files at the first call.
        /// </summary>
        internal WordList Words
        {
            get
            {
                if (_words == null)
                    _words = WordList.CreateFromFiles(Path.Combine(_folder ?? "", _file));
                return _words;
            }
        }
    }
}

using System;
using System.ComponentModel;
using System.Drawing;
namespace NetSpell.SpellChecker
{
    // PLACEHOLDER
    public class SpellingEventArgs : EventArgs { public int TextIndex; public string Word; }
    public class ReplaceWordEventArgs : SpellingEventArgs { public string ReplacementWord; }
    public class Spelling : Component
    {
        public delegate void EndOfTextEventHandler(object sender, EventArgs e);
        public delegate void DeletedWordEventHandler(object sender, SpellingEventArgs e);
        public delegate void ReplacedWordEventHandler(object sender, ReplaceWordEventArgs e);
        public event EndOfTextEventHandler EndOfText;
        public event DeletedWordEventHandler DeletedWord;
        public event ReplacedWordEventHandler ReplacedWord;
        public Spelling(IContainer c) { }
        public Dictionary.WordDictionary Dictionary;
        public Font PreviewFont;
        public string SettingsIni, Text;
        public int MaxSuggestions;
        public bool IgnoreAllCapsWords, IgnoreHtml, IgnoreWordsWithDigits;
        public void SpellCheck() { }
    }
}
namespace NetSpell.SpellChecker.Dictionary
{
    public class WordDictionary : Component
    {
        public WordDictionary(IContainer c) { }
        public string DictionaryFile, DictionaryFolder;
    }
}

// Small working replacement for the Spelling component of the NetSpell library: it walks the
// words of a text and hands the checking and the suggestions to WeCantSpell.Hunspell.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace NetSpell.SpellChecker
{
    /// <summary>
    /// Checks Text word by word against Dictionary, asking the user about each unknown word.
    /// </summary>
    public class Spelling : Component
    {
        public delegate void EndOfTextEventHandler(object sender, EventArgs e);
        public delegate void DeletedWordEventHandler(object sender, SpellingEventArgs e);
        public delegate void ReplacedWordEventHandler(object sender, ReplaceWordEventArgs e);

        /// <summary>
        /// Raised when the walk reaches the end of the text (not after Cancel).
        /// </summary>
        public event EndOfTextEventHandler EndOfText;
        public event DeletedWordEventHandler DeletedWord;
        public event ReplacedWordEventHandler ReplacedWord;

        // A word is a run of letters or digits, with inner apostrophes ("don't"); anything else,
        // square brackets too, separates words. A BBCode tag ("[b]", "[/b]", "[url=...]") and an
        // HTML tag are single tokens, so they can be skipped whole.
        private const string WordPattern = @"\w+(?:'\w+)*";
        private const string BBCodePattern = @"\[/?\w+(?:=[^\]]*)?\]|";
        private const string HtmlPattern = @"<[^>]*>|";

        public Spelling(IContainer container)
        {
            container.Add(this);
        }

        public Dictionary.WordDictionary Dictionary { get; set; }

        /// <summary>
        /// Font of the text shown around the word in the dialog.
        /// </summary>
        public Font PreviewFont { get; set; }

        public string SettingsIni { get; set; }

        /// <summary>
        /// The text checked; SpellCheck applies the user's edits to it as they are made.
        /// </summary>
        public string Text { get; set; }

        public int MaxSuggestions { get; set; }

        public bool IgnoreAllCapsWords { get; set; }

        public bool IgnoreHtml { get; set; }

        public bool IgnoreWordsWithDigits { get; set; }

        /// <summary>
        /// Walks the words of Text; for each unknown one the dialog offers Replace, Ignore, Delete
        /// or Cancel. Replace and Delete change Text and raise their event with the word's index.
        /// </summary>
        public void SpellCheck()
        {
            Regex words = new Regex(BBCodePattern + (IgnoreHtml ? HtmlPattern : "") + WordPattern);
            int index = 0;
            Match m;
            while ((m = words.Match(Text, index)).Success)
            {
                string word = m.Value;
                index = m.Index + m.Length;
                if (Skip(word) || Dictionary.Words.Check(word)) continue;

                string[] suggestions = Dictionary.Words.Suggest(word).Take(MaxSuggestions).ToArray();
                using (SpellDialog dialog = new SpellDialog(Text, m.Index, word, suggestions, PreviewFont))
                {
                    DialogResult result = dialog.ShowDialog();
                    if (result == DialogResult.Cancel) return;
                    if (result == DialogResult.OK)
                    {
                        Text = Text.Remove(m.Index, word.Length).Insert(m.Index, dialog.Replacement);
                        index = m.Index + dialog.Replacement.Length;
                        ReplacedWord?.Invoke(this, new ReplaceWordEventArgs(dialog.Replacement, word, m.Index));
                    }
                    else if (result == DialogResult.Abort)
                    {
                        Text = Text.Remove(m.Index, word.Length);
                        index = m.Index;
                        DeletedWord?.Invoke(this, new SpellingEventArgs(word, m.Index));
                    }
                }
            }
            EndOfText?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// BBCode tags always; HTML tags, all-caps words and words with digits when their Ignore
        /// option is on.
        /// </summary>
        private bool Skip(string word)
        {
            if (word[0] == '[' || word[0] == '<') return true;
            if (IgnoreAllCapsWords && word.Any(char.IsLetter) && word == word.ToUpperInvariant()) return true;
            return IgnoreWordsWithDigits && word.Any(char.IsDigit);
        }
    }
}

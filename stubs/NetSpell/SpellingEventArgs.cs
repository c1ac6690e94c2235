// Small working replacement for the event arguments of the NetSpell library.
using System;

namespace NetSpell.SpellChecker
{
    /// <summary>
    /// A word the checker acted on and its index in the text as it stood at that moment.
    /// </summary>
    public class SpellingEventArgs : EventArgs
    {
        public SpellingEventArgs(string word, int textIndex)
        {
            Word = word;
            TextIndex = textIndex;
        }

        public string Word { get; private set; }

        public int TextIndex { get; private set; }
    }

    /// <summary>
    /// A replaced word and what replaced it.
    /// </summary>
    public class ReplaceWordEventArgs : SpellingEventArgs
    {
        public ReplaceWordEventArgs(string replacementWord, string word, int textIndex)
            : base(word, textIndex)
        {
            ReplacementWord = replacementWord;
        }

        public string ReplacementWord { get; private set; }
    }
}

/*
 * Models an editor button that pairs a BB tag with HTML code, an image path and three flags.
 * ValName builds the display text that ToString returns from the tag and flags. The full
 * constructor calls ValName, but the setters do not, so it must be called again after changes.
 * Ordering and equality compare only the length of CodeBB, so buttons with different tags of the
 * same length are equal and share a hash code.
 */
using System;
using System.Linq;
using System.Windows.Forms;


namespace BBCeditor
{
    public class CustomButton : IComparable<CustomButton>
    {
        private bool _issingle;
        private bool _issimpletxt;
        private bool _isregexp;
        private string _codebb;
        private string _codehtml;
        private string _imgpath;
        private string _name;


        public bool IsSingle
        {
            get
            {
                return _issingle;
            }
            set
            {
                _issingle = value;

            }
        }

        public bool IsSimpleTxt
        {
            get
            {
                return _issimpletxt;
            }
            set
            {
                _issimpletxt = value;
            }
        }

        public bool IsRegexp
        {
            get
            {
                return _isregexp;
            }
            set
            {
                _isregexp = value;
            }
        }

        public string CodeBB
        {
            get
            {
                return _codebb;
            }
            set
            {
                _codebb = value;

            }
        }

        public string CodeHTML
        {
            get
            {
                return _codehtml;
            }
            set
            {
                _codehtml = value;

            }
        }

        public string ImgPath
        {
            get
            {
                return _imgpath;
            }
            set
            {
                _imgpath = value;

            }
        }


        /// <summary>
        /// Leaves the name unset, so ToString returns null until ValName runs.
        /// </summary>
        public CustomButton()
        {

        }
        
        public CustomButton(bool issingle, bool simple, bool regexp, string codebb, 
            string codehtml, string imgpath)
        {
            _issingle = issingle;
            _issimpletxt = simple;
            _isregexp = regexp;
            _codebb = codebb;
            _codehtml = codehtml;
            _imgpath = imgpath;
            ValName();
        }


        public override string ToString()
        {
            return _name;
        }


        /// <summary>
        /// With CodeBB "b": not single gives "[b] [/b]", single gives "[b]", and single with simple
        /// text gives "b". IsSimpleTxt matters only when IsSingle is set, and a null or empty tag
        /// shows as "??".
        /// </summary>
        public void ValName()
        {

            string result = "";

            string cc = _codebb;
            if (string.IsNullOrEmpty(cc)) cc = "??";

            if (_issingle)
            {
                if (_issimpletxt)
                {
                    result = cc;
                }
                else
                {
                    result = String.Concat("[", cc ,"]");
                }
            }
            else
            {
                result = String.Concat("[", cc, "] [/", cc, "]");
            }
            _name = result;

        }


        /// <summary>
        /// Shorter tags sort first; a null CodeBB on either side throws.
        /// </summary>
        public int CompareTo(CustomButton other)
        {
            return CodeBB.Length.CompareTo(other.CodeBB.Length);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is CustomButton)) return false;
            return this.CompareTo((CustomButton)obj) == 0;
        }

        /// <summary>
        /// Two nulls are equal and a null left side is unequal to any button; a null right side
        /// reaches Equals, whose type test returns false.
        /// </summary>
        public static bool operator ==(CustomButton x, CustomButton y)
        {
            if (ReferenceEquals(x, null)) return ReferenceEquals(y, null);
            return x.Equals(y);
        }

        public static bool operator !=(CustomButton x, CustomButton y)
        {
            return !(x == y);
        }

        /// <summary>
        /// Unlike ==, these call CompareTo directly, so a null left operand throws.
        /// </summary>
        public static bool operator <(CustomButton x, CustomButton y)
        {
            return x.CompareTo(y) < 0;
        }

        public static bool operator >(CustomButton x, CustomButton y)
        {
            return x.CompareTo(y) > 0;
        }

        public override int GetHashCode()
        {
            // Hashes the tag length, as equality does, so equal buttons hash alike; a null CodeBB
            // throws.
            return _codebb.Length;
        }


    }

}

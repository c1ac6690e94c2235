/*
 * A plain holder of three settable strings, the menu name, the executable and the parameter text,
 * with no checks on any of them.
 */
namespace BBCeditor
{
    /// <summary>
    /// One program of the External menu: its menu name, executable and parameters (%S, %A, %F).
    /// </summary>
    public class ExternalAppItem
    {
        private string _extname;
        private string _extexe;
        private string _extparam;

        public ExternalAppItem(string name, string exe, string param)
        {
            _extname = name;
            _extexe = exe;
            _extparam = param;
        }

        public string ExtName
        {
            get { return _extname; }
            set { _extname = value; }
        }

        public string ExtExe
        {
            get { return _extexe; }
            set { _extexe = value; }
        }

        public string ExtParam
        {
            get { return _extparam; }
            set { _extparam = value; }
        }

        /// <summary>
        /// Returning the name lets list and combo controls show the item by its menu name.
        /// </summary>
        public override string ToString()
        {
            return _extname;
        }
    }
}

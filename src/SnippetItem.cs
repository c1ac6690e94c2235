namespace BBCeditor
{
    /// <summary>
    /// One named snippet; the list box shows its name and Ctrl+Space inserts its value.
    /// </summary>
    public class SnippetItem
    {
        private string _snipname;
        private string _snipvalue;

        public SnippetItem(string name, string value)
        {
            _snipname = name;
            _snipvalue = value;
        }

        public string SnipName
        {
            get { return _snipname; }
            set { _snipname = value; }
        }

        public string SnipValue
        {
            get { return _snipvalue; }
            set { _snipvalue = value; }
        }

        public override string ToString()
        {
            return _snipname;
        }
    }
}

namespace BBCeditor
{
    /// <summary>
    /// What a file dropped on the editor does; DROP_NONE is the lowest value and refuses the drop.
    /// </summary>
    public enum DropFileTypes
    {
        DROP_NONE = 0,
        DROP_LOAD,
        DROP_PASTE_TEXT,
        DROP_PASTE_CODE,
        DROP_PASTE_QUOTE,
        DROP_PASTE_IMG,
        DROP_PASTE_CSVTABLE
    }
}

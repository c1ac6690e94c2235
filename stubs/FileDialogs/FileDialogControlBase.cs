using System.Windows.Forms;
namespace FileDialogs
{
    // PLACEHOLDER
    public class FileDialogControlBase : UserControl
    {
        public string FileDlgFilter, FileDlgCaption, FileDlgFileName;
        public Win32Types.FolderViewMode FileDlgDefaultViewMode;
        public bool FileDlgEnableOkBtn, FileDlgShowHelp;
        public DialogResult ShowDialog(IWin32Window owner) { return DialogResult.Cancel; }
    }
}
namespace Win32Types
{
    public enum FolderViewMode { FVM_THUMBNAIL }
}

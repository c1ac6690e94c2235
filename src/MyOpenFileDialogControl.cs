using System.Collections.Generic;
using FileDialogs;
namespace BBCeditor
{
    // PLACEHOLDER
    public class MyOpenFileDialogControl : FileDialogControlBase
    {
        public MyOpenFileDialogControl(Settings settings, List<CustomButton> customButtons) { }
    }
}

using System.Collections.Generic;
namespace BBCeditor
{
    // PLACEHOLDER
    public class ExportClass
    {
        public ExportClass(string documentFolder, Settings settings, List<CustomButton> customButtons) { }
        public void ExportToMht(string code, string stylesheetPath, string mhtPath) { }
    }
}

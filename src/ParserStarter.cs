using System.Collections.Generic;
namespace BBCeditor
{
    // PLACEHOLDER
    public class ParserStarter
    {
        public string txthtml;
        public void StartProcedure(string code, Settings settings, string documentFolder, List<CustomButton> customButtons) { txthtml = code; }
    }
}

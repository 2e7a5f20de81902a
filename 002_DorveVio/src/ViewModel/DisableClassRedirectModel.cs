/*
 * Turns the eight Disable flags into the terminal's rule text. Each set flag appends its fixed
 * "class=" line or lines in a fixed order, each line ending in "\n", and DisableOtherDevice
 * appends two lines.
 */
using System.Text;

namespace DorveVio.ViewModel
{
    /// <summary>
    /// USB device classes kept from redirection. The rules are the lines the terminal keeps,
    /// "class=xx" with the USB class code.
    /// </summary>
    public class DisableClassRedirectModel
    {
        public bool DisableAudio { get; set; }
        public bool DisableInput { get; set; }
        public bool DisableScanner { get; set; }
        public bool DisablePrinter { get; set; }
        public bool DisableStorage { get; set; }
        public bool Disablevidio { get; set; }
        public bool DisableSmartCard { get; set; }
        public bool DisableOtherDevice { get; set; }

        public string GetMappingInfomation()
        {
            // With no flag set, the result is an empty string.
            StringBuilder rules = new StringBuilder();
            if (DisableAudio) rules.Append("class=01\n");
            if (DisableInput) rules.Append("class=0f\n");
            if (DisableScanner) rules.Append("class=06\n");
            if (DisablePrinter) rules.Append("class=07\n");
            if (DisableStorage) rules.Append("class=08\n");
            if (Disablevidio) rules.Append("class=0e\n");
            if (DisableSmartCard) rules.Append("class=0b\n");
            // The only flag that adds two lines, dc and e0.
            if (DisableOtherDevice) rules.Append("class=dc\nclass=e0\n");
            // For example, DisableAudio and DisableStorage together give the class=01 line
            // followed by the class=08 line.
            return rules.ToString();
        }
    }
}

// Stand-in for NReco.PdfGenerator (its wkhtmltopdf wrapper is not served for this target): runs
// Debian's wkhtmltopdf on the HTML file.
using System;
using System.Diagnostics;

namespace NReco.PdfGenerator
{
    public class HtmlToPdfConverter
    {
        public void GeneratePdfFromFile(string htmlFilePath, string coverHtml, string outputPdfFilePath)
        {
            string arguments = (coverHtml == null ? "" : "cover \"" + coverHtml + "\" ") + "\"" + htmlFilePath + "\" \"" + outputPdfFilePath + "\"";
            using (Process process = Process.Start(new ProcessStartInfo("wkhtmltopdf", arguments) { UseShellExecute = false }))
            {
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new Exception("wkhtmltopdf exited with code " + process.ExitCode);
            }
        }
    }
}

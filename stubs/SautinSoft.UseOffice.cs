// Stand-in for SautinSoft.UseOffice, which drives Microsoft Word (a host program, not rebuilt):
// converts with LibreOffice headless instead.
using System.Diagnostics;
using System.IO;

namespace SautinSoft
{
    public class UseOffice
    {
        public enum eDirection
        {
            HTML_to_DOCX = 19,
            HTML_to_DOC = 21
        }

        public int ConvertFile(string inputFile, string outputFile, eDirection direction)
        {
            string format = direction == eDirection.HTML_to_DOCX ? "docx" : "doc";
            string outDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(outDir);
            string arguments = "--headless --infilter=HTML --convert-to " + format + " --outdir \"" + outDir + "\" \"" + inputFile + "\"";
            using (Process process = Process.Start(new ProcessStartInfo("soffice", arguments) { UseShellExecute = false }))
            {
                process.WaitForExit();
                string converted = Path.Combine(outDir, Path.GetFileNameWithoutExtension(inputFile) + "." + format);
                if (File.Exists(converted))
                    File.Copy(converted, outputFile, true);
                Directory.Delete(outDir, true);
                // This is soffice's exit code, not UseOffice's own result codes.
                return process.ExitCode;
            }
        }
    }
}

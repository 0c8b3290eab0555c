// Stand-in for the outside Ghostscript wrapper PdfToImage.PDFConvert, which no registry serves.
// It holds only the members that frmConvPdfOpt uses and hands the work on to the machine's
// Ghostscript (`gs`, Debian package ghostscript).
using System.Diagnostics;
using System.IO;

namespace PdfToImage
{
    public class PDFConvert
    {
        public int FirstPageToConvert { get; set; } = 1;
        public int LastPageToConvert { get; set; } = 9999;
        /// <summary>One file per page, the page number before the extension of the output name.</summary>
        public bool OutputToMultipleFile { get; set; }
        /// <summary>Ghostscript device, e.g. png16m.</summary>
        public string OutputFormat { get; set; } = "png16m";
        public int ResolutionX { get; set; } = 96;
        public int ResolutionY { get; set; } = 96;
        public bool FitPage { get; set; }

        /// <summary>Renders the pages of pdfFile into outputFile; false when Ghostscript fails.</summary>
        public bool Convert(string pdfFile, string outputFile)
        {
            if (OutputToMultipleFile)
                outputFile = Path.Combine(Path.GetDirectoryName(outputFile),
                    Path.GetFileNameWithoutExtension(outputFile) + "%d" + Path.GetExtension(outputFile));
            string args = "-q -dSAFER -dBATCH -dNOPAUSE -sDEVICE=" + OutputFormat
                + " -r" + ResolutionX + "x" + ResolutionY
                + " -dFirstPage=" + FirstPageToConvert + " -dLastPage=" + LastPageToConvert
                + (FitPage ? " -dPDFFitPage" : "")
                + " \"-sOutputFile=" + outputFile + "\" \"" + pdfFile + "\"";
            ProcessStartInfo psi = new ProcessStartInfo("gs", args);
            psi.UseShellExecute = false;
            try
            {
                using (Process gs = Process.Start(psi))
                {
                    gs.WaitForExit();
                    return gs.ExitCode == 0;
                }
            }
            catch (System.ComponentModel.Win32Exception)
            {
                return false;
            }
        }
    }
}

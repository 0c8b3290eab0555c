using System.IO;
using PdfSharp.Fonts;

namespace FreeLayout
{
    /// <summary>
    /// Gives PDFsharp's Core build the fonts of this machine: every family is Liberation Sans
    /// (Arial's metric twin, Debian's fonts-liberation), bold where asked.
    /// </summary>
    public class clsFontResolver : IFontResolver
    {
        private const string fontDir = "/usr/share/fonts/truetype/liberation/";

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            return new FontResolverInfo(isBold ? "LiberationSans-Bold" : "LiberationSans-Regular");
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(fontDir + faceName + ".ttf");
        }
    }
}

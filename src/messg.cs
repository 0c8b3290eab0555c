/*
 * Supplies the program's interface texts as string-keyed tables, one method per language: Slovak,
 * English and Czech. Each call builds and returns a new Dictionary, so a caller can change its
 * copy without affecting later calls. All three methods add the same 46 keys in the same order,
 * and only the values differ.
 */
using System;
using System.Collections.Generic;

namespace FreeLayout{
    /// <summary>
    /// Holds no fields; each method works only on its own local dictionary.
    /// </summary>
    public class clsMsg_lang{
        /// <summary>
        /// The default comparer is ordinal and case-sensitive, so keys such as "changeCroppedImg"
        /// or "outOFMemory" must be looked up with exactly this casing.
        /// </summary>
        public Dictionary<String, String> addMessages_SK(){
            Dictionary<String, String> tmpD = new Dictionary<string, string>();
            // Add throws ArgumentException on a repeated key, so an accidental duplicate fails on
            // the first call instead of silently replacing a text.
            tmpD.Add("main_title", "Rozvrhnutie tlače");
            // The value ends with a space so that text appended after it stays separated. The
            // English and Czech tables keep the same trailing space.
            tmpD.Add("cant_delete_file", "Nie je možné zmazať dočasný súbor ");
            tmpD.Add("orientation", "orientácia");
            tmpD.Add("printer", "Tlačiareň");
            tmpD.Add("files", "Súbory");
            tmpD.Add("zoom", "Zvačšenie %");
            // Like cant_delete_file, this value keeps its trailing colon and space in every
            // language, so text appended to it reads correctly.
            tmpD.Add("paper", "Papier: ");
            tmpD.Add("portrait", "na výšku");
            tmpD.Add("landscape", "na šírku");
            tmpD.Add("images", "Obrázky");
            //--Pre konverziu PDF
            tmpD.Add("pdf_title", "Konverzia PDF dokumentu");
            tmpD.Add("page", "Strana");
            tmpD.Add("resolution", "Rozlíšenie");
            tmpD.Add("rangepage", "až");
            tmpD.Add("pdfconverting", "Konvertujem PDF súbor.");
            tmpD.Add("pdfproblem", "Problém s konverziou súboru.");
            //--Panel тач
            tmpD.Add("read_pdf", "Načítaj");
            tmpD.Add("seldoc", "Vybratý dokument:");
            tmpD.Add("docsize", "Veľkosť X,Y");
            tmpD.Add("lefttop", "Ľavý horný roh X,Y");
            //--
            tmpD.Add("copy", "Kopíruj");
            tmpD.Add("paste", "Vlož");
            tmpD.Add("bringtofront", "Prenes dopredu");
            tmpD.Add("sendtoback", "Prenes dozadu");
            tmpD.Add("rotateleft", "Otočiť vľavo");
            tmpD.Add("rotateright", "Otočiť vpravo");
            tmpD.Add("delete", "Odstrániť");
            tmpD.Add("print", "Tlač");

            tmpD.Add("sellang", "Vyber jazyk");
            tmpD.Add("cropimg", "Orezať obrázok");
            tmpD.Add("changeCroppedImg", "Použiť orezaný obrázok?");
            tmpD.Add("setRectangleError", "Chybne určený rozmer výrezu, ťahajte zľava doprava a zhora nadol.");
            //-----
            tmpD.Add("titlergstr", "Registrácia");
            tmpD.Add("lblansw", "Registračný kód");
            tmpD.Add("lblquest", "Kód z programu");
            tmpD.Add("btnreg", "Registruj");
            tmpD.Add("done", "Hotovo");
            tmpD.Add("emptyrgcode", "Nie je vyplnený registračný kód");
            tmpD.Add("cantwrite", "Prístup k súboru bol zakázaný.");
            //---
            tmpD.Add("imgSet", "Nastavenie obrázka");
            tmpD.Add("imgPage", "Veľkosť stránky pre obrázok");
            tmpD.Add("makeTransp", "Biela farba ako priehľadná");
            tmpD.Add("errTransp", "Nedá sa nastaviť priehľadná farba");
            tmpD.Add("userPage", "Užívateľská");
            tmpD.Add("pageSet", "Nastavenie strany");
            tmpD.Add("outOFMemory", "Nedostatok pamäte");
            
            return tmpD;
        }
        //----EN
        public Dictionary<String, String> addMessages_EN(){
            Dictionary<String, String> tmpD = new Dictionary<string, string>();
            // None of the values contains a format placeholder such as {0}; every value is plain
            // text.
            tmpD.Add("main_title", "Print Layout");
            tmpD.Add("cant_delete_file", "I cannot delete the temporary file ");
            tmpD.Add("orientation", "orientation");
            tmpD.Add("printer", "Printer");
            tmpD.Add("files", "Files");
            tmpD.Add("zoom", "Zoom %");
            tmpD.Add("paper", "Paper: ");
            tmpD.Add("portrait", "portrait");
            tmpD.Add("landscape", "landscape");
            tmpD.Add("images", "Images");
            //--Pre konverziu PDF
            tmpD.Add("pdf_title", "Conversion of PDF document");
            tmpD.Add("page", "Page");
            tmpD.Add("resolution", "Resolution");
            tmpD.Add("rangepage", "to");
            tmpD.Add("pdfconverting", "Converting of the PDF file.");
            tmpD.Add("pdfproblem", "File conversion problem.");
            //--Панель тач
            tmpD.Add("read_pdf", "Read");
            tmpD.Add("seldoc", "Selected document:");
            tmpD.Add("docsize", "Size X,Y");
            tmpD.Add("lefttop", "Left Top Corner X,Y");
            //--
            tmpD.Add("copy", "Copy");
            tmpD.Add("paste", "Paste");
            tmpD.Add("bringtofront", "Bring to Front");
            tmpD.Add("sendtoback", "Send to Back");
            tmpD.Add("rotateleft", "Rotate Left");
            tmpD.Add("rotateright", "Rotate Right");
            tmpD.Add("delete", "Delete");
            tmpD.Add("print", "Print");

            tmpD.Add("sellang", "Select Language");
            tmpD.Add("cropimg", "Crop image");
            tmpD.Add("changeCroppedImg", "Do you want to use the cropped image?");
            // Like the other two tables, this value is a complete sentence, unlike most entries,
            // which are single words or short labels.
            tmpD.Add("setRectangleError", "Error in crop rectangle, draw from left to right and from top to bottom.");
            //-----
            tmpD.Add("titlergstr", "Registration");
            tmpD.Add("lblansw", "Registration code");
            tmpD.Add("lblquest", "Code from program");
            tmpD.Add("btnreg", "Registration");
            tmpD.Add("done", "Done");
            tmpD.Add("emptyrgcode", "Registration code is empty");
            tmpD.Add("cantwrite", "The access to the file was denied.");
            //----
            tmpD.Add("imgSet", "Image Settings");
            tmpD.Add("imgPage", "Set page dimension for image");
            tmpD.Add("makeTransp", "White color as transparent");
            tmpD.Add("errTransp", "Cannot set transparent color");
            tmpD.Add("userPage", "User");
            tmpD.Add("pageSet", "Page Settings");
            tmpD.Add("outOFMemory", "Insufficient memory");


            return tmpD;
        }
        /// <summary>
        /// The Czech table uses the same keys and order as the Slovak and English tables. Several
        /// values, such as "Kopíruj", "Vlož" and "Hotovo", match the Slovak ones, yet each table
        /// stores its own entries.
        /// </summary>
        public Dictionary<String, String> addMessages_CZ()
        {
            Dictionary<String, String> tmpD = new Dictionary<string, string>();
            tmpD.Add("main_title", "Rozvrhnutí tisku");
            tmpD.Add("cant_delete_file", "Není možné smazat dočasný soubor ");
            tmpD.Add("orientation", "orientace");
            tmpD.Add("printer", "Tiskárna");
            tmpD.Add("files", "Soubory");
            tmpD.Add("zoom", "Zvětšení %");
            tmpD.Add("paper", "Papír: ");
            tmpD.Add("portrait", "na výšku");
            tmpD.Add("landscape", "na šířku");
            tmpD.Add("images", "Obrázky");
            //--Pre konverziu PDF
            tmpD.Add("pdf_title", "Konverze PDF dokumentu");
            tmpD.Add("page", "Strana");
            tmpD.Add("resolution", "Rozlišení");
            tmpD.Add("rangepage", "až");
            tmpD.Add("pdfconverting", "Konvertuji PDF soubor.");
            tmpD.Add("pdfproblem", "Problém s konverzí souboru.");
            //--Панель тач
            tmpD.Add("read_pdf", "Načti");
            tmpD.Add("seldoc", "Vybraný dokument:");
            tmpD.Add("docsize", "Velikost X,Y");
            tmpD.Add("lefttop", "Levý horný roh X,Y");
            //--
            tmpD.Add("copy", "Kopíruj");
            tmpD.Add("paste", "Vlož");
            tmpD.Add("bringtofront", "Přenes dopředu");
            tmpD.Add("sendtoback", "Přenes dozadu");
            tmpD.Add("rotateleft", "Otočit doleva");
            tmpD.Add("rotateright", "Otočit doprava");
            tmpD.Add("delete", "Odstranit");
            tmpD.Add("print", "Tisk");

            tmpD.Add("sellang", "Vyber jazyk");
            tmpD.Add("cropimg", "Ořezat obrázek");
            tmpD.Add("changeCroppedImg", "Použít ořezaný obrázek?");
            tmpD.Add("setRectangleError", "Chybně určený rozměr výrezu, tahejte zleva doprava a zhora nadol.");
            //-----
            tmpD.Add("titlergstr", "Registrace");
            tmpD.Add("lblansw", "Registrační kód");
            tmpD.Add("lblquest", "Kód z programu");
            tmpD.Add("btnreg", "Registruj");
            tmpD.Add("done", "Hotovo");
            tmpD.Add("emptyrgcode", "Není vyplněn registrační kód");
            tmpD.Add("cantwrite", "Přístup k souboru byl zakázán.");

            tmpD.Add("imgSet", "Nastavení obrázka");
            tmpD.Add("imgPage", "Velikost stránky pro obrázek");
            tmpD.Add("makeTransp", "Bílá barva jako průhledná");
            tmpD.Add("errTransp", "Nedá se nastavit průhledná barva");
            tmpD.Add("userPage", "Uživatelská");
            tmpD.Add("pageSet", "Nastavení strany");
            tmpD.Add("outOFMemory", "Nedostatek paměti");
            // Each call returns a fresh instance, so changes a caller makes to it do not reach the
            // Slovak or English tables or later Czech calls.
            return tmpD;
        }
    }
}

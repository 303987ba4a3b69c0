/*
 * Holds static tables, keyed by culture code, of the local words for bold, italic and oblique; the
 * static constructor fills in only the "de" entries.
 */
using System.Collections;

namespace xslfo {
    public class CultureFontStrings {
        public static Hashtable bold;
        public static Hashtable italic;
        public static Hashtable oblique;

        private CultureFontStrings() {
        }

        static CultureFontStrings() {
            bold = new Hashtable();
            italic = new Hashtable();
            oblique = new Hashtable();

            bold["de"] = "fett";
            italic["de"] = "kursiv";
            oblique["de"] = "kursiv";
        }
    }
}

/// <summary>
/// Built-in Times-Roman widths. Widths per 1000 units of the em, indexed by WinAnsiEncoding code. Codes without a glyph keep 0.
/// </summary>
sealed partial class TimesRomanFontMetrics : FontMetricsBase {
    /// <summary>
    /// Lowest code that getWidthOf measures. Any char below it, including codes 0 to 31, returns 0
    /// before the table is read, so slots 0 to 31 of widths stay 0 and are never looked up.
    /// </summary>
    static int firstChar = 32;
    /// <summary>
    /// Highest code accepted, and also the bound used to size the table. Widths gets lastChar + 1 =
    /// 256 slots, so every char that passes the range check in getWidthOf is a valid index from 32
    /// to 255.
    /// </summary>
    static int lastChar = 255;
    /// <summary>
    /// Static field initializers run in textual order before the static constructor, so lastChar is
    /// already 255 here and the array gets 256 slots. If this declaration sat above lastChar, the
    /// array would be sized from the default 0 and get a single slot, and the first store in the
    /// static constructor would throw. The array belongs to this class alone and is shared by all
    /// of its instances.
    /// </summary>
    static int[] widths = new int[lastChar + 1];
    /// <summary>
    /// Returned unchanged by getAscender for every instance. The other three Times classes below
    /// store the same 683 and -217 pair, so all four styles report the same vertical metrics.
    /// </summary>
    static int ascender = 683;
    /// <summary>
    /// Stored as a negative number and returned with its sign, so a caller that needs a positive
    /// depth must negate it: 683 - (-217) gives a total extent of 900.
    /// </summary>
    static int descender = -217;
    /// <summary>
    /// Takes no size argument, unlike getWidthOf, so the result is the stored, unscaled value
    /// whatever size the text is set in.
    /// </summary>
    public override int getAscender() {
        return ascender;
    }

    /// <summary>
    /// Returns -217 with no scaling; any scaling to a font size is left to the caller.
    /// </summary>
    public override int getDescender() {
        return descender;
    }

    /// <summary>
    /// Creating an instance does no table work, because the static constructor has already filled
    /// widths once before the first instance or static access.
    /// </summary>
    public TimesRomanFontMetrics()
        : base() {
        // Passes this style's short name to the base class. Each of the four Times classes passes
        // a different string, so this name tells the styles apart even though getWindowsName does
        // not.
        setUniqueName("TiRo");
    }

    /// <summary>
    /// Runs once, before the type is first used, and fills only the codes that have a glyph: 95
    /// codes from 32 to 126 and 123 codes from 128 to 255, 218 in all. Codes 127, 129, 141, 143,
    /// 144 and 157 have no line and keep the array default of 0, as do 0 to 31.
    /// </summary>
    static TimesRomanFontMetrics() {
        // Each char literal is cast to byte and used as the index. Every literal here is at most
        // 0xFF, so the cast never truncates and the slot equals the character code: ' ' fills slot
        // 32 and 'A' fills slot 65.
        widths[(byte)' '] = 250;
        widths[(byte)'!'] = 333;
        widths[(byte)'"'] = 408;
        widths[(byte)'#'] = 500;
        widths[(byte)'$'] = 500;
        widths[(byte)'%'] = 833;
        widths[(byte)'&'] = 778;
        widths[(byte)'\''] = 180;
        widths[(byte)'('] = 333;
        widths[(byte)')'] = 333;
        widths[(byte)'*'] = 500;
        widths[(byte)'+'] = 564;
        widths[(byte)','] = 250;
        widths[(byte)'-'] = 333;
        widths[(byte)'.'] = 250;
        widths[(byte)'/'] = 278;
        widths[(byte)'0'] = 500;
        widths[(byte)'1'] = 500;
        widths[(byte)'2'] = 500;
        widths[(byte)'3'] = 500;
        widths[(byte)'4'] = 500;
        widths[(byte)'5'] = 500;
        widths[(byte)'6'] = 500;
        widths[(byte)'7'] = 500;
        widths[(byte)'8'] = 500;
        widths[(byte)'9'] = 500;
        widths[(byte)':'] = 278;
        widths[(byte)';'] = 278;
        widths[(byte)'<'] = 564;
        widths[(byte)'='] = 564;
        widths[(byte)'>'] = 564;
        widths[(byte)'?'] = 444;
        widths[(byte)'@'] = 921;
        widths[(byte)'A'] = 722;
        widths[(byte)'B'] = 667;
        widths[(byte)'C'] = 667;
        widths[(byte)'D'] = 722;
        widths[(byte)'E'] = 611;
        widths[(byte)'F'] = 556;
        widths[(byte)'G'] = 722;
        widths[(byte)'H'] = 722;
        widths[(byte)'I'] = 333;
        widths[(byte)'J'] = 389;
        widths[(byte)'K'] = 722;
        widths[(byte)'L'] = 611;
        widths[(byte)'M'] = 889;
        widths[(byte)'N'] = 722;
        widths[(byte)'O'] = 722;
        widths[(byte)'P'] = 556;
        widths[(byte)'Q'] = 722;
        widths[(byte)'R'] = 667;
        widths[(byte)'S'] = 556;
        widths[(byte)'T'] = 611;
        widths[(byte)'U'] = 722;
        widths[(byte)'V'] = 722;
        widths[(byte)'W'] = 944;
        widths[(byte)'X'] = 722;
        widths[(byte)'Y'] = 722;
        widths[(byte)'Z'] = 611;
        widths[(byte)'['] = 333;
        widths[(byte)'\\'] = 278;
        widths[(byte)']'] = 333;
        widths[(byte)'^'] = 469;
        widths[(byte)'_'] = 500;
        widths[(byte)'`'] = 333;
        widths[(byte)'a'] = 444;
        widths[(byte)'b'] = 500;
        widths[(byte)'c'] = 444;
        widths[(byte)'d'] = 500;
        widths[(byte)'e'] = 444;
        widths[(byte)'f'] = 333;
        widths[(byte)'g'] = 500;
        widths[(byte)'h'] = 500;
        widths[(byte)'i'] = 278;
        widths[(byte)'j'] = 278;
        widths[(byte)'k'] = 500;
        widths[(byte)'l'] = 278;
        widths[(byte)'m'] = 778;
        widths[(byte)'n'] = 500;
        widths[(byte)'o'] = 500;
        widths[(byte)'p'] = 500;
        widths[(byte)'q'] = 500;
        widths[(byte)'r'] = 333;
        widths[(byte)'s'] = 389;
        widths[(byte)'t'] = 278;
        widths[(byte)'u'] = 500;
        widths[(byte)'v'] = 500;
        widths[(byte)'w'] = 722;
        widths[(byte)'x'] = 500;
        widths[(byte)'y'] = 500;
        widths[(byte)'z'] = 444;
        widths[(byte)'{'] = 480;
        widths[(byte)'|'] = 200;
        widths[(byte)'}'] = 480;
        widths[(byte)'~'] = 541;
        // From here the keys are hex escapes. In a C# char literal '\x80' is code 128, so the byte
        // cast gives index 128. Code 129 has no line and stays 0, so getWidthOf returns 0 for it
        // even though 129 lies inside the accepted range.
        widths[(byte)'\x80'] = 500;
        widths[(byte)'\x82'] = 333;
        widths[(byte)'\x83'] = 500;
        widths[(byte)'\x84'] = 444;
        widths[(byte)'\x85'] = 1000;
        widths[(byte)'\x86'] = 500;
        widths[(byte)'\x87'] = 500;
        widths[(byte)'\x88'] = 333;
        widths[(byte)'\x89'] = 1000;
        widths[(byte)'\x8a'] = 556;
        widths[(byte)'\x8b'] = 333;
        widths[(byte)'\x8c'] = 889;
        // Code 141 is skipped before this entry, and codes 143 and 144 after it. A 0 from
        // getWidthOf inside 32..255 therefore means the code has no glyph, and the return value
        // alone does not tell that case apart from an out-of-range char.
        widths[(byte)'\x8e'] = 611;
        widths[(byte)'\x91'] = 333;
        widths[(byte)'\x92'] = 333;
        widths[(byte)'\x93'] = 444;
        widths[(byte)'\x94'] = 444;
        widths[(byte)'\x95'] = 350;
        widths[(byte)'\x96'] = 500;
        widths[(byte)'\x97'] = 1000;
        widths[(byte)'\x98'] = 333;
        widths[(byte)'\x99'] = 980;
        widths[(byte)'\x9a'] = 389;
        widths[(byte)'\x9b'] = 333;
        widths[(byte)'\x9c'] = 722;
        // Code 157 is skipped just before this entry and is the last gap. Every code from 158
        // through 255 is filled.
        widths[(byte)'\x9e'] = 444;
        widths[(byte)'\x9f'] = 722;
        widths[(byte)'\xa0'] = 250;
        widths[(byte)'\xa1'] = 333;
        widths[(byte)'\xa2'] = 500;
        widths[(byte)'\xa3'] = 500;
        widths[(byte)'\xa4'] = 500;
        widths[(byte)'\xa5'] = 500;
        widths[(byte)'\xa6'] = 200;
        widths[(byte)'\xa7'] = 500;
        widths[(byte)'\xa8'] = 333;
        widths[(byte)'\xa9'] = 760;
        widths[(byte)'\xaa'] = 276;
        widths[(byte)'\xab'] = 500;
        widths[(byte)'\xac'] = 564;
        widths[(byte)'\xad'] = 333;
        widths[(byte)'\xae'] = 760;
        widths[(byte)'\xaf'] = 333;
        widths[(byte)'\xb0'] = 400;
        widths[(byte)'\xb1'] = 564;
        widths[(byte)'\xb2'] = 300;
        widths[(byte)'\xb3'] = 300;
        widths[(byte)'\xb4'] = 333;
        widths[(byte)'\xb5'] = 500;
        widths[(byte)'\xb6'] = 453;
        widths[(byte)'\xb7'] = 250;
        widths[(byte)'\xb8'] = 333;
        widths[(byte)'\xb9'] = 300;
        widths[(byte)'\xba'] = 310;
        widths[(byte)'\xbb'] = 500;
        widths[(byte)'\xbc'] = 750;
        widths[(byte)'\xbd'] = 750;
        widths[(byte)'\xbe'] = 750;
        widths[(byte)'\xbf'] = 444;
        widths[(byte)'\xc0'] = 722;
        widths[(byte)'\xc1'] = 722;
        widths[(byte)'\xc2'] = 722;
        widths[(byte)'\xc3'] = 722;
        widths[(byte)'\xc4'] = 722;
        widths[(byte)'\xc5'] = 722;
        widths[(byte)'\xc6'] = 889;
        widths[(byte)'\xc7'] = 667;
        widths[(byte)'\xc8'] = 611;
        widths[(byte)'\xc9'] = 611;
        widths[(byte)'\xca'] = 611;
        widths[(byte)'\xcb'] = 611;
        widths[(byte)'\xcc'] = 333;
        widths[(byte)'\xcd'] = 333;
        widths[(byte)'\xce'] = 333;
        widths[(byte)'\xcf'] = 333;
        widths[(byte)'\xd0'] = 722;
        widths[(byte)'\xd1'] = 722;
        widths[(byte)'\xd2'] = 722;
        widths[(byte)'\xd3'] = 722;
        widths[(byte)'\xd4'] = 722;
        widths[(byte)'\xd5'] = 722;
        widths[(byte)'\xd6'] = 722;
        widths[(byte)'\xd7'] = 564;
        widths[(byte)'\xd8'] = 722;
        widths[(byte)'\xd9'] = 722;
        widths[(byte)'\xda'] = 722;
        widths[(byte)'\xdb'] = 722;
        widths[(byte)'\xdc'] = 722;
        widths[(byte)'\xdd'] = 722;
        widths[(byte)'\xde'] = 556;
        widths[(byte)'\xdf'] = 500;
        widths[(byte)'\xe0'] = 444;
        widths[(byte)'\xe1'] = 444;
        widths[(byte)'\xe2'] = 444;
        widths[(byte)'\xe3'] = 444;
        widths[(byte)'\xe4'] = 444;
        widths[(byte)'\xe5'] = 444;
        widths[(byte)'\xe6'] = 667;
        widths[(byte)'\xe7'] = 444;
        widths[(byte)'\xe8'] = 444;
        widths[(byte)'\xe9'] = 444;
        widths[(byte)'\xea'] = 444;
        widths[(byte)'\xeb'] = 444;
        widths[(byte)'\xec'] = 278;
        widths[(byte)'\xed'] = 278;
        widths[(byte)'\xee'] = 278;
        widths[(byte)'\xef'] = 278;
        widths[(byte)'\xf0'] = 500;
        widths[(byte)'\xf1'] = 500;
        widths[(byte)'\xf2'] = 500;
        widths[(byte)'\xf3'] = 500;
        widths[(byte)'\xf4'] = 500;
        widths[(byte)'\xf5'] = 500;
        widths[(byte)'\xf6'] = 500;
        widths[(byte)'\xf7'] = 564;
        widths[(byte)'\xf8'] = 500;
        widths[(byte)'\xf9'] = 500;
        widths[(byte)'\xfa'] = 500;
        widths[(byte)'\xfb'] = 500;
        widths[(byte)'\xfc'] = 500;
        widths[(byte)'\xfd'] = 500;
        widths[(byte)'\xfe'] = 500;
        widths[(byte)'\xff'] = 500;
    }

    /// <summary>
    /// Multiplies the table width for ch by size and truncates toward zero. With size 12, 'A' gives
    /// 722 * 12 = 8664. With size 0.5, '!' gives 333 * 0.5 = 166.5, which becomes 166. Nothing is
    /// divided by 1000 here, so the units of the result depend on what the caller passes as size.
    /// </summary>
    public override int getWidthOf(char ch, float size) {
        // Compares the UTF-16 code unit directly, so any char above 255 returns 0 even if its
        // single-byte code has a width in the table. Callers must pass the byte code, not the
        // Unicode value. Zero or negative sizes pass this check and scale the result to 0 or
        // below.
        if (ch < firstChar || ch > lastChar) {
            return 0;
        }

        // The check above keeps ch within 32..255, so this index cannot go out of bounds. Each
        // call truncates on its own, so a string width built from per-character calls can lose
        // just under 1 per character. For "Hello" at size 12 the sum is 8664 + 5328 + 3336 + 3336
        // + 6000 = 26664.
        return (int)(widths[ch] * size);
    }

    /// <summary>
    /// The standard PostScript name of the upright regular Times face. This value differs among the
    /// four classes, unlike getWindowsName.
    /// </summary>
    public override string getBaseFont() {
        return "Times-Roman";
    }

    /// <summary>
    /// Lower-case family name shared by all four Times classes, so on its own it carries neither
    /// weight nor slant.
    /// </summary>
    public override string getWindowsName() {
        return "times new roman";
    }
}

/// <summary>
/// Built-in Times-Bold widths. Widths per 1000 units of the em, indexed by WinAnsiEncoding code. Codes without a glyph keep 0.
/// </summary>
sealed partial class TimesBoldFontMetrics : FontMetricsBase {
    /// <summary>
    /// Same lower bound as the Roman class. Codes below 32 return 0 from getWidthOf, and slots 0 to
    /// 31 are never read.
    /// </summary>
    static int firstChar = 32;
    /// <summary>
    /// Upper bound, which also sizes the table through the initializer on the next line.
    /// </summary>
    static int lastChar = 255;
    /// <summary>
    /// This declaration must stay after lastChar, because the initializer reads lastChar while the
    /// type initializes. The array is separate from the arrays of the other three classes, even
    /// though the field names match.
    /// </summary>
    static int[] widths = new int[lastChar + 1];
    /// <summary>
    /// Bold stores the same 683 and -217 as Roman, so choosing bold changes only the widths
    /// reported by getWidthOf, not the vertical metrics.
    /// </summary>
    static int ascender = 683;
    static int descender = -217;
    public override int getAscender() {
        return ascender;
    }

    /// <summary>
    /// Returns -217 unscaled, the same as the other three styles.
    /// </summary>
    public override int getDescender() {
        return descender;
    }

    public TimesBoldFontMetrics()
        : base() {
        // The bold style's own short name, distinct from the Roman, Italic and BoldItalic names.
        setUniqueName("TiB");
    }

    /// <summary>
    /// Fills the same 218 codes as the Roman table, with the same six gaps at 127, 129, 141, 143,
    /// 144 and 157. Only the values differ: '%' is 1000 here against 833 in Roman, and '"' is 555
    /// against 408.
    /// </summary>
    static TimesBoldFontMetrics() {
        widths[(byte)' '] = 250;
        widths[(byte)'!'] = 333;
        widths[(byte)'"'] = 555;
        widths[(byte)'#'] = 500;
        widths[(byte)'$'] = 500;
        widths[(byte)'%'] = 1000;
        widths[(byte)'&'] = 833;
        widths[(byte)'\''] = 278;
        widths[(byte)'('] = 333;
        widths[(byte)')'] = 333;
        widths[(byte)'*'] = 500;
        widths[(byte)'+'] = 570;
        widths[(byte)','] = 250;
        widths[(byte)'-'] = 333;
        widths[(byte)'.'] = 250;
        widths[(byte)'/'] = 278;
        widths[(byte)'0'] = 500;
        widths[(byte)'1'] = 500;
        widths[(byte)'2'] = 500;
        widths[(byte)'3'] = 500;
        widths[(byte)'4'] = 500;
        widths[(byte)'5'] = 500;
        widths[(byte)'6'] = 500;
        widths[(byte)'7'] = 500;
        widths[(byte)'8'] = 500;
        widths[(byte)'9'] = 500;
        widths[(byte)':'] = 333;
        widths[(byte)';'] = 333;
        widths[(byte)'<'] = 570;
        widths[(byte)'='] = 570;
        widths[(byte)'>'] = 570;
        widths[(byte)'?'] = 500;
        widths[(byte)'@'] = 930;
        widths[(byte)'A'] = 722;
        widths[(byte)'B'] = 667;
        widths[(byte)'C'] = 722;
        widths[(byte)'D'] = 722;
        widths[(byte)'E'] = 667;
        widths[(byte)'F'] = 611;
        widths[(byte)'G'] = 778;
        widths[(byte)'H'] = 778;
        widths[(byte)'I'] = 389;
        widths[(byte)'J'] = 500;
        widths[(byte)'K'] = 778;
        widths[(byte)'L'] = 667;
        widths[(byte)'M'] = 944;
        widths[(byte)'N'] = 722;
        widths[(byte)'O'] = 778;
        widths[(byte)'P'] = 611;
        widths[(byte)'Q'] = 778;
        widths[(byte)'R'] = 722;
        widths[(byte)'S'] = 556;
        widths[(byte)'T'] = 667;
        widths[(byte)'U'] = 722;
        widths[(byte)'V'] = 722;
        // 'W' is 1000 here, the full per-1000 unit, so getWidthOf('W', 12) returns 12000.
        widths[(byte)'W'] = 1000;
        widths[(byte)'X'] = 722;
        widths[(byte)'Y'] = 722;
        widths[(byte)'Z'] = 667;
        widths[(byte)'['] = 333;
        widths[(byte)'\\'] = 278;
        widths[(byte)']'] = 333;
        widths[(byte)'^'] = 581;
        widths[(byte)'_'] = 500;
        widths[(byte)'`'] = 333;
        widths[(byte)'a'] = 500;
        widths[(byte)'b'] = 556;
        widths[(byte)'c'] = 444;
        widths[(byte)'d'] = 556;
        widths[(byte)'e'] = 444;
        widths[(byte)'f'] = 333;
        widths[(byte)'g'] = 500;
        widths[(byte)'h'] = 556;
        widths[(byte)'i'] = 278;
        widths[(byte)'j'] = 333;
        widths[(byte)'k'] = 556;
        widths[(byte)'l'] = 278;
        widths[(byte)'m'] = 833;
        widths[(byte)'n'] = 556;
        widths[(byte)'o'] = 500;
        widths[(byte)'p'] = 556;
        widths[(byte)'q'] = 556;
        widths[(byte)'r'] = 444;
        widths[(byte)'s'] = 389;
        widths[(byte)'t'] = 333;
        widths[(byte)'u'] = 556;
        widths[(byte)'v'] = 500;
        widths[(byte)'w'] = 722;
        widths[(byte)'x'] = 500;
        widths[(byte)'y'] = 500;
        widths[(byte)'z'] = 444;
        widths[(byte)'{'] = 394;
        widths[(byte)'|'] = 220;
        widths[(byte)'}'] = 394;
        widths[(byte)'~'] = 520;
        // The hex-escaped range starts here. Code 129 has no line and keeps 0, as in every Times
        // table.
        widths[(byte)'\x80'] = 500;
        widths[(byte)'\x82'] = 333;
        widths[(byte)'\x83'] = 500;
        widths[(byte)'\x84'] = 500;
        widths[(byte)'\x85'] = 1000;
        widths[(byte)'\x86'] = 500;
        widths[(byte)'\x87'] = 500;
        widths[(byte)'\x88'] = 333;
        widths[(byte)'\x89'] = 1000;
        widths[(byte)'\x8a'] = 556;
        widths[(byte)'\x8b'] = 333;
        widths[(byte)'\x8c'] = 1000;
        widths[(byte)'\x8e'] = 667;
        widths[(byte)'\x91'] = 333;
        widths[(byte)'\x92'] = 333;
        widths[(byte)'\x93'] = 500;
        widths[(byte)'\x94'] = 500;
        widths[(byte)'\x95'] = 350;
        widths[(byte)'\x96'] = 500;
        widths[(byte)'\x97'] = 1000;
        widths[(byte)'\x98'] = 333;
        widths[(byte)'\x99'] = 1000;
        widths[(byte)'\x9a'] = 389;
        widths[(byte)'\x9b'] = 333;
        widths[(byte)'\x9c'] = 722;
        widths[(byte)'\x9e'] = 444;
        widths[(byte)'\x9f'] = 722;
        widths[(byte)'\xa0'] = 250;
        widths[(byte)'\xa1'] = 333;
        widths[(byte)'\xa2'] = 500;
        widths[(byte)'\xa3'] = 500;
        widths[(byte)'\xa4'] = 500;
        widths[(byte)'\xa5'] = 500;
        widths[(byte)'\xa6'] = 220;
        widths[(byte)'\xa7'] = 500;
        widths[(byte)'\xa8'] = 333;
        widths[(byte)'\xa9'] = 747;
        widths[(byte)'\xaa'] = 300;
        widths[(byte)'\xab'] = 500;
        widths[(byte)'\xac'] = 570;
        widths[(byte)'\xad'] = 333;
        widths[(byte)'\xae'] = 747;
        widths[(byte)'\xaf'] = 333;
        widths[(byte)'\xb0'] = 400;
        widths[(byte)'\xb1'] = 570;
        widths[(byte)'\xb2'] = 300;
        widths[(byte)'\xb3'] = 300;
        widths[(byte)'\xb4'] = 333;
        widths[(byte)'\xb5'] = 556;
        widths[(byte)'\xb6'] = 540;
        widths[(byte)'\xb7'] = 250;
        widths[(byte)'\xb8'] = 333;
        widths[(byte)'\xb9'] = 300;
        widths[(byte)'\xba'] = 330;
        widths[(byte)'\xbb'] = 500;
        widths[(byte)'\xbc'] = 750;
        widths[(byte)'\xbd'] = 750;
        widths[(byte)'\xbe'] = 750;
        widths[(byte)'\xbf'] = 500;
        widths[(byte)'\xc0'] = 722;
        widths[(byte)'\xc1'] = 722;
        widths[(byte)'\xc2'] = 722;
        widths[(byte)'\xc3'] = 722;
        widths[(byte)'\xc4'] = 722;
        widths[(byte)'\xc5'] = 722;
        widths[(byte)'\xc6'] = 1000;
        widths[(byte)'\xc7'] = 722;
        widths[(byte)'\xc8'] = 667;
        widths[(byte)'\xc9'] = 667;
        widths[(byte)'\xca'] = 667;
        widths[(byte)'\xcb'] = 667;
        widths[(byte)'\xcc'] = 389;
        widths[(byte)'\xcd'] = 389;
        widths[(byte)'\xce'] = 389;
        widths[(byte)'\xcf'] = 389;
        widths[(byte)'\xd0'] = 722;
        widths[(byte)'\xd1'] = 722;
        widths[(byte)'\xd2'] = 778;
        widths[(byte)'\xd3'] = 778;
        widths[(byte)'\xd4'] = 778;
        widths[(byte)'\xd5'] = 778;
        widths[(byte)'\xd6'] = 778;
        widths[(byte)'\xd7'] = 570;
        widths[(byte)'\xd8'] = 778;
        widths[(byte)'\xd9'] = 722;
        widths[(byte)'\xda'] = 722;
        widths[(byte)'\xdb'] = 722;
        widths[(byte)'\xdc'] = 722;
        widths[(byte)'\xdd'] = 722;
        widths[(byte)'\xde'] = 611;
        widths[(byte)'\xdf'] = 556;
        widths[(byte)'\xe0'] = 500;
        widths[(byte)'\xe1'] = 500;
        widths[(byte)'\xe2'] = 500;
        widths[(byte)'\xe3'] = 500;
        widths[(byte)'\xe4'] = 500;
        widths[(byte)'\xe5'] = 500;
        widths[(byte)'\xe6'] = 722;
        widths[(byte)'\xe7'] = 444;
        widths[(byte)'\xe8'] = 444;
        widths[(byte)'\xe9'] = 444;
        widths[(byte)'\xea'] = 444;
        widths[(byte)'\xeb'] = 444;
        widths[(byte)'\xec'] = 278;
        widths[(byte)'\xed'] = 278;
        widths[(byte)'\xee'] = 278;
        widths[(byte)'\xef'] = 278;
        widths[(byte)'\xf0'] = 500;
        widths[(byte)'\xf1'] = 556;
        widths[(byte)'\xf2'] = 500;
        widths[(byte)'\xf3'] = 500;
        widths[(byte)'\xf4'] = 500;
        widths[(byte)'\xf5'] = 500;
        widths[(byte)'\xf6'] = 500;
        widths[(byte)'\xf7'] = 570;
        widths[(byte)'\xf8'] = 500;
        widths[(byte)'\xf9'] = 556;
        widths[(byte)'\xfa'] = 556;
        widths[(byte)'\xfb'] = 556;
        widths[(byte)'\xfc'] = 556;
        widths[(byte)'\xfd'] = 500;
        widths[(byte)'\xfe'] = 556;
        widths[(byte)'\xff'] = 500;
    }

    /// <summary>
    /// Same computation as Roman, but read from this class's table. 'a' is 500 here against 444 in
    /// Roman, so at size 9 it returns 4500 rather than 3996.
    /// </summary>
    public override int getWidthOf(char ch, float size) {
        // Chars outside 32..255, including every code unit above 255, return 0 without reading the
        // table.
        if (ch < firstChar || ch > lastChar) {
            return 0;
        }

        // The float product is truncated, not rounded. 'b' at size 0.3 gives 556 * 0.3, about
        // 166.8, which becomes 166.
        return (int)(widths[ch] * size);
    }

    /// <summary>
    /// Bold PostScript base name. It is the only member besides the widths and the unique name that
    /// tells this class apart from Roman.
    /// </summary>
    public override string getBaseFont() {
        return "Times-Bold";
    }

    /// <summary>
    /// Identical to the other Times classes, so the bold weight is not carried by this string.
    /// </summary>
    public override string getWindowsName() {
        return "times new roman";
    }
}

/// <summary>
/// Built-in Times-Italic widths. Widths per 1000 units of the em, indexed by WinAnsiEncoding code. Codes without a glyph keep 0.
/// </summary>
sealed partial class TimesItalicFontMetrics : FontMetricsBase {
    /// <summary>
    /// Lower bound shared with the other Times tables. Control codes return 0.
    /// </summary>
    static int firstChar = 32;
    static int lastChar = 255;
    /// <summary>
    /// Declared after lastChar for the same initialization-order reason as in the Roman class. This
    /// array is filled only by this class's static constructor.
    /// </summary>
    static int[] widths = new int[lastChar + 1];
    /// <summary>
    /// Italic keeps the same 683 and -217 pair, so the slant changes none of the vertical values
    /// returned here.
    /// </summary>
    static int ascender = 683;
    static int descender = -217;
    /// <summary>
    /// Returns 683 regardless of instance or size.
    /// </summary>
    public override int getAscender() {
        return ascender;
    }

    public override int getDescender() {
        return descender;
    }

    public TimesItalicFontMetrics()
        : base() {
        // The italic style's own short name, one of four distinct names across the Times classes.
        setUniqueName("TiI");
    }

    /// <summary>
    /// Writes the same set of 218 codes as the other Times tables, leaving 127, 129, 141, 143, 144
    /// and 157 at 0. Values differ from the upright face in places, for example '+' is 675 here
    /// against 564 in Roman.
    /// </summary>
    static TimesItalicFontMetrics() {
        widths[(byte)' '] = 250;
        widths[(byte)'!'] = 333;
        widths[(byte)'"'] = 420;
        widths[(byte)'#'] = 500;
        widths[(byte)'$'] = 500;
        widths[(byte)'%'] = 833;
        widths[(byte)'&'] = 778;
        widths[(byte)'\''] = 214;
        widths[(byte)'('] = 333;
        widths[(byte)')'] = 333;
        widths[(byte)'*'] = 500;
        widths[(byte)'+'] = 675;
        widths[(byte)','] = 250;
        widths[(byte)'-'] = 333;
        widths[(byte)'.'] = 250;
        widths[(byte)'/'] = 278;
        widths[(byte)'0'] = 500;
        widths[(byte)'1'] = 500;
        widths[(byte)'2'] = 500;
        widths[(byte)'3'] = 500;
        widths[(byte)'4'] = 500;
        widths[(byte)'5'] = 500;
        widths[(byte)'6'] = 500;
        widths[(byte)'7'] = 500;
        widths[(byte)'8'] = 500;
        widths[(byte)'9'] = 500;
        widths[(byte)':'] = 333;
        widths[(byte)';'] = 333;
        widths[(byte)'<'] = 675;
        widths[(byte)'='] = 675;
        widths[(byte)'>'] = 675;
        widths[(byte)'?'] = 500;
        widths[(byte)'@'] = 920;
        // Capitals can be narrower than in Roman: 'A' is 611 here against 722, so at size 10
        // getWidthOf returns 6110 rather than 7220.
        widths[(byte)'A'] = 611;
        widths[(byte)'B'] = 611;
        widths[(byte)'C'] = 667;
        widths[(byte)'D'] = 722;
        widths[(byte)'E'] = 611;
        widths[(byte)'F'] = 611;
        widths[(byte)'G'] = 722;
        widths[(byte)'H'] = 722;
        widths[(byte)'I'] = 333;
        widths[(byte)'J'] = 444;
        widths[(byte)'K'] = 667;
        widths[(byte)'L'] = 556;
        widths[(byte)'M'] = 833;
        widths[(byte)'N'] = 667;
        widths[(byte)'O'] = 722;
        widths[(byte)'P'] = 611;
        widths[(byte)'Q'] = 722;
        widths[(byte)'R'] = 611;
        widths[(byte)'S'] = 500;
        widths[(byte)'T'] = 556;
        widths[(byte)'U'] = 722;
        widths[(byte)'V'] = 611;
        widths[(byte)'W'] = 833;
        widths[(byte)'X'] = 611;
        widths[(byte)'Y'] = 556;
        widths[(byte)'Z'] = 556;
        widths[(byte)'['] = 389;
        widths[(byte)'\\'] = 278;
        widths[(byte)']'] = 389;
        widths[(byte)'^'] = 422;
        widths[(byte)'_'] = 500;
        widths[(byte)'`'] = 333;
        widths[(byte)'a'] = 500;
        widths[(byte)'b'] = 500;
        widths[(byte)'c'] = 444;
        widths[(byte)'d'] = 500;
        widths[(byte)'e'] = 444;
        widths[(byte)'f'] = 278;
        widths[(byte)'g'] = 500;
        widths[(byte)'h'] = 500;
        widths[(byte)'i'] = 278;
        widths[(byte)'j'] = 278;
        widths[(byte)'k'] = 444;
        widths[(byte)'l'] = 278;
        widths[(byte)'m'] = 722;
        widths[(byte)'n'] = 500;
        widths[(byte)'o'] = 500;
        widths[(byte)'p'] = 500;
        widths[(byte)'q'] = 500;
        widths[(byte)'r'] = 389;
        widths[(byte)'s'] = 389;
        widths[(byte)'t'] = 278;
        widths[(byte)'u'] = 500;
        widths[(byte)'v'] = 444;
        widths[(byte)'w'] = 667;
        widths[(byte)'x'] = 444;
        widths[(byte)'y'] = 444;
        widths[(byte)'z'] = 389;
        widths[(byte)'{'] = 400;
        widths[(byte)'|'] = 275;
        widths[(byte)'}'] = 400;
        widths[(byte)'~'] = 541;
        // Start of the hex-escaped entries. The same five gaps inside 128..159 as in the other
        // tables apply.
        widths[(byte)'\x80'] = 500;
        widths[(byte)'\x82'] = 333;
        widths[(byte)'\x83'] = 500;
        widths[(byte)'\x84'] = 556;
        widths[(byte)'\x85'] = 889;
        widths[(byte)'\x86'] = 500;
        widths[(byte)'\x87'] = 500;
        widths[(byte)'\x88'] = 333;
        widths[(byte)'\x89'] = 1000;
        widths[(byte)'\x8a'] = 500;
        widths[(byte)'\x8b'] = 333;
        widths[(byte)'\x8c'] = 944;
        widths[(byte)'\x8e'] = 556;
        widths[(byte)'\x91'] = 333;
        widths[(byte)'\x92'] = 333;
        widths[(byte)'\x93'] = 556;
        widths[(byte)'\x94'] = 556;
        widths[(byte)'\x95'] = 350;
        widths[(byte)'\x96'] = 500;
        widths[(byte)'\x97'] = 889;
        widths[(byte)'\x98'] = 333;
        widths[(byte)'\x99'] = 980;
        widths[(byte)'\x9a'] = 389;
        widths[(byte)'\x9b'] = 333;
        widths[(byte)'\x9c'] = 667;
        widths[(byte)'\x9e'] = 389;
        widths[(byte)'\x9f'] = 556;
        widths[(byte)'\xa0'] = 250;
        widths[(byte)'\xa1'] = 389;
        widths[(byte)'\xa2'] = 500;
        widths[(byte)'\xa3'] = 500;
        widths[(byte)'\xa4'] = 500;
        widths[(byte)'\xa5'] = 500;
        widths[(byte)'\xa6'] = 275;
        widths[(byte)'\xa7'] = 500;
        widths[(byte)'\xa8'] = 333;
        widths[(byte)'\xa9'] = 760;
        widths[(byte)'\xaa'] = 276;
        widths[(byte)'\xab'] = 500;
        widths[(byte)'\xac'] = 675;
        widths[(byte)'\xad'] = 333;
        widths[(byte)'\xae'] = 760;
        widths[(byte)'\xaf'] = 333;
        widths[(byte)'\xb0'] = 400;
        widths[(byte)'\xb1'] = 675;
        widths[(byte)'\xb2'] = 300;
        widths[(byte)'\xb3'] = 300;
        widths[(byte)'\xb4'] = 333;
        widths[(byte)'\xb5'] = 500;
        widths[(byte)'\xb6'] = 523;
        widths[(byte)'\xb7'] = 250;
        widths[(byte)'\xb8'] = 333;
        widths[(byte)'\xb9'] = 300;
        widths[(byte)'\xba'] = 310;
        widths[(byte)'\xbb'] = 500;
        widths[(byte)'\xbc'] = 750;
        widths[(byte)'\xbd'] = 750;
        widths[(byte)'\xbe'] = 750;
        widths[(byte)'\xbf'] = 500;
        widths[(byte)'\xc0'] = 611;
        widths[(byte)'\xc1'] = 611;
        widths[(byte)'\xc2'] = 611;
        widths[(byte)'\xc3'] = 611;
        widths[(byte)'\xc4'] = 611;
        widths[(byte)'\xc5'] = 611;
        widths[(byte)'\xc6'] = 889;
        widths[(byte)'\xc7'] = 667;
        widths[(byte)'\xc8'] = 611;
        widths[(byte)'\xc9'] = 611;
        widths[(byte)'\xca'] = 611;
        widths[(byte)'\xcb'] = 611;
        widths[(byte)'\xcc'] = 333;
        widths[(byte)'\xcd'] = 333;
        widths[(byte)'\xce'] = 333;
        widths[(byte)'\xcf'] = 333;
        widths[(byte)'\xd0'] = 722;
        widths[(byte)'\xd1'] = 667;
        widths[(byte)'\xd2'] = 722;
        widths[(byte)'\xd3'] = 722;
        widths[(byte)'\xd4'] = 722;
        widths[(byte)'\xd5'] = 722;
        widths[(byte)'\xd6'] = 722;
        widths[(byte)'\xd7'] = 675;
        widths[(byte)'\xd8'] = 722;
        widths[(byte)'\xd9'] = 722;
        widths[(byte)'\xda'] = 722;
        widths[(byte)'\xdb'] = 722;
        widths[(byte)'\xdc'] = 722;
        widths[(byte)'\xdd'] = 556;
        widths[(byte)'\xde'] = 611;
        widths[(byte)'\xdf'] = 500;
        widths[(byte)'\xe0'] = 500;
        widths[(byte)'\xe1'] = 500;
        widths[(byte)'\xe2'] = 500;
        widths[(byte)'\xe3'] = 500;
        widths[(byte)'\xe4'] = 500;
        widths[(byte)'\xe5'] = 500;
        widths[(byte)'\xe6'] = 667;
        widths[(byte)'\xe7'] = 444;
        widths[(byte)'\xe8'] = 444;
        widths[(byte)'\xe9'] = 444;
        widths[(byte)'\xea'] = 444;
        widths[(byte)'\xeb'] = 444;
        widths[(byte)'\xec'] = 278;
        widths[(byte)'\xed'] = 278;
        widths[(byte)'\xee'] = 278;
        widths[(byte)'\xef'] = 278;
        widths[(byte)'\xf0'] = 500;
        widths[(byte)'\xf1'] = 500;
        widths[(byte)'\xf2'] = 500;
        widths[(byte)'\xf3'] = 500;
        widths[(byte)'\xf4'] = 500;
        widths[(byte)'\xf5'] = 500;
        widths[(byte)'\xf6'] = 500;
        widths[(byte)'\xf7'] = 675;
        widths[(byte)'\xf8'] = 500;
        widths[(byte)'\xf9'] = 500;
        widths[(byte)'\xfa'] = 500;
        widths[(byte)'\xfb'] = 500;
        widths[(byte)'\xfc'] = 500;
        widths[(byte)'\xfd'] = 444;
        widths[(byte)'\xfe'] = 500;
        widths[(byte)'\xff'] = 444;
    }

    /// <summary>
    /// Scales by size from this table and truncates. '+' at size 1.5 gives 675 * 1.5 = 1012.5,
    /// which becomes 1012.
    /// </summary>
    public override int getWidthOf(char ch, float size) {
        // Out-of-range codes return 0 in the same way as the other classes, so a 0 result can mean
        // an unfilled slot or a char outside 32..255.
        if (ch < firstChar || ch > lastChar) {
            return 0;
        }

        // The index cannot go out of bounds, because the check above limits ch to 32..255 and the
        // array has 256 slots.
        return (int)(widths[ch] * size);
    }

    /// <summary>
    /// Italic PostScript base name. It differs from the other three classes.
    /// </summary>
    public override string getBaseFont() {
        return "Times-Italic";
    }

    /// <summary>
    /// Same family string as the upright and bold classes, so the slant is not carried by this
    /// string.
    /// </summary>
    public override string getWindowsName() {
        return "times new roman";
    }
}

/// <summary>
/// Built-in Times-BoldItalic widths. Widths per 1000 units of the em, indexed by WinAnsiEncoding code. Codes without a glyph keep 0.
/// </summary>
sealed partial class TimesBoldItalicFontMetrics : FontMetricsBase {
    /// <summary>
    /// Lower bound, shared with the other three Times tables.
    /// </summary>
    static int firstChar = 32;
    static int lastChar = 255;
    /// <summary>
    /// Sized from lastChar declared just above, giving 256 slots. Keeping this order matters
    /// because static initializers run top to bottom.
    /// </summary>
    static int[] widths = new int[lastChar + 1];
    /// <summary>
    /// The fourth class with the 683 and -217 pair. All Times styles here report identical vertical
    /// metrics.
    /// </summary>
    static int ascender = 683;
    static int descender = -217;
    public override int getAscender() {
        return ascender;
    }

    /// <summary>
    /// Returns -217 unscaled. Any conversion to the font size is left to the caller.
    /// </summary>
    public override int getDescender() {
        return descender;
    }

    public TimesBoldItalicFontMetrics()
        : base() {
        // The bold italic style's own short name, the last of four distinct names.
        setUniqueName("TiBI");
    }

    /// <summary>
    /// Fills the same 218 codes, with the same six gaps, as the other Times classes. Its values mix
    /// bold and italic traits: 'h' is 556 as in Bold, while 'v' is 444 as in Italic.
    /// </summary>
    static TimesBoldItalicFontMetrics() {
        widths[(byte)' '] = 250;
        widths[(byte)'!'] = 389;
        widths[(byte)'"'] = 555;
        widths[(byte)'#'] = 500;
        widths[(byte)'$'] = 500;
        widths[(byte)'%'] = 833;
        widths[(byte)'&'] = 778;
        widths[(byte)'\''] = 278;
        widths[(byte)'('] = 333;
        widths[(byte)')'] = 333;
        widths[(byte)'*'] = 500;
        widths[(byte)'+'] = 570;
        widths[(byte)','] = 250;
        widths[(byte)'-'] = 333;
        widths[(byte)'.'] = 250;
        widths[(byte)'/'] = 278;
        widths[(byte)'0'] = 500;
        widths[(byte)'1'] = 500;
        widths[(byte)'2'] = 500;
        widths[(byte)'3'] = 500;
        widths[(byte)'4'] = 500;
        widths[(byte)'5'] = 500;
        widths[(byte)'6'] = 500;
        widths[(byte)'7'] = 500;
        widths[(byte)'8'] = 500;
        widths[(byte)'9'] = 500;
        widths[(byte)':'] = 333;
        widths[(byte)';'] = 333;
        widths[(byte)'<'] = 570;
        widths[(byte)'='] = 570;
        widths[(byte)'>'] = 570;
        widths[(byte)'?'] = 500;
        // '@' is 832 here, narrower than the 921, 930 and 920 stored in the Roman, Bold and Italic
        // tables.
        widths[(byte)'@'] = 832;
        widths[(byte)'A'] = 667;
        widths[(byte)'B'] = 667;
        widths[(byte)'C'] = 667;
        widths[(byte)'D'] = 722;
        widths[(byte)'E'] = 667;
        widths[(byte)'F'] = 667;
        widths[(byte)'G'] = 722;
        widths[(byte)'H'] = 778;
        widths[(byte)'I'] = 389;
        widths[(byte)'J'] = 500;
        widths[(byte)'K'] = 667;
        widths[(byte)'L'] = 611;
        widths[(byte)'M'] = 889;
        widths[(byte)'N'] = 722;
        widths[(byte)'O'] = 722;
        widths[(byte)'P'] = 611;
        widths[(byte)'Q'] = 722;
        widths[(byte)'R'] = 667;
        widths[(byte)'S'] = 556;
        widths[(byte)'T'] = 611;
        widths[(byte)'U'] = 722;
        widths[(byte)'V'] = 667;
        widths[(byte)'W'] = 889;
        widths[(byte)'X'] = 667;
        widths[(byte)'Y'] = 611;
        widths[(byte)'Z'] = 611;
        widths[(byte)'['] = 333;
        widths[(byte)'\\'] = 278;
        widths[(byte)']'] = 333;
        widths[(byte)'^'] = 570;
        widths[(byte)'_'] = 500;
        widths[(byte)'`'] = 333;
        widths[(byte)'a'] = 500;
        widths[(byte)'b'] = 500;
        widths[(byte)'c'] = 444;
        widths[(byte)'d'] = 500;
        widths[(byte)'e'] = 444;
        widths[(byte)'f'] = 333;
        widths[(byte)'g'] = 500;
        widths[(byte)'h'] = 556;
        widths[(byte)'i'] = 278;
        widths[(byte)'j'] = 278;
        widths[(byte)'k'] = 500;
        widths[(byte)'l'] = 278;
        widths[(byte)'m'] = 778;
        widths[(byte)'n'] = 556;
        widths[(byte)'o'] = 500;
        widths[(byte)'p'] = 500;
        widths[(byte)'q'] = 500;
        widths[(byte)'r'] = 389;
        widths[(byte)'s'] = 389;
        widths[(byte)'t'] = 278;
        widths[(byte)'u'] = 556;
        widths[(byte)'v'] = 444;
        widths[(byte)'w'] = 667;
        widths[(byte)'x'] = 500;
        widths[(byte)'y'] = 444;
        widths[(byte)'z'] = 389;
        widths[(byte)'{'] = 348;
        widths[(byte)'|'] = 220;
        widths[(byte)'}'] = 348;
        widths[(byte)'~'] = 570;
        // The hex range starts here. Code 129 is skipped and returns 0.
        widths[(byte)'\x80'] = 500;
        widths[(byte)'\x82'] = 333;
        widths[(byte)'\x83'] = 500;
        widths[(byte)'\x84'] = 500;
        widths[(byte)'\x85'] = 1000;
        widths[(byte)'\x86'] = 500;
        widths[(byte)'\x87'] = 500;
        widths[(byte)'\x88'] = 333;
        widths[(byte)'\x89'] = 1000;
        widths[(byte)'\x8a'] = 556;
        widths[(byte)'\x8b'] = 333;
        widths[(byte)'\x8c'] = 944;
        widths[(byte)'\x8e'] = 611;
        widths[(byte)'\x91'] = 333;
        widths[(byte)'\x92'] = 333;
        widths[(byte)'\x93'] = 500;
        widths[(byte)'\x94'] = 500;
        widths[(byte)'\x95'] = 350;
        widths[(byte)'\x96'] = 500;
        widths[(byte)'\x97'] = 1000;
        widths[(byte)'\x98'] = 333;
        widths[(byte)'\x99'] = 1000;
        widths[(byte)'\x9a'] = 389;
        widths[(byte)'\x9b'] = 333;
        widths[(byte)'\x9c'] = 722;
        widths[(byte)'\x9e'] = 389;
        widths[(byte)'\x9f'] = 611;
        widths[(byte)'\xa0'] = 250;
        widths[(byte)'\xa1'] = 389;
        widths[(byte)'\xa2'] = 500;
        widths[(byte)'\xa3'] = 500;
        widths[(byte)'\xa4'] = 500;
        widths[(byte)'\xa5'] = 500;
        widths[(byte)'\xa6'] = 220;
        widths[(byte)'\xa7'] = 500;
        widths[(byte)'\xa8'] = 333;
        widths[(byte)'\xa9'] = 747;
        widths[(byte)'\xaa'] = 266;
        widths[(byte)'\xab'] = 500;
        widths[(byte)'\xac'] = 606;
        widths[(byte)'\xad'] = 333;
        widths[(byte)'\xae'] = 747;
        widths[(byte)'\xaf'] = 333;
        widths[(byte)'\xb0'] = 400;
        widths[(byte)'\xb1'] = 570;
        widths[(byte)'\xb2'] = 300;
        widths[(byte)'\xb3'] = 300;
        widths[(byte)'\xb4'] = 333;
        widths[(byte)'\xb5'] = 576;
        widths[(byte)'\xb6'] = 500;
        widths[(byte)'\xb7'] = 250;
        widths[(byte)'\xb8'] = 333;
        widths[(byte)'\xb9'] = 300;
        widths[(byte)'\xba'] = 300;
        widths[(byte)'\xbb'] = 500;
        widths[(byte)'\xbc'] = 750;
        widths[(byte)'\xbd'] = 750;
        widths[(byte)'\xbe'] = 750;
        widths[(byte)'\xbf'] = 500;
        widths[(byte)'\xc0'] = 667;
        widths[(byte)'\xc1'] = 667;
        widths[(byte)'\xc2'] = 667;
        widths[(byte)'\xc3'] = 667;
        widths[(byte)'\xc4'] = 667;
        widths[(byte)'\xc5'] = 667;
        widths[(byte)'\xc6'] = 944;
        widths[(byte)'\xc7'] = 667;
        widths[(byte)'\xc8'] = 667;
        widths[(byte)'\xc9'] = 667;
        widths[(byte)'\xca'] = 667;
        widths[(byte)'\xcb'] = 667;
        widths[(byte)'\xcc'] = 389;
        widths[(byte)'\xcd'] = 389;
        widths[(byte)'\xce'] = 389;
        widths[(byte)'\xcf'] = 389;
        widths[(byte)'\xd0'] = 722;
        widths[(byte)'\xd1'] = 722;
        widths[(byte)'\xd2'] = 722;
        widths[(byte)'\xd3'] = 722;
        widths[(byte)'\xd4'] = 722;
        widths[(byte)'\xd5'] = 722;
        widths[(byte)'\xd6'] = 722;
        widths[(byte)'\xd7'] = 570;
        widths[(byte)'\xd8'] = 722;
        widths[(byte)'\xd9'] = 722;
        widths[(byte)'\xda'] = 722;
        widths[(byte)'\xdb'] = 722;
        widths[(byte)'\xdc'] = 722;
        widths[(byte)'\xdd'] = 611;
        widths[(byte)'\xde'] = 611;
        widths[(byte)'\xdf'] = 500;
        widths[(byte)'\xe0'] = 500;
        widths[(byte)'\xe1'] = 500;
        widths[(byte)'\xe2'] = 500;
        widths[(byte)'\xe3'] = 500;
        widths[(byte)'\xe4'] = 500;
        widths[(byte)'\xe5'] = 500;
        widths[(byte)'\xe6'] = 722;
        widths[(byte)'\xe7'] = 444;
        widths[(byte)'\xe8'] = 444;
        widths[(byte)'\xe9'] = 444;
        widths[(byte)'\xea'] = 444;
        widths[(byte)'\xeb'] = 444;
        widths[(byte)'\xec'] = 278;
        widths[(byte)'\xed'] = 278;
        widths[(byte)'\xee'] = 278;
        widths[(byte)'\xef'] = 278;
        widths[(byte)'\xf0'] = 500;
        widths[(byte)'\xf1'] = 556;
        widths[(byte)'\xf2'] = 500;
        widths[(byte)'\xf3'] = 500;
        widths[(byte)'\xf4'] = 500;
        widths[(byte)'\xf5'] = 500;
        widths[(byte)'\xf6'] = 500;
        widths[(byte)'\xf7'] = 570;
        widths[(byte)'\xf8'] = 500;
        widths[(byte)'\xf9'] = 556;
        widths[(byte)'\xfa'] = 556;
        widths[(byte)'\xfb'] = 556;
        widths[(byte)'\xfc'] = 556;
        widths[(byte)'\xfd'] = 444;
        widths[(byte)'\xfe'] = 500;
        widths[(byte)'\xff'] = 444;
    }

    /// <summary>
    /// Scales the table width by size and truncates toward zero. 'H' at size 11 gives 778 * 11 =
    /// 8558, and '!' at size 0.25 gives 389 * 0.25 = 97.25, which becomes 97.
    /// </summary>
    public override int getWidthOf(char ch, float size) {
        // Codes below 32 or above 255 return 0 here too, without reading the table.
        if (ch < firstChar || ch > lastChar) {
            return 0;
        }

        // Read and multiplied as in the other three classes, so only the table values set this
        // class's widths apart.
        return (int)(widths[ch] * size);
    }

    /// <summary>
    /// Bold italic PostScript base name, the fourth distinct value among these classes.
    /// </summary>
    public override string getBaseFont() {
        return "Times-BoldItalic";
    }

    /// <summary>
    /// Same lower-case family string as the other three classes. Neither weight nor slant can be
    /// read from it.
    /// </summary>
    public override string getWindowsName() {
        return "times new roman";
    }
}

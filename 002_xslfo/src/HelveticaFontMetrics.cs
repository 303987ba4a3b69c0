/// <summary>
/// Built-in Helvetica widths. Widths per 1000 units of the em, indexed by WinAnsiEncoding code. Codes without a glyph keep 0.
/// </summary>
partial class HelveticaFontMetrics : FontMetricsBase {
    static int firstChar = 32;
    static int lastChar = 255;
    /// <summary>
    /// Static field initializers run in textual order, so lastChar is already 255 here and the
    /// array gets 256 slots, one for each code from 0 to 255. If this line moved above lastChar,
    /// the array would have length 1 and the first assignment in the static constructor would
    /// throw. Slots the static constructor never sets stay 0.
    /// </summary>
    static int[] widths = new int[lastChar + 1];
    /// <summary>
    /// Returned by getAscender exactly as stored; no font size is applied to it, unlike the widths
    /// in getWidthOf.
    /// </summary>
    static int ascender = 718;
    /// <summary>
    /// Stored as a negative value and returned by getDescender without scaling.
    /// </summary>
    static int descender = -207;
    public override int getAscender() {
        return ascender;
    }

    public override int getDescender() {
        return descender;
    }

    /// <summary>
    /// The instance constructor sets only the unique name. The width table is static and filled
    /// once per type by the static constructor, which the runtime runs before the first instance is
    /// created or the first static member is used.
    /// </summary>
    public HelveticaFontMetrics()
        : base() {
        // HelveticaObliqueFontMetrics runs this base constructor first and then replaces "Helv"
        // with its own name, so the name left on an object depends on its exact type.
        setUniqueName("Helv");
    }

    /// <summary>
    /// Fills the table shared by every HelveticaFontMetrics instance and by the oblique subclass,
    /// which inherits it. Codes in 32 to 255 that get no line here keep 0 and so measure as 0.
    /// Examples are 127, 0x81, 0x8d, 0x8f, 0x90 and 0x9d.
    /// </summary>
    static HelveticaFontMetrics() {
        // Every character literal used as a key is at most 0xff, so the (byte) cast never changes
        // its value. Each index is the character's own code; for example ' ' stores 278 at index
        // 32.
        widths[(byte)' '] = 278;
        widths[(byte)'!'] = 278;
        widths[(byte)'"'] = 355;
        widths[(byte)'#'] = 556;
        widths[(byte)'$'] = 556;
        widths[(byte)'%'] = 889;
        widths[(byte)'&'] = 667;
        widths[(byte)'\''] = 191;
        widths[(byte)'('] = 333;
        widths[(byte)')'] = 333;
        widths[(byte)'*'] = 389;
        widths[(byte)'+'] = 584;
        widths[(byte)','] = 278;
        widths[(byte)'-'] = 333;
        widths[(byte)'.'] = 278;
        widths[(byte)'/'] = 278;
        widths[(byte)'0'] = 556;
        widths[(byte)'1'] = 556;
        widths[(byte)'2'] = 556;
        widths[(byte)'3'] = 556;
        widths[(byte)'4'] = 556;
        widths[(byte)'5'] = 556;
        widths[(byte)'6'] = 556;
        widths[(byte)'7'] = 556;
        widths[(byte)'8'] = 556;
        widths[(byte)'9'] = 556;
        widths[(byte)':'] = 278;
        widths[(byte)';'] = 278;
        widths[(byte)'<'] = 584;
        widths[(byte)'='] = 584;
        widths[(byte)'>'] = 584;
        widths[(byte)'?'] = 556;
        widths[(byte)'@'] = 1015;
        widths[(byte)'A'] = 667;
        widths[(byte)'B'] = 667;
        widths[(byte)'C'] = 722;
        widths[(byte)'D'] = 722;
        widths[(byte)'E'] = 667;
        widths[(byte)'F'] = 611;
        widths[(byte)'G'] = 778;
        widths[(byte)'H'] = 722;
        widths[(byte)'I'] = 278;
        widths[(byte)'J'] = 500;
        widths[(byte)'K'] = 667;
        widths[(byte)'L'] = 556;
        widths[(byte)'M'] = 833;
        widths[(byte)'N'] = 722;
        widths[(byte)'O'] = 778;
        widths[(byte)'P'] = 667;
        widths[(byte)'Q'] = 778;
        widths[(byte)'R'] = 722;
        widths[(byte)'S'] = 667;
        widths[(byte)'T'] = 611;
        widths[(byte)'U'] = 722;
        widths[(byte)'V'] = 667;
        widths[(byte)'W'] = 944;
        widths[(byte)'X'] = 667;
        widths[(byte)'Y'] = 667;
        widths[(byte)'Z'] = 611;
        widths[(byte)'['] = 278;
        widths[(byte)'\\'] = 278;
        widths[(byte)']'] = 278;
        widths[(byte)'^'] = 469;
        widths[(byte)'_'] = 556;
        widths[(byte)'`'] = 333;
        widths[(byte)'a'] = 556;
        widths[(byte)'b'] = 556;
        widths[(byte)'c'] = 500;
        widths[(byte)'d'] = 556;
        widths[(byte)'e'] = 556;
        widths[(byte)'f'] = 278;
        widths[(byte)'g'] = 556;
        widths[(byte)'h'] = 556;
        widths[(byte)'i'] = 222;
        widths[(byte)'j'] = 222;
        widths[(byte)'k'] = 500;
        widths[(byte)'l'] = 222;
        widths[(byte)'m'] = 833;
        widths[(byte)'n'] = 556;
        widths[(byte)'o'] = 556;
        widths[(byte)'p'] = 556;
        widths[(byte)'q'] = 556;
        widths[(byte)'r'] = 333;
        widths[(byte)'s'] = 500;
        widths[(byte)'t'] = 278;
        widths[(byte)'u'] = 556;
        widths[(byte)'v'] = 500;
        widths[(byte)'w'] = 722;
        widths[(byte)'x'] = 500;
        widths[(byte)'y'] = 500;
        widths[(byte)'z'] = 500;
        widths[(byte)'{'] = 334;
        widths[(byte)'|'] = 260;
        widths[(byte)'}'] = 334;
        widths[(byte)'~'] = 584;
        // The keys from here on are written as escapes. '\x80' is the char whose numeric value is
        // 128, so it fills slot 128. Code 127, between '~' and this line, is left at 0.
        widths[(byte)'\x80'] = 556;
        widths[(byte)'\x82'] = 222;
        widths[(byte)'\x83'] = 556;
        widths[(byte)'\x84'] = 333;
        widths[(byte)'\x85'] = 1000;
        widths[(byte)'\x86'] = 556;
        widths[(byte)'\x87'] = 556;
        widths[(byte)'\x88'] = 333;
        widths[(byte)'\x89'] = 1000;
        widths[(byte)'\x8a'] = 667;
        widths[(byte)'\x8b'] = 333;
        widths[(byte)'\x8c'] = 1000;
        // 0x8d is skipped between 0x8c and 0x8e, and 0x8f and 0x90 are skipped before 0x91, so
        // these slots keep 0.
        widths[(byte)'\x8e'] = 611;
        widths[(byte)'\x91'] = 222;
        widths[(byte)'\x92'] = 222;
        widths[(byte)'\x93'] = 333;
        widths[(byte)'\x94'] = 333;
        widths[(byte)'\x95'] = 350;
        widths[(byte)'\x96'] = 556;
        widths[(byte)'\x97'] = 1000;
        widths[(byte)'\x98'] = 333;
        widths[(byte)'\x99'] = 1000;
        widths[(byte)'\x9a'] = 500;
        widths[(byte)'\x9b'] = 333;
        widths[(byte)'\x9c'] = 944;
        widths[(byte)'\x9e'] = 500;
        widths[(byte)'\x9f'] = 667;
        // From 0xa0 to 0xff every code has an entry, so no gaps remain in this part of the table.
        widths[(byte)'\xa0'] = 278;
        widths[(byte)'\xa1'] = 333;
        widths[(byte)'\xa2'] = 556;
        widths[(byte)'\xa3'] = 556;
        widths[(byte)'\xa4'] = 556;
        widths[(byte)'\xa5'] = 556;
        widths[(byte)'\xa6'] = 260;
        widths[(byte)'\xa7'] = 556;
        widths[(byte)'\xa8'] = 333;
        widths[(byte)'\xa9'] = 737;
        widths[(byte)'\xaa'] = 370;
        widths[(byte)'\xab'] = 556;
        widths[(byte)'\xac'] = 584;
        widths[(byte)'\xad'] = 333;
        widths[(byte)'\xae'] = 737;
        widths[(byte)'\xaf'] = 333;
        widths[(byte)'\xb0'] = 400;
        widths[(byte)'\xb1'] = 584;
        widths[(byte)'\xb2'] = 333;
        widths[(byte)'\xb3'] = 333;
        widths[(byte)'\xb4'] = 333;
        widths[(byte)'\xb5'] = 556;
        widths[(byte)'\xb6'] = 537;
        widths[(byte)'\xb7'] = 278;
        widths[(byte)'\xb8'] = 333;
        widths[(byte)'\xb9'] = 333;
        widths[(byte)'\xba'] = 365;
        widths[(byte)'\xbb'] = 556;
        widths[(byte)'\xbc'] = 834;
        widths[(byte)'\xbd'] = 834;
        widths[(byte)'\xbe'] = 834;
        widths[(byte)'\xbf'] = 611;
        widths[(byte)'\xc0'] = 667;
        widths[(byte)'\xc1'] = 667;
        widths[(byte)'\xc2'] = 667;
        widths[(byte)'\xc3'] = 667;
        widths[(byte)'\xc4'] = 667;
        widths[(byte)'\xc5'] = 667;
        widths[(byte)'\xc6'] = 1000;
        widths[(byte)'\xc7'] = 722;
        widths[(byte)'\xc8'] = 667;
        widths[(byte)'\xc9'] = 667;
        widths[(byte)'\xca'] = 667;
        widths[(byte)'\xcb'] = 667;
        widths[(byte)'\xcc'] = 278;
        widths[(byte)'\xcd'] = 278;
        widths[(byte)'\xce'] = 278;
        widths[(byte)'\xcf'] = 278;
        widths[(byte)'\xd0'] = 722;
        widths[(byte)'\xd1'] = 722;
        widths[(byte)'\xd2'] = 778;
        widths[(byte)'\xd3'] = 778;
        widths[(byte)'\xd4'] = 778;
        widths[(byte)'\xd5'] = 778;
        widths[(byte)'\xd6'] = 778;
        widths[(byte)'\xd7'] = 584;
        widths[(byte)'\xd8'] = 778;
        widths[(byte)'\xd9'] = 722;
        widths[(byte)'\xda'] = 722;
        widths[(byte)'\xdb'] = 722;
        widths[(byte)'\xdc'] = 722;
        widths[(byte)'\xdd'] = 667;
        widths[(byte)'\xde'] = 667;
        widths[(byte)'\xdf'] = 611;
        widths[(byte)'\xe0'] = 556;
        widths[(byte)'\xe1'] = 556;
        widths[(byte)'\xe2'] = 556;
        widths[(byte)'\xe3'] = 556;
        widths[(byte)'\xe4'] = 556;
        widths[(byte)'\xe5'] = 556;
        widths[(byte)'\xe6'] = 889;
        widths[(byte)'\xe7'] = 500;
        widths[(byte)'\xe8'] = 556;
        widths[(byte)'\xe9'] = 556;
        widths[(byte)'\xea'] = 556;
        widths[(byte)'\xeb'] = 556;
        widths[(byte)'\xec'] = 278;
        widths[(byte)'\xed'] = 278;
        widths[(byte)'\xee'] = 278;
        widths[(byte)'\xef'] = 278;
        widths[(byte)'\xf0'] = 556;
        widths[(byte)'\xf1'] = 556;
        widths[(byte)'\xf2'] = 556;
        widths[(byte)'\xf3'] = 556;
        widths[(byte)'\xf4'] = 556;
        widths[(byte)'\xf5'] = 556;
        widths[(byte)'\xf6'] = 556;
        widths[(byte)'\xf7'] = 584;
        widths[(byte)'\xf8'] = 611;
        widths[(byte)'\xf9'] = 556;
        widths[(byte)'\xfa'] = 556;
        widths[(byte)'\xfb'] = 556;
        widths[(byte)'\xfc'] = 556;
        widths[(byte)'\xfd'] = 500;
        widths[(byte)'\xfe'] = 556;
        widths[(byte)'\xff'] = 500;
    }

    /// <summary>
    /// Multiplies the stored per-code width by size and truncates toward zero in the int cast. For
    /// example, 'A' is 667, so size 10 gives 6670 and size 10.5 gives 7003.5, which becomes 7003.
    /// The result therefore stays in the table's 1000-per-em scale multiplied by size.
    /// </summary>
    public override int getWidthOf(char ch, float size) {
        // Rejects codes outside 32 to 255 before the array is read, so control codes and any char
        // above 255 return 0 without an index error. The char's numeric value itself is the lookup
        // key; no conversion to a one-byte code happens here.
        if (ch < firstChar || ch > lastChar) {
            return 0;
        }

        // The char converts to an int index, and after the guard that index is always between 32
        // and 255.
        return (int)(widths[ch] * size);
    }

    /// <summary>
    /// The only member the oblique subclass replaces besides the unique name. Widths and vertical
    /// metrics stay those of this class.
    /// </summary>
    public override string getBaseFont() {
        return "Helvetica";
    }

    /// <summary>
    /// Returns the same lower-case family name as the bold class, so both weights report one family
    /// here.
    /// </summary>
    public override string getWindowsName() {
        return "helvetica";
    }
}

/// <summary>
/// Built-in Helvetica-Bold widths. Widths per 1000 units of the em, indexed by WinAnsiEncoding code. Codes without a glyph keep 0.
/// </summary>
partial class HelveticaBoldFontMetrics : FontMetricsBase {
    static int firstChar = 32;
    static int lastChar = 255;
    /// <summary>
    /// This is a separate static table from the one in HelveticaFontMetrics, because static fields
    /// belong to the type that declares them. Helvetica-Bold widths never mix with the regular
    /// ones.
    /// </summary>
    static int[] widths = new int[lastChar + 1];
    /// <summary>
    /// Holds the same ascender and descender values as HelveticaFontMetrics, so vertical metrics
    /// match across the two weights. Only the widths differ.
    /// </summary>
    static int ascender = 718;
    static int descender = -207;
    public override int getAscender() {
        return ascender;
    }

    public override int getDescender() {
        return descender;
    }

    /// <summary>
    /// Like the regular class, it only sets the unique name. HelveticaBoldObliqueFontMetrics later
    /// overwrites "HelvB" after this constructor has run.
    /// </summary>
    public HelveticaBoldFontMetrics()
        : base() {
        setUniqueName("HelvB");
    }

    /// <summary>
    /// Fills the bold table once for this type and for the bold oblique subclass. The same codes as
    /// in the regular table are left unset: 127, 0x81, 0x8d, 0x8f, 0x90 and 0x9d all keep 0.
    /// </summary>
    static HelveticaBoldFontMetrics() {
        widths[(byte)' '] = 278;
        // Many punctuation and lower-case widths are wider here than in the regular table. '!' is
        // 333 against 278, and 'b' is 611 against 556, so text measured with the wrong class
        // changes length.
        widths[(byte)'!'] = 333;
        widths[(byte)'"'] = 474;
        widths[(byte)'#'] = 556;
        widths[(byte)'$'] = 556;
        widths[(byte)'%'] = 889;
        widths[(byte)'&'] = 722;
        widths[(byte)'\''] = 238;
        widths[(byte)'('] = 333;
        widths[(byte)')'] = 333;
        widths[(byte)'*'] = 389;
        widths[(byte)'+'] = 584;
        widths[(byte)','] = 278;
        widths[(byte)'-'] = 333;
        widths[(byte)'.'] = 278;
        widths[(byte)'/'] = 278;
        widths[(byte)'0'] = 556;
        widths[(byte)'1'] = 556;
        widths[(byte)'2'] = 556;
        widths[(byte)'3'] = 556;
        widths[(byte)'4'] = 556;
        widths[(byte)'5'] = 556;
        widths[(byte)'6'] = 556;
        widths[(byte)'7'] = 556;
        widths[(byte)'8'] = 556;
        widths[(byte)'9'] = 556;
        widths[(byte)':'] = 333;
        widths[(byte)';'] = 333;
        widths[(byte)'<'] = 584;
        widths[(byte)'='] = 584;
        widths[(byte)'>'] = 584;
        widths[(byte)'?'] = 611;
        widths[(byte)'@'] = 975;
        widths[(byte)'A'] = 722;
        widths[(byte)'B'] = 722;
        widths[(byte)'C'] = 722;
        widths[(byte)'D'] = 722;
        widths[(byte)'E'] = 667;
        widths[(byte)'F'] = 611;
        widths[(byte)'G'] = 778;
        widths[(byte)'H'] = 722;
        widths[(byte)'I'] = 278;
        widths[(byte)'J'] = 556;
        widths[(byte)'K'] = 722;
        widths[(byte)'L'] = 611;
        widths[(byte)'M'] = 833;
        widths[(byte)'N'] = 722;
        widths[(byte)'O'] = 778;
        widths[(byte)'P'] = 667;
        widths[(byte)'Q'] = 778;
        widths[(byte)'R'] = 722;
        widths[(byte)'S'] = 667;
        widths[(byte)'T'] = 611;
        widths[(byte)'U'] = 722;
        widths[(byte)'V'] = 667;
        widths[(byte)'W'] = 944;
        widths[(byte)'X'] = 667;
        widths[(byte)'Y'] = 667;
        widths[(byte)'Z'] = 611;
        widths[(byte)'['] = 333;
        widths[(byte)'\\'] = 278;
        widths[(byte)']'] = 333;
        widths[(byte)'^'] = 584;
        widths[(byte)'_'] = 556;
        widths[(byte)'`'] = 333;
        widths[(byte)'a'] = 556;
        widths[(byte)'b'] = 611;
        widths[(byte)'c'] = 556;
        widths[(byte)'d'] = 611;
        widths[(byte)'e'] = 556;
        widths[(byte)'f'] = 333;
        widths[(byte)'g'] = 611;
        widths[(byte)'h'] = 611;
        widths[(byte)'i'] = 278;
        widths[(byte)'j'] = 278;
        widths[(byte)'k'] = 556;
        widths[(byte)'l'] = 278;
        widths[(byte)'m'] = 889;
        widths[(byte)'n'] = 611;
        widths[(byte)'o'] = 611;
        widths[(byte)'p'] = 611;
        widths[(byte)'q'] = 611;
        widths[(byte)'r'] = 389;
        widths[(byte)'s'] = 556;
        widths[(byte)'t'] = 333;
        widths[(byte)'u'] = 611;
        widths[(byte)'v'] = 556;
        widths[(byte)'w'] = 778;
        widths[(byte)'x'] = 556;
        widths[(byte)'y'] = 556;
        widths[(byte)'z'] = 500;
        widths[(byte)'{'] = 389;
        widths[(byte)'|'] = 280;
        widths[(byte)'}'] = 389;
        widths[(byte)'~'] = 584;
        // Escaped keys fill slots by numeric value, exactly as in the regular table. 0x8d, 0x8f
        // and 0x90 are skipped again below.
        widths[(byte)'\x80'] = 556;
        widths[(byte)'\x82'] = 278;
        widths[(byte)'\x83'] = 556;
        widths[(byte)'\x84'] = 500;
        widths[(byte)'\x85'] = 1000;
        widths[(byte)'\x86'] = 556;
        widths[(byte)'\x87'] = 556;
        widths[(byte)'\x88'] = 333;
        widths[(byte)'\x89'] = 1000;
        widths[(byte)'\x8a'] = 667;
        widths[(byte)'\x8b'] = 333;
        widths[(byte)'\x8c'] = 1000;
        widths[(byte)'\x8e'] = 611;
        widths[(byte)'\x91'] = 278;
        widths[(byte)'\x92'] = 278;
        widths[(byte)'\x93'] = 500;
        widths[(byte)'\x94'] = 500;
        widths[(byte)'\x95'] = 350;
        widths[(byte)'\x96'] = 556;
        widths[(byte)'\x97'] = 1000;
        widths[(byte)'\x98'] = 333;
        widths[(byte)'\x99'] = 1000;
        widths[(byte)'\x9a'] = 556;
        widths[(byte)'\x9b'] = 333;
        widths[(byte)'\x9c'] = 944;
        widths[(byte)'\x9e'] = 500;
        widths[(byte)'\x9f'] = 667;
        widths[(byte)'\xa0'] = 278;
        widths[(byte)'\xa1'] = 333;
        widths[(byte)'\xa2'] = 556;
        widths[(byte)'\xa3'] = 556;
        widths[(byte)'\xa4'] = 556;
        widths[(byte)'\xa5'] = 556;
        widths[(byte)'\xa6'] = 280;
        widths[(byte)'\xa7'] = 556;
        widths[(byte)'\xa8'] = 333;
        widths[(byte)'\xa9'] = 737;
        widths[(byte)'\xaa'] = 370;
        widths[(byte)'\xab'] = 556;
        widths[(byte)'\xac'] = 584;
        widths[(byte)'\xad'] = 333;
        widths[(byte)'\xae'] = 737;
        widths[(byte)'\xaf'] = 333;
        widths[(byte)'\xb0'] = 400;
        widths[(byte)'\xb1'] = 584;
        widths[(byte)'\xb2'] = 333;
        widths[(byte)'\xb3'] = 333;
        widths[(byte)'\xb4'] = 333;
        widths[(byte)'\xb5'] = 611;
        widths[(byte)'\xb6'] = 556;
        widths[(byte)'\xb7'] = 278;
        widths[(byte)'\xb8'] = 333;
        widths[(byte)'\xb9'] = 333;
        widths[(byte)'\xba'] = 365;
        widths[(byte)'\xbb'] = 556;
        widths[(byte)'\xbc'] = 834;
        widths[(byte)'\xbd'] = 834;
        widths[(byte)'\xbe'] = 834;
        widths[(byte)'\xbf'] = 611;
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
        widths[(byte)'\xcc'] = 278;
        widths[(byte)'\xcd'] = 278;
        widths[(byte)'\xce'] = 278;
        widths[(byte)'\xcf'] = 278;
        widths[(byte)'\xd0'] = 722;
        widths[(byte)'\xd1'] = 722;
        widths[(byte)'\xd2'] = 778;
        widths[(byte)'\xd3'] = 778;
        widths[(byte)'\xd4'] = 778;
        widths[(byte)'\xd5'] = 778;
        widths[(byte)'\xd6'] = 778;
        widths[(byte)'\xd7'] = 584;
        widths[(byte)'\xd8'] = 778;
        widths[(byte)'\xd9'] = 722;
        widths[(byte)'\xda'] = 722;
        widths[(byte)'\xdb'] = 722;
        widths[(byte)'\xdc'] = 722;
        widths[(byte)'\xdd'] = 667;
        widths[(byte)'\xde'] = 667;
        widths[(byte)'\xdf'] = 611;
        widths[(byte)'\xe0'] = 556;
        widths[(byte)'\xe1'] = 556;
        widths[(byte)'\xe2'] = 556;
        widths[(byte)'\xe3'] = 556;
        widths[(byte)'\xe4'] = 556;
        widths[(byte)'\xe5'] = 556;
        widths[(byte)'\xe6'] = 889;
        widths[(byte)'\xe7'] = 556;
        widths[(byte)'\xe8'] = 556;
        widths[(byte)'\xe9'] = 556;
        widths[(byte)'\xea'] = 556;
        widths[(byte)'\xeb'] = 556;
        widths[(byte)'\xec'] = 278;
        widths[(byte)'\xed'] = 278;
        widths[(byte)'\xee'] = 278;
        widths[(byte)'\xef'] = 278;
        widths[(byte)'\xf0'] = 611;
        widths[(byte)'\xf1'] = 611;
        widths[(byte)'\xf2'] = 611;
        widths[(byte)'\xf3'] = 611;
        widths[(byte)'\xf4'] = 611;
        widths[(byte)'\xf5'] = 611;
        widths[(byte)'\xf6'] = 611;
        widths[(byte)'\xf7'] = 584;
        widths[(byte)'\xf8'] = 611;
        widths[(byte)'\xf9'] = 611;
        widths[(byte)'\xfa'] = 611;
        widths[(byte)'\xfb'] = 611;
        widths[(byte)'\xfc'] = 611;
        widths[(byte)'\xfd'] = 556;
        widths[(byte)'\xfe'] = 611;
        widths[(byte)'\xff'] = 556;
    }

    /// <summary>
    /// Computed the same way as in HelveticaFontMetrics, but from this class's own table. For
    /// example, 'b' is 611, so size 10.5 gives 6415.5, which truncates to 6415.
    /// </summary>
    public override int getWidthOf(char ch, float size) {
        // The same 32 to 255 range check keeps the index inside the 256-slot array and returns 0
        // for anything else.
        if (ch < firstChar || ch > lastChar) {
            return 0;
        }

        return (int)(widths[ch] * size);
    }

    public override string getBaseFont() {
        return "Helvetica-Bold";
    }

    /// <summary>
    /// Shares the family name "helvetica" with the regular class. The bold oblique subclass
    /// inherits this method unchanged.
    /// </summary>
    public override string getWindowsName() {
        return "helvetica";
    }
}

/// <summary>
/// Built-in Helvetica-Oblique metrics: the widths of Helvetica, slanted.
/// </summary>
sealed partial class HelveticaObliqueFontMetrics : HelveticaFontMetrics {
    /// <summary>
    /// The inherited constructor of HelveticaFontMetrics runs first and sets "Helv"; this body then
    /// replaces it with "HelvI". Widths, ascender, descender, getWidthOf and getWindowsName are all
    /// inherited, so slanting changes no measured advance.
    /// </summary>
    public HelveticaObliqueFontMetrics() {
        setUniqueName("HelvI");
    }

    /// <summary>
    /// Only the base font name differs from the parent. Every measurement comes from the
    /// HelveticaFontMetrics table.
    /// </summary>
    public override string getBaseFont() {
        return "Helvetica-Oblique";
    }
}

/// <summary>
/// Built-in Helvetica-BoldOblique metrics: the widths of Helvetica-Bold, slanted.
/// </summary>
sealed partial class HelveticaBoldObliqueFontMetrics : HelveticaBoldFontMetrics {
    /// <summary>
    /// The HelveticaBoldFontMetrics constructor runs first and sets "HelvB"; this body replaces it
    /// with "HelvBI". Measurements come from the bold table.
    /// </summary>
    public HelveticaBoldObliqueFontMetrics() {
        setUniqueName("HelvBI");
    }

    /// <summary>
    /// Returns its own base font name while inheriting every width and vertical metric from
    /// HelveticaBoldFontMetrics.
    /// </summary>
    public override string getBaseFont() {
        return "Helvetica-BoldOblique";
    }
}

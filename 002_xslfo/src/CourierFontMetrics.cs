/// <summary>
/// Built-in Courier widths. Widths per 1000 units of the em, indexed by WinAnsiEncoding code. Codes without a glyph keep 0.
/// </summary>
sealed partial class CourierFontMetrics : FontMetricsBase {
    static int firstChar = 32;
    static int lastChar = 255;
    static int[] widths = new int[lastChar + 1];
    static int ascender = 629;
    static int descender = -157;
    public override int getAscender() {
        return ascender;
    }

    public override int getDescender() {
        return descender;
    }

    public CourierFontMetrics()
        : base() {
        setUniqueName("Cour");
    }

    static CourierFontMetrics() {
        widths[(byte)' '] = 600;
        widths[(byte)'!'] = 600;
        widths[(byte)'"'] = 600;
        widths[(byte)'#'] = 600;
        widths[(byte)'$'] = 600;
        widths[(byte)'%'] = 600;
        widths[(byte)'&'] = 600;
        widths[(byte)'\''] = 600;
        widths[(byte)'('] = 600;
        widths[(byte)')'] = 600;
        widths[(byte)'*'] = 600;
        widths[(byte)'+'] = 600;
        widths[(byte)','] = 600;
        widths[(byte)'-'] = 600;
        widths[(byte)'.'] = 600;
        widths[(byte)'/'] = 600;
        widths[(byte)'0'] = 600;
        widths[(byte)'1'] = 600;
        widths[(byte)'2'] = 600;
        widths[(byte)'3'] = 600;
        widths[(byte)'4'] = 600;
        widths[(byte)'5'] = 600;
        widths[(byte)'6'] = 600;
        widths[(byte)'7'] = 600;
        widths[(byte)'8'] = 600;
        widths[(byte)'9'] = 600;
        widths[(byte)':'] = 600;
        widths[(byte)';'] = 600;
        widths[(byte)'<'] = 600;
        widths[(byte)'='] = 600;
        widths[(byte)'>'] = 600;
        widths[(byte)'?'] = 600;
        widths[(byte)'@'] = 600;
        widths[(byte)'A'] = 600;
        widths[(byte)'B'] = 600;
        widths[(byte)'C'] = 600;
        widths[(byte)'D'] = 600;
        widths[(byte)'E'] = 600;
        widths[(byte)'F'] = 600;
        widths[(byte)'G'] = 600;
        widths[(byte)'H'] = 600;
        widths[(byte)'I'] = 600;
        widths[(byte)'J'] = 600;
        widths[(byte)'K'] = 600;
        widths[(byte)'L'] = 600;
        widths[(byte)'M'] = 600;
        widths[(byte)'N'] = 600;
        widths[(byte)'O'] = 600;
        widths[(byte)'P'] = 600;
        widths[(byte)'Q'] = 600;
        widths[(byte)'R'] = 600;
        widths[(byte)'S'] = 600;
        widths[(byte)'T'] = 600;
        widths[(byte)'U'] = 600;
        widths[(byte)'V'] = 600;
        widths[(byte)'W'] = 600;
        widths[(byte)'X'] = 600;
        widths[(byte)'Y'] = 600;
        widths[(byte)'Z'] = 600;
        widths[(byte)'['] = 600;
        widths[(byte)'\\'] = 600;
        widths[(byte)']'] = 600;
        widths[(byte)'^'] = 600;
        widths[(byte)'_'] = 600;
        widths[(byte)'`'] = 600;
        widths[(byte)'a'] = 600;
        widths[(byte)'b'] = 600;
        widths[(byte)'c'] = 600;
        widths[(byte)'d'] = 600;
        widths[(byte)'e'] = 600;
        widths[(byte)'f'] = 600;
        widths[(byte)'g'] = 600;
        widths[(byte)'h'] = 600;
        widths[(byte)'i'] = 600;
        widths[(byte)'j'] = 600;
        widths[(byte)'k'] = 600;
        widths[(byte)'l'] = 600;
        widths[(byte)'m'] = 600;
        widths[(byte)'n'] = 600;
        widths[(byte)'o'] = 600;
        widths[(byte)'p'] = 600;
        widths[(byte)'q'] = 600;
        widths[(byte)'r'] = 600;
        widths[(byte)'s'] = 600;
        widths[(byte)'t'] = 600;
        widths[(byte)'u'] = 600;
        widths[(byte)'v'] = 600;
        widths[(byte)'w'] = 600;
        widths[(byte)'x'] = 600;
        widths[(byte)'y'] = 600;
        widths[(byte)'z'] = 600;
        widths[(byte)'{'] = 600;
        widths[(byte)'|'] = 600;
        widths[(byte)'}'] = 600;
        widths[(byte)'~'] = 600;
        widths[(byte)'\x80'] = 600;
        widths[(byte)'\x82'] = 600;
        widths[(byte)'\x83'] = 600;
        widths[(byte)'\x84'] = 600;
        widths[(byte)'\x85'] = 600;
        widths[(byte)'\x86'] = 600;
        widths[(byte)'\x87'] = 600;
        widths[(byte)'\x88'] = 600;
        widths[(byte)'\x89'] = 600;
        widths[(byte)'\x8a'] = 600;
        widths[(byte)'\x8b'] = 600;
        widths[(byte)'\x8c'] = 600;
        widths[(byte)'\x8e'] = 600;
        widths[(byte)'\x91'] = 600;
        widths[(byte)'\x92'] = 600;
        widths[(byte)'\x93'] = 600;
        widths[(byte)'\x94'] = 600;
        widths[(byte)'\x95'] = 600;
        widths[(byte)'\x96'] = 600;
        widths[(byte)'\x97'] = 600;
        widths[(byte)'\x98'] = 600;
        widths[(byte)'\x99'] = 600;
        widths[(byte)'\x9a'] = 600;
        widths[(byte)'\x9b'] = 600;
        widths[(byte)'\x9c'] = 600;
        widths[(byte)'\x9e'] = 600;
        widths[(byte)'\x9f'] = 600;
        widths[(byte)'\xa0'] = 600;
        widths[(byte)'\xa1'] = 600;
        widths[(byte)'\xa2'] = 600;
        widths[(byte)'\xa3'] = 600;
        widths[(byte)'\xa4'] = 600;
        widths[(byte)'\xa5'] = 600;
        widths[(byte)'\xa6'] = 600;
        widths[(byte)'\xa7'] = 600;
        widths[(byte)'\xa8'] = 600;
        widths[(byte)'\xa9'] = 600;
        widths[(byte)'\xaa'] = 600;
        widths[(byte)'\xab'] = 600;
        widths[(byte)'\xac'] = 600;
        widths[(byte)'\xad'] = 600;
        widths[(byte)'\xae'] = 600;
        widths[(byte)'\xaf'] = 600;
        widths[(byte)'\xb0'] = 600;
        widths[(byte)'\xb1'] = 600;
        widths[(byte)'\xb2'] = 600;
        widths[(byte)'\xb3'] = 600;
        widths[(byte)'\xb4'] = 600;
        widths[(byte)'\xb5'] = 600;
        widths[(byte)'\xb6'] = 600;
        widths[(byte)'\xb7'] = 600;
        widths[(byte)'\xb8'] = 600;
        widths[(byte)'\xb9'] = 600;
        widths[(byte)'\xba'] = 600;
        widths[(byte)'\xbb'] = 600;
        widths[(byte)'\xbc'] = 600;
        widths[(byte)'\xbd'] = 600;
        widths[(byte)'\xbe'] = 600;
        widths[(byte)'\xbf'] = 600;
        widths[(byte)'\xc0'] = 600;
        widths[(byte)'\xc1'] = 600;
        widths[(byte)'\xc2'] = 600;
        widths[(byte)'\xc3'] = 600;
        widths[(byte)'\xc4'] = 600;
        widths[(byte)'\xc5'] = 600;
        widths[(byte)'\xc6'] = 600;
        widths[(byte)'\xc7'] = 600;
        widths[(byte)'\xc8'] = 600;
        widths[(byte)'\xc9'] = 600;
        widths[(byte)'\xca'] = 600;
        widths[(byte)'\xcb'] = 600;
        widths[(byte)'\xcc'] = 600;
        widths[(byte)'\xcd'] = 600;
        widths[(byte)'\xce'] = 600;
        widths[(byte)'\xcf'] = 600;
        widths[(byte)'\xd0'] = 600;
        widths[(byte)'\xd1'] = 600;
        widths[(byte)'\xd2'] = 600;
        widths[(byte)'\xd3'] = 600;
        widths[(byte)'\xd4'] = 600;
        widths[(byte)'\xd5'] = 600;
        widths[(byte)'\xd6'] = 600;
        widths[(byte)'\xd7'] = 600;
        widths[(byte)'\xd8'] = 600;
        widths[(byte)'\xd9'] = 600;
        widths[(byte)'\xda'] = 600;
        widths[(byte)'\xdb'] = 600;
        widths[(byte)'\xdc'] = 600;
        widths[(byte)'\xdd'] = 600;
        widths[(byte)'\xde'] = 600;
        widths[(byte)'\xdf'] = 600;
        widths[(byte)'\xe0'] = 600;
        widths[(byte)'\xe1'] = 600;
        widths[(byte)'\xe2'] = 600;
        widths[(byte)'\xe3'] = 600;
        widths[(byte)'\xe4'] = 600;
        widths[(byte)'\xe5'] = 600;
        widths[(byte)'\xe6'] = 600;
        widths[(byte)'\xe7'] = 600;
        widths[(byte)'\xe8'] = 600;
        widths[(byte)'\xe9'] = 600;
        widths[(byte)'\xea'] = 600;
        widths[(byte)'\xeb'] = 600;
        widths[(byte)'\xec'] = 600;
        widths[(byte)'\xed'] = 600;
        widths[(byte)'\xee'] = 600;
        widths[(byte)'\xef'] = 600;
        widths[(byte)'\xf0'] = 600;
        widths[(byte)'\xf1'] = 600;
        widths[(byte)'\xf2'] = 600;
        widths[(byte)'\xf3'] = 600;
        widths[(byte)'\xf4'] = 600;
        widths[(byte)'\xf5'] = 600;
        widths[(byte)'\xf6'] = 600;
        widths[(byte)'\xf7'] = 600;
        widths[(byte)'\xf8'] = 600;
        widths[(byte)'\xf9'] = 600;
        widths[(byte)'\xfa'] = 600;
        widths[(byte)'\xfb'] = 600;
        widths[(byte)'\xfc'] = 600;
        widths[(byte)'\xfd'] = 600;
        widths[(byte)'\xfe'] = 600;
        widths[(byte)'\xff'] = 600;
    }

    public override int getWidthOf(char ch, float size) {
        if (ch < firstChar || ch > lastChar) {
            return 0;
        }

        return (int)(widths[ch] * size);
    }

    public override string getBaseFont() {
        return "Courier";
    }

    public override string getWindowsName() {
        return "courier new";
    }
}

/// <summary>
/// Built-in Courier-Bold widths. Widths per 1000 units of the em, indexed by WinAnsiEncoding code. Codes without a glyph keep 0.
/// </summary>
sealed partial class CourierBoldFontMetrics : FontMetricsBase {
    static int firstChar = 32;
    static int lastChar = 255;
    static int[] widths = new int[lastChar + 1];
    static int ascender = 629;
    static int descender = -157;
    public override int getAscender() {
        return ascender;
    }

    public override int getDescender() {
        return descender;
    }

    public CourierBoldFontMetrics()
        : base() {
        setUniqueName("CourB");
    }

    static CourierBoldFontMetrics() {
        widths[(byte)' '] = 600;
        widths[(byte)'!'] = 600;
        widths[(byte)'"'] = 600;
        widths[(byte)'#'] = 600;
        widths[(byte)'$'] = 600;
        widths[(byte)'%'] = 600;
        widths[(byte)'&'] = 600;
        widths[(byte)'\''] = 600;
        widths[(byte)'('] = 600;
        widths[(byte)')'] = 600;
        widths[(byte)'*'] = 600;
        widths[(byte)'+'] = 600;
        widths[(byte)','] = 600;
        widths[(byte)'-'] = 600;
        widths[(byte)'.'] = 600;
        widths[(byte)'/'] = 600;
        widths[(byte)'0'] = 600;
        widths[(byte)'1'] = 600;
        widths[(byte)'2'] = 600;
        widths[(byte)'3'] = 600;
        widths[(byte)'4'] = 600;
        widths[(byte)'5'] = 600;
        widths[(byte)'6'] = 600;
        widths[(byte)'7'] = 600;
        widths[(byte)'8'] = 600;
        widths[(byte)'9'] = 600;
        widths[(byte)':'] = 600;
        widths[(byte)';'] = 600;
        widths[(byte)'<'] = 600;
        widths[(byte)'='] = 600;
        widths[(byte)'>'] = 600;
        widths[(byte)'?'] = 600;
        widths[(byte)'@'] = 600;
        widths[(byte)'A'] = 600;
        widths[(byte)'B'] = 600;
        widths[(byte)'C'] = 600;
        widths[(byte)'D'] = 600;
        widths[(byte)'E'] = 600;
        widths[(byte)'F'] = 600;
        widths[(byte)'G'] = 600;
        widths[(byte)'H'] = 600;
        widths[(byte)'I'] = 600;
        widths[(byte)'J'] = 600;
        widths[(byte)'K'] = 600;
        widths[(byte)'L'] = 600;
        widths[(byte)'M'] = 600;
        widths[(byte)'N'] = 600;
        widths[(byte)'O'] = 600;
        widths[(byte)'P'] = 600;
        widths[(byte)'Q'] = 600;
        widths[(byte)'R'] = 600;
        widths[(byte)'S'] = 600;
        widths[(byte)'T'] = 600;
        widths[(byte)'U'] = 600;
        widths[(byte)'V'] = 600;
        widths[(byte)'W'] = 600;
        widths[(byte)'X'] = 600;
        widths[(byte)'Y'] = 600;
        widths[(byte)'Z'] = 600;
        widths[(byte)'['] = 600;
        widths[(byte)'\\'] = 600;
        widths[(byte)']'] = 600;
        widths[(byte)'^'] = 600;
        widths[(byte)'_'] = 600;
        widths[(byte)'`'] = 600;
        widths[(byte)'a'] = 600;
        widths[(byte)'b'] = 600;
        widths[(byte)'c'] = 600;
        widths[(byte)'d'] = 600;
        widths[(byte)'e'] = 600;
        widths[(byte)'f'] = 600;
        widths[(byte)'g'] = 600;
        widths[(byte)'h'] = 600;
        widths[(byte)'i'] = 600;
        widths[(byte)'j'] = 600;
        widths[(byte)'k'] = 600;
        widths[(byte)'l'] = 600;
        widths[(byte)'m'] = 600;
        widths[(byte)'n'] = 600;
        widths[(byte)'o'] = 600;
        widths[(byte)'p'] = 600;
        widths[(byte)'q'] = 600;
        widths[(byte)'r'] = 600;
        widths[(byte)'s'] = 600;
        widths[(byte)'t'] = 600;
        widths[(byte)'u'] = 600;
        widths[(byte)'v'] = 600;
        widths[(byte)'w'] = 600;
        widths[(byte)'x'] = 600;
        widths[(byte)'y'] = 600;
        widths[(byte)'z'] = 600;
        widths[(byte)'{'] = 600;
        widths[(byte)'|'] = 600;
        widths[(byte)'}'] = 600;
        widths[(byte)'~'] = 600;
        widths[(byte)'\x80'] = 600;
        widths[(byte)'\x82'] = 600;
        widths[(byte)'\x83'] = 600;
        widths[(byte)'\x84'] = 600;
        widths[(byte)'\x85'] = 600;
        widths[(byte)'\x86'] = 600;
        widths[(byte)'\x87'] = 600;
        widths[(byte)'\x88'] = 600;
        widths[(byte)'\x89'] = 600;
        widths[(byte)'\x8a'] = 600;
        widths[(byte)'\x8b'] = 600;
        widths[(byte)'\x8c'] = 600;
        widths[(byte)'\x8e'] = 600;
        widths[(byte)'\x91'] = 600;
        widths[(byte)'\x92'] = 600;
        widths[(byte)'\x93'] = 600;
        widths[(byte)'\x94'] = 600;
        widths[(byte)'\x95'] = 600;
        widths[(byte)'\x96'] = 600;
        widths[(byte)'\x97'] = 600;
        widths[(byte)'\x98'] = 600;
        widths[(byte)'\x99'] = 600;
        widths[(byte)'\x9a'] = 600;
        widths[(byte)'\x9b'] = 600;
        widths[(byte)'\x9c'] = 600;
        widths[(byte)'\x9e'] = 600;
        widths[(byte)'\x9f'] = 600;
        widths[(byte)'\xa0'] = 600;
        widths[(byte)'\xa1'] = 600;
        widths[(byte)'\xa2'] = 600;
        widths[(byte)'\xa3'] = 600;
        widths[(byte)'\xa4'] = 600;
        widths[(byte)'\xa5'] = 600;
        widths[(byte)'\xa6'] = 600;
        widths[(byte)'\xa7'] = 600;
        widths[(byte)'\xa8'] = 600;
        widths[(byte)'\xa9'] = 600;
        widths[(byte)'\xaa'] = 600;
        widths[(byte)'\xab'] = 600;
        widths[(byte)'\xac'] = 600;
        widths[(byte)'\xad'] = 600;
        widths[(byte)'\xae'] = 600;
        widths[(byte)'\xaf'] = 600;
        widths[(byte)'\xb0'] = 600;
        widths[(byte)'\xb1'] = 600;
        widths[(byte)'\xb2'] = 600;
        widths[(byte)'\xb3'] = 600;
        widths[(byte)'\xb4'] = 600;
        widths[(byte)'\xb5'] = 600;
        widths[(byte)'\xb6'] = 600;
        widths[(byte)'\xb7'] = 600;
        widths[(byte)'\xb8'] = 600;
        widths[(byte)'\xb9'] = 600;
        widths[(byte)'\xba'] = 600;
        widths[(byte)'\xbb'] = 600;
        widths[(byte)'\xbc'] = 600;
        widths[(byte)'\xbd'] = 600;
        widths[(byte)'\xbe'] = 600;
        widths[(byte)'\xbf'] = 600;
        widths[(byte)'\xc0'] = 600;
        widths[(byte)'\xc1'] = 600;
        widths[(byte)'\xc2'] = 600;
        widths[(byte)'\xc3'] = 600;
        widths[(byte)'\xc4'] = 600;
        widths[(byte)'\xc5'] = 600;
        widths[(byte)'\xc6'] = 600;
        widths[(byte)'\xc7'] = 600;
        widths[(byte)'\xc8'] = 600;
        widths[(byte)'\xc9'] = 600;
        widths[(byte)'\xca'] = 600;
        widths[(byte)'\xcb'] = 600;
        widths[(byte)'\xcc'] = 600;
        widths[(byte)'\xcd'] = 600;
        widths[(byte)'\xce'] = 600;
        widths[(byte)'\xcf'] = 600;
        widths[(byte)'\xd0'] = 600;
        widths[(byte)'\xd1'] = 600;
        widths[(byte)'\xd2'] = 600;
        widths[(byte)'\xd3'] = 600;
        widths[(byte)'\xd4'] = 600;
        widths[(byte)'\xd5'] = 600;
        widths[(byte)'\xd6'] = 600;
        widths[(byte)'\xd7'] = 600;
        widths[(byte)'\xd8'] = 600;
        widths[(byte)'\xd9'] = 600;
        widths[(byte)'\xda'] = 600;
        widths[(byte)'\xdb'] = 600;
        widths[(byte)'\xdc'] = 600;
        widths[(byte)'\xdd'] = 600;
        widths[(byte)'\xde'] = 600;
        widths[(byte)'\xdf'] = 600;
        widths[(byte)'\xe0'] = 600;
        widths[(byte)'\xe1'] = 600;
        widths[(byte)'\xe2'] = 600;
        widths[(byte)'\xe3'] = 600;
        widths[(byte)'\xe4'] = 600;
        widths[(byte)'\xe5'] = 600;
        widths[(byte)'\xe6'] = 600;
        widths[(byte)'\xe7'] = 600;
        widths[(byte)'\xe8'] = 600;
        widths[(byte)'\xe9'] = 600;
        widths[(byte)'\xea'] = 600;
        widths[(byte)'\xeb'] = 600;
        widths[(byte)'\xec'] = 600;
        widths[(byte)'\xed'] = 600;
        widths[(byte)'\xee'] = 600;
        widths[(byte)'\xef'] = 600;
        widths[(byte)'\xf0'] = 600;
        widths[(byte)'\xf1'] = 600;
        widths[(byte)'\xf2'] = 600;
        widths[(byte)'\xf3'] = 600;
        widths[(byte)'\xf4'] = 600;
        widths[(byte)'\xf5'] = 600;
        widths[(byte)'\xf6'] = 600;
        widths[(byte)'\xf7'] = 600;
        widths[(byte)'\xf8'] = 600;
        widths[(byte)'\xf9'] = 600;
        widths[(byte)'\xfa'] = 600;
        widths[(byte)'\xfb'] = 600;
        widths[(byte)'\xfc'] = 600;
        widths[(byte)'\xfd'] = 600;
        widths[(byte)'\xfe'] = 600;
        widths[(byte)'\xff'] = 600;
    }

    public override int getWidthOf(char ch, float size) {
        if (ch < firstChar || ch > lastChar) {
            return 0;
        }

        return (int)(widths[ch] * size);
    }

    public override string getBaseFont() {
        return "Courier-Bold";
    }

    public override string getWindowsName() {
        return "courier new";
    }
}

/// <summary>
/// Built-in Courier-Oblique widths. Widths per 1000 units of the em, indexed by WinAnsiEncoding code. Codes without a glyph keep 0.
/// </summary>
sealed partial class CourierObliqueFontMetrics : FontMetricsBase {
    static int firstChar = 32;
    static int lastChar = 255;
    static int[] widths = new int[lastChar + 1];
    static int ascender = 629;
    static int descender = -157;
    public override int getAscender() {
        return ascender;
    }

    public override int getDescender() {
        return descender;
    }

    public CourierObliqueFontMetrics()
        : base() {
        setUniqueName("CourI");
    }

    static CourierObliqueFontMetrics() {
        widths[(byte)' '] = 600;
        widths[(byte)'!'] = 600;
        widths[(byte)'"'] = 600;
        widths[(byte)'#'] = 600;
        widths[(byte)'$'] = 600;
        widths[(byte)'%'] = 600;
        widths[(byte)'&'] = 600;
        widths[(byte)'\''] = 600;
        widths[(byte)'('] = 600;
        widths[(byte)')'] = 600;
        widths[(byte)'*'] = 600;
        widths[(byte)'+'] = 600;
        widths[(byte)','] = 600;
        widths[(byte)'-'] = 600;
        widths[(byte)'.'] = 600;
        widths[(byte)'/'] = 600;
        widths[(byte)'0'] = 600;
        widths[(byte)'1'] = 600;
        widths[(byte)'2'] = 600;
        widths[(byte)'3'] = 600;
        widths[(byte)'4'] = 600;
        widths[(byte)'5'] = 600;
        widths[(byte)'6'] = 600;
        widths[(byte)'7'] = 600;
        widths[(byte)'8'] = 600;
        widths[(byte)'9'] = 600;
        widths[(byte)':'] = 600;
        widths[(byte)';'] = 600;
        widths[(byte)'<'] = 600;
        widths[(byte)'='] = 600;
        widths[(byte)'>'] = 600;
        widths[(byte)'?'] = 600;
        widths[(byte)'@'] = 600;
        widths[(byte)'A'] = 600;
        widths[(byte)'B'] = 600;
        widths[(byte)'C'] = 600;
        widths[(byte)'D'] = 600;
        widths[(byte)'E'] = 600;
        widths[(byte)'F'] = 600;
        widths[(byte)'G'] = 600;
        widths[(byte)'H'] = 600;
        widths[(byte)'I'] = 600;
        widths[(byte)'J'] = 600;
        widths[(byte)'K'] = 600;
        widths[(byte)'L'] = 600;
        widths[(byte)'M'] = 600;
        widths[(byte)'N'] = 600;
        widths[(byte)'O'] = 600;
        widths[(byte)'P'] = 600;
        widths[(byte)'Q'] = 600;
        widths[(byte)'R'] = 600;
        widths[(byte)'S'] = 600;
        widths[(byte)'T'] = 600;
        widths[(byte)'U'] = 600;
        widths[(byte)'V'] = 600;
        widths[(byte)'W'] = 600;
        widths[(byte)'X'] = 600;
        widths[(byte)'Y'] = 600;
        widths[(byte)'Z'] = 600;
        widths[(byte)'['] = 600;
        widths[(byte)'\\'] = 600;
        widths[(byte)']'] = 600;
        widths[(byte)'^'] = 600;
        widths[(byte)'_'] = 600;
        widths[(byte)'`'] = 600;
        widths[(byte)'a'] = 600;
        widths[(byte)'b'] = 600;
        widths[(byte)'c'] = 600;
        widths[(byte)'d'] = 600;
        widths[(byte)'e'] = 600;
        widths[(byte)'f'] = 600;
        widths[(byte)'g'] = 600;
        widths[(byte)'h'] = 600;
        widths[(byte)'i'] = 600;
        widths[(byte)'j'] = 600;
        widths[(byte)'k'] = 600;
        widths[(byte)'l'] = 600;
        widths[(byte)'m'] = 600;
        widths[(byte)'n'] = 600;
        widths[(byte)'o'] = 600;
        widths[(byte)'p'] = 600;
        widths[(byte)'q'] = 600;
        widths[(byte)'r'] = 600;
        widths[(byte)'s'] = 600;
        widths[(byte)'t'] = 600;
        widths[(byte)'u'] = 600;
        widths[(byte)'v'] = 600;
        widths[(byte)'w'] = 600;
        widths[(byte)'x'] = 600;
        widths[(byte)'y'] = 600;
        widths[(byte)'z'] = 600;
        widths[(byte)'{'] = 600;
        widths[(byte)'|'] = 600;
        widths[(byte)'}'] = 600;
        widths[(byte)'~'] = 600;
        widths[(byte)'\x80'] = 600;
        widths[(byte)'\x82'] = 600;
        widths[(byte)'\x83'] = 600;
        widths[(byte)'\x84'] = 600;
        widths[(byte)'\x85'] = 600;
        widths[(byte)'\x86'] = 600;
        widths[(byte)'\x87'] = 600;
        widths[(byte)'\x88'] = 600;
        widths[(byte)'\x89'] = 600;
        widths[(byte)'\x8a'] = 600;
        widths[(byte)'\x8b'] = 600;
        widths[(byte)'\x8c'] = 600;
        widths[(byte)'\x8e'] = 600;
        widths[(byte)'\x91'] = 600;
        widths[(byte)'\x92'] = 600;
        widths[(byte)'\x93'] = 600;
        widths[(byte)'\x94'] = 600;
        widths[(byte)'\x95'] = 600;
        widths[(byte)'\x96'] = 600;
        widths[(byte)'\x97'] = 600;
        widths[(byte)'\x98'] = 600;
        widths[(byte)'\x99'] = 600;
        widths[(byte)'\x9a'] = 600;
        widths[(byte)'\x9b'] = 600;
        widths[(byte)'\x9c'] = 600;
        widths[(byte)'\x9e'] = 600;
        widths[(byte)'\x9f'] = 600;
        widths[(byte)'\xa0'] = 600;
        widths[(byte)'\xa1'] = 600;
        widths[(byte)'\xa2'] = 600;
        widths[(byte)'\xa3'] = 600;
        widths[(byte)'\xa4'] = 600;
        widths[(byte)'\xa5'] = 600;
        widths[(byte)'\xa6'] = 600;
        widths[(byte)'\xa7'] = 600;
        widths[(byte)'\xa8'] = 600;
        widths[(byte)'\xa9'] = 600;
        widths[(byte)'\xaa'] = 600;
        widths[(byte)'\xab'] = 600;
        widths[(byte)'\xac'] = 600;
        widths[(byte)'\xad'] = 600;
        widths[(byte)'\xae'] = 600;
        widths[(byte)'\xaf'] = 600;
        widths[(byte)'\xb0'] = 600;
        widths[(byte)'\xb1'] = 600;
        widths[(byte)'\xb2'] = 600;
        widths[(byte)'\xb3'] = 600;
        widths[(byte)'\xb4'] = 600;
        widths[(byte)'\xb5'] = 600;
        widths[(byte)'\xb6'] = 600;
        widths[(byte)'\xb7'] = 600;
        widths[(byte)'\xb8'] = 600;
        widths[(byte)'\xb9'] = 600;
        widths[(byte)'\xba'] = 600;
        widths[(byte)'\xbb'] = 600;
        widths[(byte)'\xbc'] = 600;
        widths[(byte)'\xbd'] = 600;
        widths[(byte)'\xbe'] = 600;
        widths[(byte)'\xbf'] = 600;
        widths[(byte)'\xc0'] = 600;
        widths[(byte)'\xc1'] = 600;
        widths[(byte)'\xc2'] = 600;
        widths[(byte)'\xc3'] = 600;
        widths[(byte)'\xc4'] = 600;
        widths[(byte)'\xc5'] = 600;
        widths[(byte)'\xc6'] = 600;
        widths[(byte)'\xc7'] = 600;
        widths[(byte)'\xc8'] = 600;
        widths[(byte)'\xc9'] = 600;
        widths[(byte)'\xca'] = 600;
        widths[(byte)'\xcb'] = 600;
        widths[(byte)'\xcc'] = 600;
        widths[(byte)'\xcd'] = 600;
        widths[(byte)'\xce'] = 600;
        widths[(byte)'\xcf'] = 600;
        widths[(byte)'\xd0'] = 600;
        widths[(byte)'\xd1'] = 600;
        widths[(byte)'\xd2'] = 600;
        widths[(byte)'\xd3'] = 600;
        widths[(byte)'\xd4'] = 600;
        widths[(byte)'\xd5'] = 600;
        widths[(byte)'\xd6'] = 600;
        widths[(byte)'\xd7'] = 600;
        widths[(byte)'\xd8'] = 600;
        widths[(byte)'\xd9'] = 600;
        widths[(byte)'\xda'] = 600;
        widths[(byte)'\xdb'] = 600;
        widths[(byte)'\xdc'] = 600;
        widths[(byte)'\xdd'] = 600;
        widths[(byte)'\xde'] = 600;
        widths[(byte)'\xdf'] = 600;
        widths[(byte)'\xe0'] = 600;
        widths[(byte)'\xe1'] = 600;
        widths[(byte)'\xe2'] = 600;
        widths[(byte)'\xe3'] = 600;
        widths[(byte)'\xe4'] = 600;
        widths[(byte)'\xe5'] = 600;
        widths[(byte)'\xe6'] = 600;
        widths[(byte)'\xe7'] = 600;
        widths[(byte)'\xe8'] = 600;
        widths[(byte)'\xe9'] = 600;
        widths[(byte)'\xea'] = 600;
        widths[(byte)'\xeb'] = 600;
        widths[(byte)'\xec'] = 600;
        widths[(byte)'\xed'] = 600;
        widths[(byte)'\xee'] = 600;
        widths[(byte)'\xef'] = 600;
        widths[(byte)'\xf0'] = 600;
        widths[(byte)'\xf1'] = 600;
        widths[(byte)'\xf2'] = 600;
        widths[(byte)'\xf3'] = 600;
        widths[(byte)'\xf4'] = 600;
        widths[(byte)'\xf5'] = 600;
        widths[(byte)'\xf6'] = 600;
        widths[(byte)'\xf7'] = 600;
        widths[(byte)'\xf8'] = 600;
        widths[(byte)'\xf9'] = 600;
        widths[(byte)'\xfa'] = 600;
        widths[(byte)'\xfb'] = 600;
        widths[(byte)'\xfc'] = 600;
        widths[(byte)'\xfd'] = 600;
        widths[(byte)'\xfe'] = 600;
        widths[(byte)'\xff'] = 600;
    }

    public override int getWidthOf(char ch, float size) {
        if (ch < firstChar || ch > lastChar) {
            return 0;
        }

        return (int)(widths[ch] * size);
    }

    public override string getBaseFont() {
        return "Courier-Oblique";
    }

    public override string getWindowsName() {
        return "courier new";
    }
}

/// <summary>
/// Built-in Courier-BoldOblique widths. Widths per 1000 units of the em, indexed by WinAnsiEncoding code. Codes without a glyph keep 0.
/// </summary>
sealed partial class CourierBoldObliqueFontMetrics : FontMetricsBase {
    static int firstChar = 32;
    static int lastChar = 255;
    static int[] widths = new int[lastChar + 1];
    static int ascender = 629;
    static int descender = -157;
    public override int getAscender() {
        return ascender;
    }

    public override int getDescender() {
        return descender;
    }

    public CourierBoldObliqueFontMetrics()
        : base() {
        setUniqueName("CourBI");
    }

    static CourierBoldObliqueFontMetrics() {
        widths[(byte)' '] = 600;
        widths[(byte)'!'] = 600;
        widths[(byte)'"'] = 600;
        widths[(byte)'#'] = 600;
        widths[(byte)'$'] = 600;
        widths[(byte)'%'] = 600;
        widths[(byte)'&'] = 600;
        widths[(byte)'\''] = 600;
        widths[(byte)'('] = 600;
        widths[(byte)')'] = 600;
        widths[(byte)'*'] = 600;
        widths[(byte)'+'] = 600;
        widths[(byte)','] = 600;
        widths[(byte)'-'] = 600;
        widths[(byte)'.'] = 600;
        widths[(byte)'/'] = 600;
        widths[(byte)'0'] = 600;
        widths[(byte)'1'] = 600;
        widths[(byte)'2'] = 600;
        widths[(byte)'3'] = 600;
        widths[(byte)'4'] = 600;
        widths[(byte)'5'] = 600;
        widths[(byte)'6'] = 600;
        widths[(byte)'7'] = 600;
        widths[(byte)'8'] = 600;
        widths[(byte)'9'] = 600;
        widths[(byte)':'] = 600;
        widths[(byte)';'] = 600;
        widths[(byte)'<'] = 600;
        widths[(byte)'='] = 600;
        widths[(byte)'>'] = 600;
        widths[(byte)'?'] = 600;
        widths[(byte)'@'] = 600;
        widths[(byte)'A'] = 600;
        widths[(byte)'B'] = 600;
        widths[(byte)'C'] = 600;
        widths[(byte)'D'] = 600;
        widths[(byte)'E'] = 600;
        widths[(byte)'F'] = 600;
        widths[(byte)'G'] = 600;
        widths[(byte)'H'] = 600;
        widths[(byte)'I'] = 600;
        widths[(byte)'J'] = 600;
        widths[(byte)'K'] = 600;
        widths[(byte)'L'] = 600;
        widths[(byte)'M'] = 600;
        widths[(byte)'N'] = 600;
        widths[(byte)'O'] = 600;
        widths[(byte)'P'] = 600;
        widths[(byte)'Q'] = 600;
        widths[(byte)'R'] = 600;
        widths[(byte)'S'] = 600;
        widths[(byte)'T'] = 600;
        widths[(byte)'U'] = 600;
        widths[(byte)'V'] = 600;
        widths[(byte)'W'] = 600;
        widths[(byte)'X'] = 600;
        widths[(byte)'Y'] = 600;
        widths[(byte)'Z'] = 600;
        widths[(byte)'['] = 600;
        widths[(byte)'\\'] = 600;
        widths[(byte)']'] = 600;
        widths[(byte)'^'] = 600;
        widths[(byte)'_'] = 600;
        widths[(byte)'`'] = 600;
        widths[(byte)'a'] = 600;
        widths[(byte)'b'] = 600;
        widths[(byte)'c'] = 600;
        widths[(byte)'d'] = 600;
        widths[(byte)'e'] = 600;
        widths[(byte)'f'] = 600;
        widths[(byte)'g'] = 600;
        widths[(byte)'h'] = 600;
        widths[(byte)'i'] = 600;
        widths[(byte)'j'] = 600;
        widths[(byte)'k'] = 600;
        widths[(byte)'l'] = 600;
        widths[(byte)'m'] = 600;
        widths[(byte)'n'] = 600;
        widths[(byte)'o'] = 600;
        widths[(byte)'p'] = 600;
        widths[(byte)'q'] = 600;
        widths[(byte)'r'] = 600;
        widths[(byte)'s'] = 600;
        widths[(byte)'t'] = 600;
        widths[(byte)'u'] = 600;
        widths[(byte)'v'] = 600;
        widths[(byte)'w'] = 600;
        widths[(byte)'x'] = 600;
        widths[(byte)'y'] = 600;
        widths[(byte)'z'] = 600;
        widths[(byte)'{'] = 600;
        widths[(byte)'|'] = 600;
        widths[(byte)'}'] = 600;
        widths[(byte)'~'] = 600;
        widths[(byte)'\x80'] = 600;
        widths[(byte)'\x82'] = 600;
        widths[(byte)'\x83'] = 600;
        widths[(byte)'\x84'] = 600;
        widths[(byte)'\x85'] = 600;
        widths[(byte)'\x86'] = 600;
        widths[(byte)'\x87'] = 600;
        widths[(byte)'\x88'] = 600;
        widths[(byte)'\x89'] = 600;
        widths[(byte)'\x8a'] = 600;
        widths[(byte)'\x8b'] = 600;
        widths[(byte)'\x8c'] = 600;
        widths[(byte)'\x8e'] = 600;
        widths[(byte)'\x91'] = 600;
        widths[(byte)'\x92'] = 600;
        widths[(byte)'\x93'] = 600;
        widths[(byte)'\x94'] = 600;
        widths[(byte)'\x95'] = 600;
        widths[(byte)'\x96'] = 600;
        widths[(byte)'\x97'] = 600;
        widths[(byte)'\x98'] = 600;
        widths[(byte)'\x99'] = 600;
        widths[(byte)'\x9a'] = 600;
        widths[(byte)'\x9b'] = 600;
        widths[(byte)'\x9c'] = 600;
        widths[(byte)'\x9e'] = 600;
        widths[(byte)'\x9f'] = 600;
        widths[(byte)'\xa0'] = 600;
        widths[(byte)'\xa1'] = 600;
        widths[(byte)'\xa2'] = 600;
        widths[(byte)'\xa3'] = 600;
        widths[(byte)'\xa4'] = 600;
        widths[(byte)'\xa5'] = 600;
        widths[(byte)'\xa6'] = 600;
        widths[(byte)'\xa7'] = 600;
        widths[(byte)'\xa8'] = 600;
        widths[(byte)'\xa9'] = 600;
        widths[(byte)'\xaa'] = 600;
        widths[(byte)'\xab'] = 600;
        widths[(byte)'\xac'] = 600;
        widths[(byte)'\xad'] = 600;
        widths[(byte)'\xae'] = 600;
        widths[(byte)'\xaf'] = 600;
        widths[(byte)'\xb0'] = 600;
        widths[(byte)'\xb1'] = 600;
        widths[(byte)'\xb2'] = 600;
        widths[(byte)'\xb3'] = 600;
        widths[(byte)'\xb4'] = 600;
        widths[(byte)'\xb5'] = 600;
        widths[(byte)'\xb6'] = 600;
        widths[(byte)'\xb7'] = 600;
        widths[(byte)'\xb8'] = 600;
        widths[(byte)'\xb9'] = 600;
        widths[(byte)'\xba'] = 600;
        widths[(byte)'\xbb'] = 600;
        widths[(byte)'\xbc'] = 600;
        widths[(byte)'\xbd'] = 600;
        widths[(byte)'\xbe'] = 600;
        widths[(byte)'\xbf'] = 600;
        widths[(byte)'\xc0'] = 600;
        widths[(byte)'\xc1'] = 600;
        widths[(byte)'\xc2'] = 600;
        widths[(byte)'\xc3'] = 600;
        widths[(byte)'\xc4'] = 600;
        widths[(byte)'\xc5'] = 600;
        widths[(byte)'\xc6'] = 600;
        widths[(byte)'\xc7'] = 600;
        widths[(byte)'\xc8'] = 600;
        widths[(byte)'\xc9'] = 600;
        widths[(byte)'\xca'] = 600;
        widths[(byte)'\xcb'] = 600;
        widths[(byte)'\xcc'] = 600;
        widths[(byte)'\xcd'] = 600;
        widths[(byte)'\xce'] = 600;
        widths[(byte)'\xcf'] = 600;
        widths[(byte)'\xd0'] = 600;
        widths[(byte)'\xd1'] = 600;
        widths[(byte)'\xd2'] = 600;
        widths[(byte)'\xd3'] = 600;
        widths[(byte)'\xd4'] = 600;
        widths[(byte)'\xd5'] = 600;
        widths[(byte)'\xd6'] = 600;
        widths[(byte)'\xd7'] = 600;
        widths[(byte)'\xd8'] = 600;
        widths[(byte)'\xd9'] = 600;
        widths[(byte)'\xda'] = 600;
        widths[(byte)'\xdb'] = 600;
        widths[(byte)'\xdc'] = 600;
        widths[(byte)'\xdd'] = 600;
        widths[(byte)'\xde'] = 600;
        widths[(byte)'\xdf'] = 600;
        widths[(byte)'\xe0'] = 600;
        widths[(byte)'\xe1'] = 600;
        widths[(byte)'\xe2'] = 600;
        widths[(byte)'\xe3'] = 600;
        widths[(byte)'\xe4'] = 600;
        widths[(byte)'\xe5'] = 600;
        widths[(byte)'\xe6'] = 600;
        widths[(byte)'\xe7'] = 600;
        widths[(byte)'\xe8'] = 600;
        widths[(byte)'\xe9'] = 600;
        widths[(byte)'\xea'] = 600;
        widths[(byte)'\xeb'] = 600;
        widths[(byte)'\xec'] = 600;
        widths[(byte)'\xed'] = 600;
        widths[(byte)'\xee'] = 600;
        widths[(byte)'\xef'] = 600;
        widths[(byte)'\xf0'] = 600;
        widths[(byte)'\xf1'] = 600;
        widths[(byte)'\xf2'] = 600;
        widths[(byte)'\xf3'] = 600;
        widths[(byte)'\xf4'] = 600;
        widths[(byte)'\xf5'] = 600;
        widths[(byte)'\xf6'] = 600;
        widths[(byte)'\xf7'] = 600;
        widths[(byte)'\xf8'] = 600;
        widths[(byte)'\xf9'] = 600;
        widths[(byte)'\xfa'] = 600;
        widths[(byte)'\xfb'] = 600;
        widths[(byte)'\xfc'] = 600;
        widths[(byte)'\xfd'] = 600;
        widths[(byte)'\xfe'] = 600;
        widths[(byte)'\xff'] = 600;
    }

    public override int getWidthOf(char ch, float size) {
        if (ch < firstChar || ch > lastChar) {
            return 0;
        }

        return (int)(widths[ch] * size);
    }

    public override string getBaseFont() {
        return "Courier-BoldOblique";
    }

    public override string getWindowsName() {
        return "courier new";
    }
}

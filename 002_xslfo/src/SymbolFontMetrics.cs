/// <summary>
/// Supplies fixed metrics for one font: a per-character width table filled once by the static
/// constructor, constant ascender and descender values, and constant name strings. getWidthOf
/// scales a table entry by the requested size. Every instance shares the same static data, so no
/// setup call is needed before use. The instance constructor only registers the unique name with
/// the base class.
/// </summary>
sealed class SymbolFontMetrics : FontMetricsBase {
    /// <summary>
    /// firstChar and lastChar bound the codes getWidthOf will look up; any code outside 32..254 is
    /// answered with 0 before the array is touched.
    /// </summary>
    static int firstChar = 32; // Start at character 32.
    static int lastChar = 254; // End at 254
    /// <summary>
    /// Sized lastChar + 1 = 255 so that index 254 is valid. This initializer relies on lastChar
    /// being declared above it, because static field initializers run in textual order and a field
    /// declared later would still read 0 here. Slots the static constructor never assigns, such as
    /// 127 through 159 and 0xf0, stay 0.
    /// </summary>
    static int[] widths = new int[lastChar + 1];
    /// <summary>
    /// Returned unchanged by getAscender, and descender by getDescender; neither is scaled by a
    /// size, unlike the widths.
    /// </summary>
    static int ascender = 600;
    static int descender = -200;
    public override int getAscender() {
        return ascender;
    }

    public override int getDescender() {
        return descender;
    }

    public SymbolFontMetrics()
        : base() {
        // This name is the only per-instance setup; all metrics come from the static fields.
        setUniqueName("Symb");
    }

    /// <summary>
    /// Runs once before the class is first used and after the field initializers, so widths already
    /// has its 255 slots. Each char literal is cast to byte and used as the index; every literal
    /// here is at most 0xfe, so no index wraps.
    /// </summary>
    static SymbolFontMetrics() {
        // We're only going to use the alpha-num and the
        // extended ascii characters.
        widths[(byte)' '] = 250;
        widths[(byte)'!'] = 333;
        widths[(byte)'"'] = 713;
        widths[(byte)'#'] = 500;
        widths[(byte)'$'] = 549;
        widths[(byte)'%'] = 833;
        widths[(byte)'&'] = 778;
        widths[(byte)'\''] = 439;
        widths[(byte)'('] = 333;
        widths[(byte)')'] = 333;
        widths[(byte)'*'] = 500;
        widths[(byte)'+'] = 549;
        widths[(byte)','] = 250;
        widths[(byte)'-'] = 549;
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
        widths[(byte)'<'] = 549;
        widths[(byte)'='] = 549;
        widths[(byte)'>'] = 549;
        widths[(byte)'?'] = 444;
        widths[(byte)'@'] = 549;
        widths[(byte)'A'] = 722;
        widths[(byte)'B'] = 667;
        widths[(byte)'C'] = 722;
        widths[(byte)'D'] = 612;
        widths[(byte)'E'] = 611;
        widths[(byte)'F'] = 763;
        widths[(byte)'G'] = 603;
        widths[(byte)'H'] = 722;
        widths[(byte)'I'] = 333;
        widths[(byte)'J'] = 631;
        widths[(byte)'K'] = 722;
        widths[(byte)'L'] = 686;
        widths[(byte)'M'] = 889;
        widths[(byte)'N'] = 722;
        widths[(byte)'O'] = 722;
        widths[(byte)'P'] = 768;
        widths[(byte)'Q'] = 741;
        widths[(byte)'R'] = 556;
        widths[(byte)'S'] = 592;
        widths[(byte)'T'] = 611;
        widths[(byte)'U'] = 690;
        widths[(byte)'V'] = 439;
        widths[(byte)'W'] = 768;
        widths[(byte)'X'] = 645;
        widths[(byte)'Y'] = 795;
        widths[(byte)'Z'] = 611;
        widths[(byte)'['] = 333;
        widths[(byte)'\\'] = 863;
        widths[(byte)']'] = 333;
        widths[(byte)'^'] = 658;
        widths[(byte)'_'] = 500;
        widths[(byte)'`'] = 500;
        widths[(byte)'a'] = 631;
        widths[(byte)'b'] = 549;
        widths[(byte)'c'] = 549;
        widths[(byte)'d'] = 494;
        widths[(byte)'e'] = 439;
        widths[(byte)'f'] = 521;
        widths[(byte)'g'] = 411;
        widths[(byte)'h'] = 603;
        widths[(byte)'i'] = 329;
        widths[(byte)'j'] = 603;
        widths[(byte)'k'] = 549;
        widths[(byte)'l'] = 549;
        widths[(byte)'m'] = 576;
        widths[(byte)'n'] = 521;
        widths[(byte)'o'] = 549;
        widths[(byte)'p'] = 549;
        widths[(byte)'q'] = 521;
        widths[(byte)'r'] = 549;
        widths[(byte)'s'] = 603;
        widths[(byte)'t'] = 439;
        widths[(byte)'u'] = 576;
        widths[(byte)'v'] = 713;
        widths[(byte)'w'] = 686;
        widths[(byte)'x'] = 493;
        widths[(byte)'y'] = 686;
        widths[(byte)'z'] = 494;
        widths[(byte)'{'] = 480;
        widths[(byte)'|'] = 200;
        widths[(byte)'}'] = 480;
        widths[(byte)'~'] = 549;
        // Extended ASCII
        widths[(byte)'\xa0'] = 750;
        widths[(byte)'\xa1'] = 620;
        widths[(byte)'\xa2'] = 247;
        widths[(byte)'\xa3'] = 549;
        widths[(byte)'\xa4'] = 167;
        widths[(byte)'\xa5'] = 713;
        widths[(byte)'\xa6'] = 500;
        widths[(byte)'\xa7'] = 753;
        widths[(byte)'\xa8'] = 753;
        widths[(byte)'\xa9'] = 753;
        widths[(byte)'\xaa'] = 753;
        widths[(byte)'\xab'] = 1042;
        widths[(byte)'\xac'] = 987;
        widths[(byte)'\xad'] = 603;
        widths[(byte)'\xae'] = 987;
        widths[(byte)'\xaf'] = 603;
        widths[(byte)'\xb0'] = 400;
        widths[(byte)'\xb1'] = 549;
        widths[(byte)'\xb2'] = 411;
        widths[(byte)'\xb3'] = 549;
        widths[(byte)'\xb4'] = 549;
        widths[(byte)'\xb5'] = 713;
        widths[(byte)'\xb6'] = 494;
        widths[(byte)'\xb7'] = 460;
        widths[(byte)'\xb8'] = 549;
        widths[(byte)'\xb9'] = 549;
        widths[(byte)'\xba'] = 549;
        widths[(byte)'\xbb'] = 549;
        widths[(byte)'\xbc'] = 1000;
        widths[(byte)'\xbd'] = 603;
        widths[(byte)'\xbe'] = 1000;
        widths[(byte)'\xbf'] = 658;
        widths[(byte)'\xc0'] = 823;
        widths[(byte)'\xc1'] = 686;
        widths[(byte)'\xc2'] = 795;
        widths[(byte)'\xc3'] = 987;
        widths[(byte)'\xc4'] = 768;
        widths[(byte)'\xc5'] = 768;
        widths[(byte)'\xc6'] = 823;
        widths[(byte)'\xc7'] = 768;
        widths[(byte)'\xc8'] = 768;
        widths[(byte)'\xc9'] = 713;
        widths[(byte)'\xca'] = 713;
        widths[(byte)'\xcb'] = 713;
        widths[(byte)'\xcc'] = 713;
        widths[(byte)'\xcd'] = 713;
        widths[(byte)'\xce'] = 713;
        widths[(byte)'\xcf'] = 713;
        widths[(byte)'\xd0'] = 768;
        widths[(byte)'\xd1'] = 713;
        widths[(byte)'\xd2'] = 790;
        widths[(byte)'\xd3'] = 790;
        widths[(byte)'\xd4'] = 890;
        widths[(byte)'\xd5'] = 823;
        widths[(byte)'\xd6'] = 549;
        widths[(byte)'\xd7'] = 250;
        widths[(byte)'\xd8'] = 713;
        widths[(byte)'\xd9'] = 603;
        widths[(byte)'\xda'] = 603;
        widths[(byte)'\xdb'] = 1042;
        widths[(byte)'\xdc'] = 987;
        widths[(byte)'\xdd'] = 603;
        widths[(byte)'\xde'] = 987;
        widths[(byte)'\xdf'] = 603;
        widths[(byte)'\xe0'] = 494;
        widths[(byte)'\xe1'] = 329;
        widths[(byte)'\xe2'] = 790;
        widths[(byte)'\xe3'] = 790;
        widths[(byte)'\xe4'] = 786;
        widths[(byte)'\xe5'] = 713;
        widths[(byte)'\xe6'] = 384;
        widths[(byte)'\xe7'] = 384;
        widths[(byte)'\xe8'] = 384;
        widths[(byte)'\xe9'] = 384;
        widths[(byte)'\xea'] = 384;
        widths[(byte)'\xeb'] = 384;
        widths[(byte)'\xec'] = 494;
        widths[(byte)'\xed'] = 494;
        widths[(byte)'\xee'] = 494;
        widths[(byte)'\xef'] = 494;
        widths[(byte)'\xf1'] = 329;
        widths[(byte)'\xf2'] = 274;
        widths[(byte)'\xf3'] = 686;
        widths[(byte)'\xf4'] = 686;
        widths[(byte)'\xf5'] = 686;
        widths[(byte)'\xf6'] = 384;
        widths[(byte)'\xf7'] = 384;
        widths[(byte)'\xf8'] = 384;
        widths[(byte)'\xf9'] = 384;
        widths[(byte)'\xfa'] = 384;
        widths[(byte)'\xfb'] = 384;
        widths[(byte)'\xfc'] = 494;
        widths[(byte)'\xfd'] = 494;
        widths[(byte)'\xfe'] = 494;
    }

    public override int getWidthOf(char ch, float size) {
        // A char compares as its numeric code, so control codes below 32 and anything above 254,
        // including any character past Latin-1, return 0 instead of indexing the array.
        if (ch < firstChar || ch > lastChar) {
            return 0;
        }

        // The product is truncated toward zero. A space at size 12 gives 250 * 12 = 3000, and '-'
        // at size 10.5 gives 549 * 10.5 = 5764.5, returned as 5764. An in-range code with no
        // assigned entry yields 0.
        return (int)(widths[ch] * size);
    }

    /// <summary>
    /// The base font name is a constant, independent of the characters measured.
    /// </summary>
    public override string getBaseFont() {
        return "Symbol";
    }

    public override string getWindowsName() {
        return "helvetica";
    }
}

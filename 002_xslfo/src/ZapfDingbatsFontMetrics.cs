/// <summary>
/// Built-in ZapfDingbats widths, indexed by the font's own encoding. Codes without a glyph keep 0.
/// </summary>
sealed partial class ZapfDingbatsFontMetrics : FontMetricsBase {
    static int firstChar = 32;
    static int lastChar = 255;
    /// <summary>
    /// Static field initializers run in textual order, so lastChar must stay declared above this
    /// line. If it were moved below, it would still be 0 here, the array would hold one element,
    /// and the static constructor would throw IndexOutOfRangeException. A length of lastChar + 1
    /// (256) covers codes 0 to 255, and codes 0 to 31 are never read.
    /// </summary>
    static int[] widths = new int[lastChar + 1];
    /// <summary>
    /// The ascender and descender are fixed for the font and shared by all instances, so every size
    /// and instance reports the same pair.
    /// </summary>
    static int ascender = 820;
    static int descender = -143;
    public override int getAscender() {
        return ascender;
    }

    public override int getDescender() {
        return descender;
    }

    /// <summary>
    /// Every instance passes the same unique name to the base class and reads the same static
    /// tables, so instances differ in nothing set by this class.
    /// </summary>
    public ZapfDingbatsFontMetrics()
        : base() {
        setUniqueName("ZaDb");
    }

    /// <summary>
    /// This runs once, after the static field initializers, so widths already exists when it is
    /// filled. Each entry is indexed by a character literal cast to byte. All the literals here lie
    /// between 32 and 254, so the cast never wraps and every index stays inside the 256-entry
    /// array.
    /// </summary>
    static ZapfDingbatsFontMetrics() {
        widths[(byte)' '] = 278;
        widths[(byte)'!'] = 974;
        widths[(byte)'"'] = 961;
        widths[(byte)'#'] = 974;
        widths[(byte)'$'] = 980;
        widths[(byte)'%'] = 719;
        widths[(byte)'&'] = 789;
        widths[(byte)'\''] = 790;
        widths[(byte)'('] = 791;
        widths[(byte)')'] = 690;
        widths[(byte)'*'] = 960;
        widths[(byte)'+'] = 939;
        widths[(byte)','] = 549;
        widths[(byte)'-'] = 855;
        widths[(byte)'.'] = 911;
        widths[(byte)'/'] = 933;
        widths[(byte)'0'] = 911;
        widths[(byte)'1'] = 945;
        widths[(byte)'2'] = 974;
        widths[(byte)'3'] = 755;
        widths[(byte)'4'] = 846;
        widths[(byte)'5'] = 762;
        widths[(byte)'6'] = 761;
        widths[(byte)'7'] = 571;
        widths[(byte)'8'] = 677;
        widths[(byte)'9'] = 763;
        widths[(byte)':'] = 760;
        widths[(byte)';'] = 759;
        widths[(byte)'<'] = 754;
        widths[(byte)'='] = 494;
        widths[(byte)'>'] = 552;
        widths[(byte)'?'] = 537;
        widths[(byte)'@'] = 577;
        widths[(byte)'A'] = 692;
        widths[(byte)'B'] = 786;
        widths[(byte)'C'] = 788;
        widths[(byte)'D'] = 788;
        widths[(byte)'E'] = 790;
        widths[(byte)'F'] = 793;
        widths[(byte)'G'] = 794;
        widths[(byte)'H'] = 816;
        widths[(byte)'I'] = 823;
        widths[(byte)'J'] = 789;
        widths[(byte)'K'] = 841;
        widths[(byte)'L'] = 823;
        widths[(byte)'M'] = 833;
        widths[(byte)'N'] = 816;
        widths[(byte)'O'] = 831;
        widths[(byte)'P'] = 923;
        widths[(byte)'Q'] = 744;
        widths[(byte)'R'] = 723;
        widths[(byte)'S'] = 749;
        widths[(byte)'T'] = 790;
        widths[(byte)'U'] = 792;
        widths[(byte)'V'] = 695;
        widths[(byte)'W'] = 776;
        widths[(byte)'X'] = 768;
        widths[(byte)'Y'] = 792;
        widths[(byte)'Z'] = 759;
        widths[(byte)'['] = 707;
        widths[(byte)'\\'] = 708;
        widths[(byte)']'] = 682;
        widths[(byte)'^'] = 701;
        widths[(byte)'_'] = 826;
        widths[(byte)'`'] = 815;
        widths[(byte)'a'] = 789;
        widths[(byte)'b'] = 789;
        widths[(byte)'c'] = 707;
        widths[(byte)'d'] = 687;
        widths[(byte)'e'] = 696;
        widths[(byte)'f'] = 689;
        widths[(byte)'g'] = 786;
        widths[(byte)'h'] = 787;
        widths[(byte)'i'] = 713;
        widths[(byte)'j'] = 791;
        widths[(byte)'k'] = 785;
        widths[(byte)'l'] = 791;
        widths[(byte)'m'] = 873;
        widths[(byte)'n'] = 761;
        widths[(byte)'o'] = 762;
        widths[(byte)'p'] = 762;
        widths[(byte)'q'] = 759;
        widths[(byte)'r'] = 759;
        widths[(byte)'s'] = 892;
        widths[(byte)'t'] = 892;
        widths[(byte)'u'] = 788;
        widths[(byte)'v'] = 784;
        widths[(byte)'w'] = 438;
        widths[(byte)'x'] = 138;
        widths[(byte)'y'] = 277;
        widths[(byte)'z'] = 415;
        widths[(byte)'{'] = 392;
        widths[(byte)'|'] = 392;
        widths[(byte)'}'] = 668;
        widths[(byte)'~'] = 668;
        // These hex escapes give codes above the ASCII range in the font's own encoding. For
        // example, '\x80' is code 128, and '\xa1' is code 161.
        widths[(byte)'\x80'] = 390;
        widths[(byte)'\x81'] = 390;
        widths[(byte)'\x82'] = 317;
        widths[(byte)'\x83'] = 317;
        widths[(byte)'\x84'] = 276;
        widths[(byte)'\x85'] = 276;
        widths[(byte)'\x86'] = 509;
        widths[(byte)'\x87'] = 509;
        widths[(byte)'\x88'] = 410;
        widths[(byte)'\x89'] = 410;
        widths[(byte)'\x8a'] = 234;
        widths[(byte)'\x8b'] = 234;
        widths[(byte)'\x8c'] = 334;
        widths[(byte)'\x8d'] = 334;
        widths[(byte)'\xa1'] = 732;
        widths[(byte)'\xa2'] = 544;
        widths[(byte)'\xa3'] = 544;
        widths[(byte)'\xa4'] = 910;
        widths[(byte)'\xa5'] = 667;
        widths[(byte)'\xa6'] = 760;
        widths[(byte)'\xa7'] = 760;
        widths[(byte)'\xa8'] = 776;
        widths[(byte)'\xa9'] = 595;
        widths[(byte)'\xaa'] = 694;
        widths[(byte)'\xab'] = 626;
        widths[(byte)'\xac'] = 788;
        widths[(byte)'\xad'] = 788;
        widths[(byte)'\xae'] = 788;
        widths[(byte)'\xaf'] = 788;
        widths[(byte)'\xb0'] = 788;
        widths[(byte)'\xb1'] = 788;
        widths[(byte)'\xb2'] = 788;
        widths[(byte)'\xb3'] = 788;
        widths[(byte)'\xb4'] = 788;
        widths[(byte)'\xb5'] = 788;
        widths[(byte)'\xb6'] = 788;
        widths[(byte)'\xb7'] = 788;
        widths[(byte)'\xb8'] = 788;
        widths[(byte)'\xb9'] = 788;
        widths[(byte)'\xba'] = 788;
        widths[(byte)'\xbb'] = 788;
        widths[(byte)'\xbc'] = 788;
        widths[(byte)'\xbd'] = 788;
        widths[(byte)'\xbe'] = 788;
        widths[(byte)'\xbf'] = 788;
        widths[(byte)'\xc0'] = 788;
        widths[(byte)'\xc1'] = 788;
        widths[(byte)'\xc2'] = 788;
        widths[(byte)'\xc3'] = 788;
        widths[(byte)'\xc4'] = 788;
        widths[(byte)'\xc5'] = 788;
        widths[(byte)'\xc6'] = 788;
        widths[(byte)'\xc7'] = 788;
        widths[(byte)'\xc8'] = 788;
        widths[(byte)'\xc9'] = 788;
        widths[(byte)'\xca'] = 788;
        widths[(byte)'\xcb'] = 788;
        widths[(byte)'\xcc'] = 788;
        widths[(byte)'\xcd'] = 788;
        widths[(byte)'\xce'] = 788;
        widths[(byte)'\xcf'] = 788;
        widths[(byte)'\xd0'] = 788;
        widths[(byte)'\xd1'] = 788;
        widths[(byte)'\xd2'] = 788;
        widths[(byte)'\xd3'] = 788;
        widths[(byte)'\xd4'] = 894;
        widths[(byte)'\xd5'] = 838;
        widths[(byte)'\xd6'] = 1016;
        widths[(byte)'\xd7'] = 458;
        widths[(byte)'\xd8'] = 748;
        widths[(byte)'\xd9'] = 924;
        widths[(byte)'\xda'] = 748;
        widths[(byte)'\xdb'] = 918;
        widths[(byte)'\xdc'] = 927;
        widths[(byte)'\xdd'] = 928;
        widths[(byte)'\xde'] = 928;
        widths[(byte)'\xdf'] = 834;
        widths[(byte)'\xe0'] = 873;
        widths[(byte)'\xe1'] = 828;
        widths[(byte)'\xe2'] = 924;
        widths[(byte)'\xe3'] = 924;
        widths[(byte)'\xe4'] = 917;
        widths[(byte)'\xe5'] = 930;
        widths[(byte)'\xe6'] = 931;
        widths[(byte)'\xe7'] = 463;
        widths[(byte)'\xe8'] = 883;
        widths[(byte)'\xe9'] = 836;
        widths[(byte)'\xea'] = 836;
        widths[(byte)'\xeb'] = 867;
        widths[(byte)'\xec'] = 867;
        widths[(byte)'\xed'] = 696;
        widths[(byte)'\xee'] = 696;
        widths[(byte)'\xef'] = 874;
        widths[(byte)'\xf1'] = 874;
        widths[(byte)'\xf2'] = 760;
        widths[(byte)'\xf3'] = 946;
        widths[(byte)'\xf4'] = 771;
        widths[(byte)'\xf5'] = 865;
        widths[(byte)'\xf6'] = 771;
        widths[(byte)'\xf7'] = 888;
        widths[(byte)'\xf8'] = 967;
        widths[(byte)'\xf9'] = 888;
        widths[(byte)'\xfa'] = 831;
        widths[(byte)'\xfb'] = 873;
        widths[(byte)'\xfc'] = 927;
        widths[(byte)'\xfd'] = 970;
        widths[(byte)'\xfe'] = 918;
    }

    /// <summary>
    /// The range check keeps the array index valid: with lastChar at 255 and an array of 256
    /// entries, widths[ch] is read only for codes 32 to 255. Codes 0 to 31 and anything above 255
    /// return 0 without touching the table. Otherwise the table width is multiplied by size, and
    /// the int cast truncates toward zero. For example, '!' at size 12 gives 974 * 12 = 11688, and
    /// a space at size 10.5 gives 278 * 10.5 = 2919.
    /// </summary>
    public override int getWidthOf(char ch, float size) {
        if (ch < firstChar || ch > lastChar) {
            return 0;
        }

        return (int)(widths[ch] * size);
    }

    /// <summary>
    /// This returns the name of the standard Type 1 font whose widths the table holds. It is a
    /// different string from the short unique name set in the constructor, so callers that need the
    /// full font name must use this method.
    /// </summary>
    public override string getBaseFont() {
        return "ZapfDingbats";
    }

    public override string getWindowsName() {
        return "wingdings";
    }
}

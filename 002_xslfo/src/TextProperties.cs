/*
 * Defines the line and text property classes, ids 109 to 136, with the same pattern as the table
 * properties: a static PropertyName and DefaultValue, getName returning PropertyName, getId
 * returning a fixed id, and initialise setting the same literal that DefaultValue returns. Most of
 * the classes derive from KeywordProperty. The two indents derive from ContainerLengthProperty
 * with RefersToValue.ParentWidth, letter-spacing and word-spacing derive from
 * CompoundNormalProperty, three derive from NameProperty, and color is a ColorProperty. LineHeight
 * is the only class that rewrites the text it is given, turning a percentage into ems before it
 * passes the text on to LineHeightProperty.
 */
using xslfo;

// Line and text properties (109-136), colour included.
internal partial class HyphenationKeep : KeywordProperty {
    public static string PropertyName() {
        return "hyphenation-keep";
    }
    public override short getId() {
        // The ids rise by one per class, in file order, from 109 here to 136 for
        // intrusion-displace.
        return 109;
    }
    public override void initialise() {
        // initialise and DefaultValue each carry the literal auto, so the two must be changed
        // together.
        setSpecified("auto");
    }
    public static string DefaultValue() {
        return "auto";
    }
    /// <summary>
    /// getName is an instance override that returns the static PropertyName, so the name can be
    /// read with or without an instance.
    /// </summary>
    public override string getName() {
        return PropertyName();
    }
    /// <summary>
    /// The constructor sets nothing itself; the initial value comes from initialise.
    /// </summary>
    public HyphenationKeep() {
    }
}
internal partial class LastLineEndIndent : ContainerLengthProperty {
    public static string PropertyName() {
        return "last-line-end-indent";
    }
    public override short getId() {
        return 110;
    }
    public override void initialise() {
        setSpecified("0pt");
    }
    public static string DefaultValue() {
        return "0pt";
    }
    public override string getName() {
        return PropertyName();
    }
    /// <summary>
    /// The base is given RefersToValue.ParentWidth, the same value that text-indent passes.
    /// </summary>
    public LastLineEndIndent() : base(RefersToValue.ParentWidth) {
    }
}
internal partial class LineHeight : LineHeightProperty {
    public static string PropertyName() {
        return "line-height";
    }
    public override short getId() {
        return 111;
    }
    public override void initialise() {
        // The initial keyword normal has no percent sign, so the setSpecified override below
        // passes it on unchanged.
        setSpecified("normal");
    }
    public static string DefaultValue() {
        return "normal";
    }
    public override string getName() {
        return PropertyName();
    }
    /// <summary>
    /// A percentage refers to the font size of the object itself, so it is kept as ems:
    /// "150%" becomes "1.5em".
    /// </summary>
    public override void setSpecified(string s) {
        // Only a value that ends in % and has at least one character before it is rewritten; a
        // lone "%" and null go to the base just as they came.
        if (s != null && s.EndsWith("%") && s.Length > 1) {
            // Everything except the trailing percent sign is taken as the number, so "80%" leaves
            // "80".
            string number = s.Substring(0, s.Length - 1);
            float pct;
            // Parsing and printing both use the invariant culture, so "12.5%" is read as 12.5
            // under any system locale and the result is written with a dot. NumberStyles.Float
            // also accepts a sign, surrounding white space and an exponent, so "-50%" becomes
            // "-0.5em".
            if (float.TryParse(number, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out pct)) {
                // "50%" gives pct 50, then 0.5, then "0.5em"; a number that fails to parse, such
                // as "abc%", leaves s as it was.
                s = (pct / 100f).ToString(System.Globalization.CultureInfo.InvariantCulture) + "em";
            }
        }
        base.setSpecified(s);
    }
    /// <summary>
    /// Unlike the indents, line-height gives its base RefersToValue.RES_NONE.
    /// </summary>
    public LineHeight() : base(RefersToValue.RES_NONE) {
    }
}
internal partial class LineHeightShiftAdjustment : KeywordProperty {
    public static string PropertyName() {
        return "line-height-shift-adjustment";
    }
    public override short getId() {
        return 112;
    }
    public override void initialise() {
        setSpecified("consider-shifts");
    }
    public static string DefaultValue() {
        return "consider-shifts";
    }
    public override string getName() {
        return PropertyName();
    }
    public LineHeightShiftAdjustment() {
    }
}
internal partial class LineStackingStrategy : KeywordProperty {
    public static string PropertyName() {
        return "line-stacking-strategy";
    }
    public override short getId() {
        return 113;
    }
    public override void initialise() {
        setSpecified("max-height");
    }
    public static string DefaultValue() {
        return "max-height";
    }
    public override string getName() {
        return PropertyName();
    }
    public LineStackingStrategy() {
    }
}
internal partial class LinefeedTreatmentProperty : KeywordProperty {
    public static string PropertyName() {
        return "linefeed-treatment";
    }
    public override short getId() {
        return 114;
    }
    public override void initialise() {
        setSpecified("treat-as-space");
    }
    public static string DefaultValue() {
        return "treat-as-space";
    }
    public override string getName() {
        return PropertyName();
    }
    public LinefeedTreatmentProperty() {
    }
}
internal partial class WhiteSpaceTreatment : KeywordProperty {
    public static string PropertyName() {
        return "white-space-treatment";
    }
    public override short getId() {
        return 115;
    }
    public override void initialise() {
        setSpecified("ignore-if-surrounding-linefeed");
    }
    public static string DefaultValue() {
        return "ignore-if-surrounding-linefeed";
    }
    public override string getName() {
        return PropertyName();
    }
    public WhiteSpaceTreatment() {
    }
}
internal partial class TextAlign : KeywordProperty {
    public static string PropertyName() {
        return "text-align";
    }
    public override short getId() {
        return 116;
    }
    public override void initialise() {
        // text-align starts as start and text-align-last as relative; both are keyword properties.
        setSpecified("start");
    }
    public static string DefaultValue() {
        return "start";
    }
    public override string getName() {
        return PropertyName();
    }
    public TextAlign() {
    }
}
internal partial class TextAlignLast : KeywordProperty {
    public static string PropertyName() {
        return "text-align-last";
    }
    public override short getId() {
        return 117;
    }
    public override void initialise() {
        setSpecified("relative");
    }
    public static string DefaultValue() {
        return "relative";
    }
    public override string getName() {
        return PropertyName();
    }
    public TextAlignLast() {
    }
}
internal partial class TextIndent : ContainerLengthProperty {
    public static string PropertyName() {
        return "text-indent";
    }
    public override short getId() {
        return 118;
    }
    public override void initialise() {
        setSpecified("0pt");
    }
    public static string DefaultValue() {
        return "0pt";
    }
    public override string getName() {
        return PropertyName();
    }
    public TextIndent() : base(RefersToValue.ParentWidth) {
    }
}
internal partial class WhiteSpaceCollapse : KeywordProperty {
    public static string PropertyName() {
        return "white-space-collapse";
    }
    public override short getId() {
        return 119;
    }
    public override void initialise() {
        // white-space-collapse is a keyword property whose initial value is the text true, not a
        // boolean.
        setSpecified("true");
    }
    public static string DefaultValue() {
        return "true";
    }
    public override string getName() {
        return PropertyName();
    }
    public WhiteSpaceCollapse() {
    }
}
internal partial class WrapOption : KeywordProperty {
    public static string PropertyName() {
        return "wrap-option";
    }
    public override short getId() {
        return 120;
    }
    public override void initialise() {
        setSpecified("wrap");
    }
    public static string DefaultValue() {
        return "wrap";
    }
    public override string getName() {
        return PropertyName();
    }
    public WrapOption() {
    }
}
internal partial class Character : NameProperty {
    public static string PropertyName() {
        return "character";
    }
    public override short getId() {
        return 121;
    }
    public override void initialise() {
        // character starts as the empty string, the same text that DefaultValue returns.
        setSpecified("");
    }
    public static string DefaultValue() {
        return "";
    }
    public override string getName() {
        return PropertyName();
    }
    public Character() {
    }
}
internal partial class LetterSpacing : CompoundNormalProperty {
    public static string PropertyName() {
        return "letter-spacing";
    }
    public override short getId() {
        return 122;
    }
    public override void initialise() {
        // letter-spacing and word-spacing both derive from CompoundNormalProperty and both start
        // as normal.
        setSpecified("normal");
    }
    public static string DefaultValue() {
        return "normal";
    }
    public override string getName() {
        return PropertyName();
    }
    public LetterSpacing() {
    }
}
internal partial class SuppressAtLineBreak : KeywordProperty {
    public static string PropertyName() {
        return "suppress-at-line-break";
    }
    public override short getId() {
        return 123;
    }
    public override void initialise() {
        // hyphenation-keep, suppress-at-line-break, treat-as-word-space, rendering-intent and
        // intrusion-displace are the five properties here that start as auto.
        setSpecified("auto");
    }
    public static string DefaultValue() {
        return "auto";
    }
    public override string getName() {
        return PropertyName();
    }
    public SuppressAtLineBreak() {
    }
}
internal partial class TextDecorationUnderline : KeywordProperty {
    public static string PropertyName() {
        return "text-decoration-underline";
    }
    public override short getId() {
        // The three decoration lines are separate properties with ids 124 to 126, each starting at
        // none and each holding its own value.
        return 124;
    }
    public override void initialise() {
        setSpecified("none");
    }
    public static string DefaultValue() {
        return "none";
    }
    public override string getName() {
        return PropertyName();
    }
    public TextDecorationUnderline() {
    }
}
internal partial class TextDecorationOverline : KeywordProperty {
    public static string PropertyName() {
        return "text-decoration-overline";
    }
    public override short getId() {
        return 125;
    }
    public override void initialise() {
        setSpecified("none");
    }
    public static string DefaultValue() {
        return "none";
    }
    public override string getName() {
        return PropertyName();
    }
    public TextDecorationOverline() {
    }
}
internal partial class TextDecorationLineThrough : KeywordProperty {
    public static string PropertyName() {
        return "text-decoration-line-through";
    }
    public override short getId() {
        return 126;
    }
    public override void initialise() {
        setSpecified("none");
    }
    public static string DefaultValue() {
        return "none";
    }
    public override string getName() {
        return PropertyName();
    }
    public TextDecorationLineThrough() {
    }
}
internal partial class TextShadow : NameProperty {
    public static string PropertyName() {
        return "text-shadow";
    }
    public override short getId() {
        return 127;
    }
    public override void initialise() {
        // text-shadow derives from NameProperty, not KeywordProperty, and starts as none.
        setSpecified("none");
    }
    public static string DefaultValue() {
        return "none";
    }
    public override string getName() {
        return PropertyName();
    }
    public TextShadow() {
    }
}
internal partial class TextTransform : KeywordProperty {
    public static string PropertyName() {
        return "text-transform";
    }
    public override short getId() {
        return 128;
    }
    public override void initialise() {
        // text-transform, clear, float, text-shadow and the three decoration lines all start as
        // none.
        setSpecified("none");
    }
    public static string DefaultValue() {
        return "none";
    }
    public override string getName() {
        return PropertyName();
    }
    public TextTransform() {
    }
}
internal partial class TreatAsWordSpace : KeywordProperty {
    public static string PropertyName() {
        return "treat-as-word-space";
    }
    public override short getId() {
        return 129;
    }
    public override void initialise() {
        setSpecified("auto");
    }
    public static string DefaultValue() {
        return "auto";
    }
    public override string getName() {
        return PropertyName();
    }
    public TreatAsWordSpace() {
    }
}
internal partial class WordSpacing : CompoundNormalProperty {
    public static string PropertyName() {
        return "word-spacing";
    }
    public override short getId() {
        return 130;
    }
    public override void initialise() {
        setSpecified("normal");
    }
    public static string DefaultValue() {
        return "normal";
    }
    public override string getName() {
        return PropertyName();
    }
    public WordSpacing() {
    }
}
namespace xslfo.properties {
/// <summary>
/// The color property. It is in xslfo.properties so that it does not hide System.Drawing.Color.
/// Its default is the initial value every ColorProperty starts from.
/// </summary>
internal partial class Color : ColorProperty {
    public static string PropertyName() {
        return "color";
    }
    public override short getId() {
        return 131;
    }
    public override void initialise() {
        // initialise and DefaultValue must keep the same literal, black.
        setSpecified("black");
    }
    public static string DefaultValue() {
        return "black";
    }
    public override string getName() {
        return PropertyName();
    }
    public Color() {
    }
}
}
internal partial class ColorProfileName : NameProperty {
    public static string PropertyName() {
        return "color-profile-name";
    }
    public override short getId() {
        return 132;
    }
    public override void initialise() {
        // color-profile-name, like character, both starts as and defaults to the empty string.
        setSpecified("");
    }
    public static string DefaultValue() {
        return "";
    }
    public override string getName() {
        return PropertyName();
    }
    public ColorProfileName() {
    }
}
internal partial class RenderingIntent : KeywordProperty {
    public static string PropertyName() {
        return "rendering-intent";
    }
    public override short getId() {
        return 133;
    }
    public override void initialise() {
        setSpecified("auto");
    }
    public static string DefaultValue() {
        return "auto";
    }
    public override string getName() {
        return PropertyName();
    }
    public RenderingIntent() {
    }
}
internal partial class Clear2 : KeywordProperty {
    public static string PropertyName() {
        // The class is Clear2, but the name it reports is clear.
        return "clear";
    }
    public override short getId() {
        return 134;
    }
    public override void initialise() {
        setSpecified("none");
    }
    public static string DefaultValue() {
        return "none";
    }
    public override string getName() {
        return PropertyName();
    }
    public Clear2() {
    }
}
internal partial class Float : KeywordProperty {
    public static string PropertyName() {
        return "float";
    }
    public override short getId() {
        return 135;
    }
    public override void initialise() {
        setSpecified("none");
    }
    public static string DefaultValue() {
        return "none";
    }
    public override string getName() {
        return PropertyName();
    }
    public Float() {
    }
}
internal partial class IntrusionDisplace : KeywordProperty {
    public static string PropertyName() {
        return "intrusion-displace";
    }
    public override short getId() {
        // intrusion-displace has 136, the highest id in this group of line and text properties.
        return 136;
    }
    public override void initialise() {
        setSpecified("auto");
    }
    public static string DefaultValue() {
        return "auto";
    }
    public override string getName() {
        return PropertyName();
    }
    public IntrusionDisplace() {
    }
}

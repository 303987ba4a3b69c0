/// <summary>
/// Defines one small class per formatting-object property. Each class ties a fixed property-name
/// string to a hard-coded short id and, in most cases, a default value. The name comes from a
/// static method (PropertyName, or IsForced in one class) that the getName override returns, so the
/// static and instance names match. Where initialise is overridden, it hands setSpecified the same
/// literal that the static DefaultValue returns. Parsing comes from the base each class extends
/// (keyword, name, length, count and others). Constructors of the classes treated as unimplemented
/// log a warning when GlobalFlags.Enabled is true.
/// </summary>
internal class EndsRowProperty : KeywordProperty {
    public static string PropertyName() {
        return "ends-row";
    }
    /// <summary>
    /// The id is a literal chosen per class. Across this file the ids are distinct and fall in the
    /// runs 205–230, 253–260, 262–274 and 286–291, so a new class must pick an unused number.
    /// </summary>
    public override short getId() {
        return 205;
    }
    /// <summary>
    /// Passes the same "false" literal that DefaultValue returns. Editing only one of the two would
    /// leave the installed default and the reported default out of step.
    /// </summary>
    public override void initialise() {
        setSpecified("false");
    }
    /// <summary>
    /// Static, so callers can read the default without creating an instance. This pattern repeats
    /// in every class that defines DefaultValue.
    /// </summary>
    public static string DefaultValue() {
        return "false";
    }
    /// <summary>
    /// Returns the static PropertyName result rather than a second literal, so the instance name
    /// and the static name cannot diverge.
    /// </summary>
    public override string getName() {
        return PropertyName();
    }
    public EndsRowProperty() {
    }
}
/// <summary>
/// Extends NameProperty even though its default "1" is numeric; how that string is interpreted is
/// left entirely to the NameProperty base. The spanned-columns and spanned-rows classes below share
/// this shape.
/// </summary>
internal class NumberColumnsRepeatedProperty : NameProperty {
    public static string PropertyName() {
        return "number-columns-repeated";
    }
    public override short getId() {
        return 206;
    }
    public override void initialise() {
        // Installs "1" as the specified value. This matches DefaultValue, just as the other two
        // count-like NameProperty classes do.
        setSpecified("1");
    }
    public static string DefaultValue() {
        return "1";
    }
    public override string getName() {
        return PropertyName();
    }
    public NumberColumnsRepeatedProperty() {
    }
}
internal class NumberColumnsSpannedProperty : NameProperty {
    public static string PropertyName() {
        return "number-columns-spanned";
    }
    public override short getId() {
        return 207;
    }
    public override void initialise() {
        setSpecified("1");
    }
    public static string DefaultValue() {
        return "1";
    }
    public override string getName() {
        return PropertyName();
    }
    public NumberColumnsSpannedProperty() {
    }
}
/// <summary>
/// The keyword counterpart of ends-row, with the same "false" default, the next id (208) and the
/// inherited getBooleanTrue, since no override is given here.
/// </summary>
internal class StartsRowProperty : KeywordProperty {
    public static string PropertyName() {
        return "starts-row";
    }
    public override short getId() {
        return 208;
    }
    public override void initialise() {
        setSpecified("false");
    }
    public static string DefaultValue() {
        return "false";
    }
    public override string getName() {
        return PropertyName();
    }
    public StartsRowProperty() {
    }
}
internal class NumberRowsSpannedProperty : NameProperty {
    public static string PropertyName() {
        return "number-rows-spanned";
    }
    public override short getId() {
        return 209;
    }
    public override void initialise() {
        setSpecified("1");
    }
    public static string DefaultValue() {
        return "1";
    }
    public override string getName() {
        return PropertyName();
    }
    public NumberRowsSpannedProperty() {
    }
}
/// <summary>
/// Extends the generic Property base directly rather than a keyword or length base. Its constructor
/// warns that the attribute is not implemented, but initialise still installs "auto" as the
/// specified value.
/// </summary>
internal class TableLayoutProperty : xslfo.properties.Property {
    public static string PropertyName() {
        return "table-layout";
    }
    public override short getId() {
        return 210;
    }
    public TableLayoutProperty() {
        // The flag is tested on every construction. With GlobalFlags.Enabled true, creating this
        // property three times logs the warning three times.
        if (GlobalFlags.Enabled) {
            torbera.logging.Logger.getLogger().warning("attribute 'table-layout' is not implemented");
        }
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
}
/// <summary>
/// A keyword property defaulting to "false". It uses the inherited getBooleanTrue, unlike
/// space-retain and length-conditional-conditionality further down, which override it.
/// </summary>
internal class TableOmitFooterAtBreakProperty : KeywordProperty {
    public static string PropertyName() {
        return "table-omit-footer-at-break";
    }
    public override short getId() {
        return 211;
    }
    public override void initialise() {
        setSpecified("false");
    }
    public static string DefaultValue() {
        return "false";
    }
    public override string getName() {
        return PropertyName();
    }
    public TableOmitFooterAtBreakProperty() {
    }
}
/// <summary>
/// Same shape as the footer variant above with id 212. The header and footer flags are independent
/// classes, so each needs its own default kept in sync with its DefaultValue.
/// </summary>
internal class TableOmitHeaderAtBreakProperty : KeywordProperty {
    public static string PropertyName() {
        return "table-omit-header-at-break";
    }
    public override short getId() {
        return 212;
    }
    public override void initialise() {
        setSpecified("false");
    }
    public static string DefaultValue() {
        return "false";
    }
    public override string getName() {
        return PropertyName();
    }
    public TableOmitHeaderAtBreakProperty() {
    }
}
/// <summary>
/// Another attribute the code reports as unimplemented. The warning fires from the constructor
/// under GlobalFlags.Enabled, while initialise still sets "ltr" so a value exists either way.
/// </summary>
internal class DirectionProperty : xslfo.properties.Property {
    public static string PropertyName() {
        return "direction";
    }
    public override short getId() {
        return 213;
    }
    public DirectionProperty() {
        if (GlobalFlags.Enabled) {
            torbera.logging.Logger.getLogger().warning("attribute 'direction' is not implemented");
        }
    }
    public override void initialise() {
        setSpecified("ltr");
    }
    public static string DefaultValue() {
        return "ltr";
    }
    public override string getName() {
        return PropertyName();
    }
}
/// <summary>
/// The warning text names 'glyph-orientation-horizontal'. The default "0deg" is a string literal
/// here; any angle interpretation happens outside this class.
/// </summary>
internal class GlyphOrientationHorizontalProperty : xslfo.properties.Property {
    public static string PropertyName() {
        return "glyph-orientation-horizontal";
    }
    public override short getId() {
        return 214;
    }
    public GlyphOrientationHorizontalProperty() {
        if (GlobalFlags.Enabled) {
            torbera.logging.Logger.getLogger().warning("attribute 'glyph-orientation-horizontal' is not implemented");
        }
    }
    public override void initialise() {
        setSpecified("0deg");
    }
    public static string DefaultValue() {
        return "0deg";
    }
    public override string getName() {
        return PropertyName();
    }
}
/// <summary>
/// Mirrors the horizontal class, but its default is the keyword "auto" rather than an angle string.
/// </summary>
internal class GlyphOrientationVerticalProperty : xslfo.properties.Property {
    public static string PropertyName() {
        return "glyph-orientation-vertical";
    }
    public override short getId() {
        return 215;
    }
    public GlyphOrientationVerticalProperty() {
        if (GlobalFlags.Enabled) {
            torbera.logging.Logger.getLogger().warning("attribute 'glyph-orientation-vertical' is not implemented");
        }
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
}
/// <summary>
/// A ContainerLengthProperty whose default is the keyword "use-font-metrics" rather than a length.
/// Whether the base accepts that keyword is decided by ContainerLengthProperty.
/// </summary>
internal class TextAltitudeProperty : ContainerLengthProperty {
    public static string PropertyName() {
        return "text-altitude";
    }
    public override short getId() {
        return 216;
    }
    public override void initialise() {
        setSpecified("use-font-metrics");
    }
    public static string DefaultValue() {
        return "use-font-metrics";
    }
    public override string getName() {
        return PropertyName();
    }
    /// <summary>
    /// Passes (RefersToValue)2 to the base constructor; text-depth below passes the same value, so
    /// the two are configured alike.
    /// </summary>
    public TextAltitudeProperty() : base((RefersToValue)2) {
    }
}
/// <summary>
/// Identical in construction and default to text-altitude, differing only in name and id (217). A
/// change to one usually needs the same change in the other.
/// </summary>
internal class TextDepthProperty : ContainerLengthProperty {
    public static string PropertyName() {
        return "text-depth";
    }
    public override short getId() {
        return 217;
    }
    public override void initialise() {
        setSpecified("use-font-metrics");
    }
    public static string DefaultValue() {
        return "use-font-metrics";
    }
    public override string getName() {
        return PropertyName();
    }
    public TextDepthProperty() : base((RefersToValue)2) {
    }
}
/// <summary>
/// Logs the not-implemented warning like direction does, and its default "normal" is installed
/// regardless of the flag.
/// </summary>
internal class UnicodeBidiProperty : xslfo.properties.Property {
    public static string PropertyName() {
        return "unicode-bidi";
    }
    public override short getId() {
        return 218;
    }
    public UnicodeBidiProperty() {
        if (GlobalFlags.Enabled) {
            torbera.logging.Logger.getLogger().warning("attribute 'unicode-bidi' is not implemented");
        }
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
}
/// <summary>
/// Unlike direction and unicode-bidi, this constructor logs nothing. The default "lr-tb" is set
/// only through initialise.
/// </summary>
internal class WritingModeProperty : xslfo.properties.Property {
    public static string PropertyName() {
        return "writing-mode";
    }
    public override short getId() {
        return 219;
    }
    public override void initialise() {
        setSpecified("lr-tb");
    }
    public static string DefaultValue() {
        return "lr-tb";
    }
    public override string getName() {
        return PropertyName();
    }
    public WritingModeProperty() {
    }
}
/// <summary>
/// A plain Property with default "auto". The base supplies any checking of the value.
/// </summary>
internal class ContentTypeProperty : xslfo.properties.Property {
    public static string PropertyName() {
        return "content-type";
    }
    public override short getId() {
        return 220;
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
    public ContentTypeProperty() {
    }
}
/// <summary>
/// The default is the literal "#id". Index-key and ref-index-key below follow the same pattern of a
/// '#'-prefixed literal matching DefaultValue.
/// </summary>
internal class IdProperty : xslfo.properties.Property {
    public static string PropertyName() {
        return "id";
    }
    public override short getId() {
        return 221;
    }
    public override void initialise() {
        setSpecified("#id");
    }
    public static string DefaultValue() {
        return "#id";
    }
    public override string getName() {
        return PropertyName();
    }
    public IdProperty() {
    }
}
internal class IndexKeyProperty : xslfo.properties.Property {
    public static string PropertyName() {
        return "index-key";
    }
    public override short getId() {
        return 222;
    }
    public override void initialise() {
        setSpecified("#indexkey");
    }
    public static string DefaultValue() {
        return "#indexkey";
    }
    public override string getName() {
        return PropertyName();
    }
    public IndexKeyProperty() {
    }
}
internal class RefIndexKeyProperty : xslfo.properties.Property {
    public static string PropertyName() {
        return "ref-index-key";
    }
    public override short getId() {
        return 223;
    }
    public override void initialise() {
        setSpecified("#refindexkey");
    }
    public static string DefaultValue() {
        return "#refindexkey";
    }
    public override string getName() {
        return PropertyName();
    }
    public RefIndexKeyProperty() {
    }
}
/// <summary>
/// A ContainerLengthProperty with a concrete length default, "6.0pt", unlike the keyword defaults
/// of text-altitude and text-depth.
/// </summary>
internal class ProvisionalLabelSeparationProperty : ContainerLengthProperty {
    public static string PropertyName() {
        return "provisional-label-separation";
    }
    public override short getId() {
        return 224;
    }
    public override void initialise() {
        setSpecified("6.0pt");
    }
    public static string DefaultValue() {
        return "6.0pt";
    }
    public override string getName() {
        return PropertyName();
    }
    /// <summary>
    /// Calls the base constructor with 0. The next class passes (RefersToValue)1 and the text
    /// classes pass (RefersToValue)2, so each group picks a different base setting.
    /// </summary>
    public ProvisionalLabelSeparationProperty() : base(0) {
    }
}
/// <summary>
/// Default "24.0pt", four times the label separation default above. Both are plain point lengths
/// installed through initialise.
/// </summary>
internal class ProvisionalDistanceBetweenStartsProperty : ContainerLengthProperty {
    public static string PropertyName() {
        return "provisional-distance-between-starts";
    }
    public override short getId() {
        return 225;
    }
    public override void initialise() {
        setSpecified("24.0pt");
    }
    public static string DefaultValue() {
        return "24.0pt";
    }
    public override string getName() {
        return PropertyName();
    }
    public ProvisionalDistanceBetweenStartsProperty() : base((RefersToValue)1) {
    }
}
/// <summary>
/// Overrides neither initialise nor defines DefaultValue, so initialisation is whatever the
/// Property base does. Callers cannot query a static default for this class.
/// </summary>
internal class RefIdProperty : xslfo.properties.Property {
    public static string PropertyName() {
        return "ref-id";
    }
    public override short getId() {
        return 226;
    }
    public override string getName() {
        return PropertyName();
    }
    public RefIdProperty() {
    }
}
/// <summary>
/// A keyword property whose default is "true", the only keyword class in this file that starts
/// true.
/// </summary>
internal class ScoreSpacesProperty : KeywordProperty {
    public static string PropertyName() {
        return "score-spaces";
    }
    public override short getId() {
        return 227;
    }
    public override void initialise() {
        setSpecified("true");
    }
    public static string DefaultValue() {
        return "true";
    }
    public override string getName() {
        return PropertyName();
    }
    public ScoreSpacesProperty() {
    }
}
/// <summary>
/// Like ref-id, it has no initialise override or DefaultValue; only the name and id 228 are defined
/// here.
/// </summary>
internal class SrcProperty : xslfo.properties.Property {
    public static string PropertyName() {
        return "src";
    }
    public override short getId() {
        return 228;
    }
    public override string getName() {
        return PropertyName();
    }
    public SrcProperty() {
    }
}
/// <summary>
/// A plain Property defaulting to "visible". No warning is logged, so it is not among the
/// attributes reported as unimplemented.
/// </summary>
internal class VisibilityProperty : xslfo.properties.Property {
    public static string PropertyName() {
        return "visibility";
    }
    public override short getId() {
        return 229;
    }
    public override void initialise() {
        setSpecified("visible");
    }
    public static string DefaultValue() {
        return "visible";
    }
    public override string getName() {
        return PropertyName();
    }
    public VisibilityProperty() {
    }
}
/// <summary>
/// Extends CountProperty, yet its default is the keyword "auto" rather than a number. Handling of
/// that keyword is up to the CountProperty base.
/// </summary>
internal class ZIndexProperty : CountProperty {
    public static string PropertyName() {
        return "z-index";
    }
    public override short getId() {
        return 230;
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
    public ZIndexProperty() {
    }
}
/// <summary>
/// The first of three LengthProperty classes (ids 253–255) that all default to "0pt". Minimum,
/// maximum and optimum share this default, so no ordering among them is enforced here.
/// </summary>
internal class SpaceMinimumProperty : LengthProperty {
    public static string PropertyName() {
        return "space-minimum";
    }
    public override short getId() {
        return 253;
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
    public SpaceMinimumProperty() {
    }
}
internal class SpaceMaximumProperty : LengthProperty {
    public static string PropertyName() {
        return "space-maximum";
    }
    public override short getId() {
        return 254;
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
    public SpaceMaximumProperty() {
    }
}
internal class SpaceOptimumProperty : LengthProperty {
    public static string PropertyName() {
        return "space-optimum";
    }
    public override short getId() {
        return 255;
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
    public SpaceOptimumProperty() {
    }
}
/// <summary>
/// A keyword property whose true and default words are not "true"/"false". The override below makes
/// "retain" the true word, and the default is "discard".
/// </summary>
internal class SpaceRetainProperty : KeywordProperty {
    public static string PropertyName() {
        return "space-retain";
    }
    public override short getId() {
        return 256;
    }
    /// <summary>
    /// Supplies "retain" as the string the KeywordProperty base treats as true. Any other value,
    /// including the "discard" default, is therefore not the true word.
    /// </summary>
    protected override string getBooleanTrue() {
        return "retain";
    }
    public override void initialise() {
        setSpecified("discard");
    }
    public static string DefaultValue() {
        return "discard";
    }
    public override string getName() {
        return PropertyName();
    }
    public SpaceRetainProperty() {
    }
}
/// <summary>
/// Extends ForceBreakProperty, and its name comes from a static method called IsForced rather than
/// PropertyName. getName returns that method's result, so both still yield "space-precedence".
/// </summary>
internal class SpacePrecedenceProperty : ForceBreakProperty {
    public static string IsForced() {
        return "space-precedence";
    }
    public override short getId() {
        return 257;
    }
    public override void initialise() {
        // The default "0" is a string and matches DefaultValue below; any numeric reading is left
        // to the ForceBreakProperty base.
        setSpecified("0");
    }
    public static string DefaultValue() {
        return "0";
    }
    public override string getName() {
        return IsForced();
    }
    public SpacePrecedenceProperty() {
    }
}
/// <summary>
/// Built exactly like space-retain: "retain" is the true word, "discard" is the default, and only
/// the name and id (258) differ.
/// </summary>
internal class LengthConditionalConditionalityProperty : KeywordProperty {
    public static string PropertyName() {
        return "length-conditional-conditionality";
    }
    public override short getId() {
        return 258;
    }
    protected override string getBooleanTrue() {
        return "retain";
    }
    public override void initialise() {
        setSpecified("discard");
    }
    public static string DefaultValue() {
        return "discard";
    }
    public override string getName() {
        return PropertyName();
    }
    public LengthConditionalConditionalityProperty() {
    }
}
/// <summary>
/// An AutoOrLengthProperty with default "0pt". The block-progression class below is identical apart
/// from name and id (260).
/// </summary>
internal class InlineProgressionDirectionProperty : AutoOrLengthProperty {
    public static string PropertyName() {
        return "inline-progression-direction";
    }
    public override short getId() {
        return 259;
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
    public InlineProgressionDirectionProperty() {
    }
}
internal class BlockProgressionDirectionProperty : AutoOrLengthProperty {
    public static string PropertyName() {
        return "block-progression-direction";
    }
    public override short getId() {
        return 260;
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
    public BlockProgressionDirectionProperty() {
    }
}
/// <summary>
/// A plain Property whose default is an empty string. Author, keywords, title, creator and
/// page-mode below repeat this shape with ids 263–267.
/// </summary>
internal class SubjectProperty : xslfo.properties.Property {
    public static string PropertyName() {
        return "subject";
    }
    public override short getId() {
        return 262;
    }
    public override void initialise() {
        setSpecified("");
    }
    public static string DefaultValue() {
        return "";
    }
    public override string getName() {
        return PropertyName();
    }
    public SubjectProperty() {
    }
}
internal class AuthorProperty : xslfo.properties.Property {
    public static string PropertyName() {
        return "author";
    }
    public override short getId() {
        return 263;
    }
    public override void initialise() {
        // Installs an empty string, matching DefaultValue; the same holds for the other
        // empty-default classes in this run.
        setSpecified("");
    }
    public static string DefaultValue() {
        return "";
    }
    public override string getName() {
        return PropertyName();
    }
    public AuthorProperty() {
    }
}
internal class KeywordsProperty : xslfo.properties.Property {
    public static string PropertyName() {
        return "keywords";
    }
    public override short getId() {
        return 264;
    }
    public override void initialise() {
        setSpecified("");
    }
    public static string DefaultValue() {
        return "";
    }
    public override string getName() {
        return PropertyName();
    }
    public KeywordsProperty() {
    }
}
internal class TitleProperty : xslfo.properties.Property {
    public static string PropertyName() {
        return "title";
    }
    public override short getId() {
        return 265;
    }
    public override void initialise() {
        setSpecified("");
    }
    public static string DefaultValue() {
        return "";
    }
    public override string getName() {
        return PropertyName();
    }
    public TitleProperty() {
    }
}
internal class CreatorProperty : xslfo.properties.Property {
    public static string PropertyName() {
        return "creator";
    }
    public override short getId() {
        return 266;
    }
    public override void initialise() {
        setSpecified("");
    }
    public static string DefaultValue() {
        return "";
    }
    public override string getName() {
        return PropertyName();
    }
    public CreatorProperty() {
    }
}
/// <summary>
/// Follows the same empty-default pattern as the text metadata classes, although it is the only one
/// of them named as a mode.
/// </summary>
internal class PageModeProperty : xslfo.properties.Property {
    public static string PropertyName() {
        return "page-mode";
    }
    public override short getId() {
        return 267;
    }
    public override void initialise() {
        setSpecified("");
    }
    public static string DefaultValue() {
        return "";
    }
    public override string getName() {
        return PropertyName();
    }
    public PageModeProperty() {
    }
}
/// <summary>
/// A CountProperty with numeric default "300", unlike z-index, whose CountProperty default is a
/// keyword.
/// </summary>
internal class DpiProperty : CountProperty {
    public static string PropertyName() {
        return "dpi";
    }
    public override short getId() {
        return 268;
    }
    public override void initialise() {
        setSpecified("300");
    }
    public static string DefaultValue() {
        return "300";
    }
    public override string getName() {
        return PropertyName();
    }
    public DpiProperty() {
    }
}
/// <summary>
/// A keyword property with default "false". kern below is identical apart from name and id (270).
/// </summary>
internal class OpenProperty : KeywordProperty {
    public static string PropertyName() {
        return "open";
    }
    public override short getId() {
        return 269;
    }
    public override void initialise() {
        setSpecified("false");
    }
    public static string DefaultValue() {
        return "false";
    }
    public override string getName() {
        return PropertyName();
    }
    public OpenProperty() {
    }
}
internal class KernProperty : KeywordProperty {
    public static string PropertyName() {
        return "kern";
    }
    public override short getId() {
        return 270;
    }
    public override void initialise() {
        setSpecified("false");
    }
    public static string DefaultValue() {
        return "false";
    }
    public override string getName() {
        return PropertyName();
    }
    public KernProperty() {
    }
}
/// <summary>
/// A plain Property whose default is the string "false". The two increment classes after it share
/// this default and base.
/// </summary>
internal class CounterNameProperty : xslfo.properties.Property {
    public static string PropertyName() {
        return "counter-name";
    }
    public override short getId() {
        return 271;
    }
    public override void initialise() {
        setSpecified("false");
    }
    public static string DefaultValue() {
        return "false";
    }
    public override string getName() {
        return PropertyName();
    }
    public CounterNameProperty() {
    }
}
internal class CounterPostIncrementProperty : xslfo.properties.Property {
    public static string PropertyName() {
        return "counter-post-increment";
    }
    public override short getId() {
        return 272;
    }
    public override void initialise() {
        setSpecified("false");
    }
    public static string DefaultValue() {
        return "false";
    }
    public override string getName() {
        return PropertyName();
    }
    public CounterPostIncrementProperty() {
    }
}
internal class CounterPreIncrementProperty : xslfo.properties.Property {
    public static string PropertyName() {
        return "counter-pre-increment";
    }
    public override short getId() {
        return 273;
    }
    public override void initialise() {
        setSpecified("false");
    }
    public static string DefaultValue() {
        return "false";
    }
    public override string getName() {
        return PropertyName();
    }
    public CounterPreIncrementProperty() {
    }
}
/// <summary>
/// Extends CountProperty, while the three counter classes before it extend the generic Property.
/// Its default, like theirs, is "false".
/// </summary>
internal class CounterInitialValueProperty : CountProperty {
    public static string PropertyName() {
        return "counter-initial-value";
    }
    public override short getId() {
        return 274;
    }
    public override void initialise() {
        setSpecified("false");
    }
    public static string DefaultValue() {
        return "false";
    }
    public override string getName() {
        return PropertyName();
    }
    public CounterInitialValueProperty() {
    }
}
/// <summary>
/// Extends AutoLengthProperty, a different base from the AutoOrLengthProperty used by the
/// progression-direction classes. All three range classes (ids 286–288) default to "0pt".
/// </summary>
internal class RangeMinimumProperty : AutoLengthProperty {
    public static string PropertyName() {
        return "range-minimum";
    }
    public override short getId() {
        return 286;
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
    public RangeMinimumProperty() {
    }
}
internal class RangeMaximumProperty : AutoLengthProperty {
    public static string PropertyName() {
        return "range-maximum";
    }
    public override short getId() {
        return 287;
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
    public RangeMaximumProperty() {
    }
}
internal class RangeOptimumProperty : AutoLengthProperty {
    public static string PropertyName() {
        return "range-optimum";
    }
    public override short getId() {
        return 288;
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
    public RangeOptimumProperty() {
    }
}
/// <summary>
/// A ContainerLengthProperty that calls the base's parameterless constructor, unlike text-altitude
/// or the provisional classes, which pass a RefersToValue. The inline variant below does the same.
/// </summary>
internal class BsepBlockProgressionDirectionProperty : ContainerLengthProperty {
    public static string PropertyName() {
        return "bsep-block-progression-direction";
    }
    public override short getId() {
        return 289;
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
    public BsepBlockProgressionDirectionProperty() {
    }
}
/// <summary>
/// Matches the block-direction variant in base, constructor and "0pt" default, with id 290.
/// </summary>
internal class BsepInlineProgressionDirectionProperty : ContainerLengthProperty {
    public static string PropertyName() {
        return "bsep-inline-progression-direction";
    }
    public override short getId() {
        return 290;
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
    public BsepInlineProgressionDirectionProperty() {
    }
}
/// <summary>
/// A plain Property with default "false" and the highest id here, 291. Its constructor logs
/// nothing, unlike the classes that warn about being unimplemented.
/// </summary>
internal class IbexWarningOnOverflowProperty : xslfo.properties.Property {
    public static string PropertyName() {
        return "ibex-warning-on-overflow";
    }
    public override short getId() {
        return 291;
    }
    public override void initialise() {
        setSpecified("false");
    }
    public static string DefaultValue() {
        return "false";
    }
    public override string getName() {
        return PropertyName();
    }
    public IbexWarningOnOverflowProperty() {
    }
}
/// <summary>
/// Has no base class, fields or methods beyond a parameterless constructor, so it carries no
/// property name, id or default.
/// </summary>
internal class ReservedSlot {
    public ReservedSlot() {
    }
}

/*
 * Twenty-nine property classes each bind one property name, one numeric id and one default string.
 * Each also supplies the base that a percentage refers to, through the base constructor.
 * PropertyName and DefaultValue are static, so name and default can be read without an instance;
 * getName returns the same name for an instance, and initialise stores the default through
 * setSpecified. The classes differ only in their base class (container length, space, keyword,
 * conditional, auto, none or plain length) and the reference value they pass, and those base
 * classes do the parsing and resolving.
 */
using xslfo;

// Margin, space and indent (80-89), alignment (90-96) and dimension (97-108) properties.
// Percentages of widths and margins refer to the width of the parent, those of heights to its
// height.
internal partial class MarginTopProperty : ContainerLengthProperty {
    /// <summary>
    /// The name string appears only here; getName forwards to this method, so the static and
    /// instance names cannot differ.
    /// </summary>
    public static string PropertyName() {
        return "margin-top";
    }
    /// <summary>
    /// The ids in this file run from 80 to 108 with no gap and no repeat, one per class in
    /// declaration order.
    /// </summary>
    public override short getId() {
        return 80;
    }
    /// <summary>
    /// initialise repeats the literal that DefaultValue returns rather than calling it, so changing
    /// a default means editing both methods.
    /// </summary>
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
    /// Margin-top passes ParentWidth, not ParentHeight, so a percentage top margin is taken of the
    /// parent's width, as the header states for margins.
    /// </summary>
    public MarginTopProperty() : base(RefersToValue.ParentWidth) {
    }
}
internal partial class MarginBottomProperty : ContainerLengthProperty {
    public static string PropertyName() {
        return "margin-bottom";
    }
    public override short getId() {
        return 81;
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
    /// Margin-bottom likewise refers to ParentWidth, so the top and bottom margins use the same
    /// base as the left and right margins.
    /// </summary>
    public MarginBottomProperty() : base(RefersToValue.ParentWidth) {
    }
}
internal partial class MarginLeftProperty : ContainerLengthProperty {
    public static string PropertyName() {
        return "margin-left";
    }
    public override short getId() {
        return 82;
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
    public MarginLeftProperty() : base(RefersToValue.ParentWidth) {
    }
}
internal partial class MarginRightProperty : ContainerLengthProperty {
    public static string PropertyName() {
        return "margin-right";
    }
    public override short getId() {
        return 83;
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
    public MarginRightProperty() : base(RefersToValue.ParentWidth) {
    }
}
internal partial class SpaceBeforeProperty : SpaceBlockProperty {
    /// <summary>
    /// Space-before and space-after derive from SpaceBlockProperty and pass no reference value; the
    /// choice of base is left to that class.
    /// </summary>
    public static string PropertyName() {
        return "space-before";
    }
    public override short getId() {
        return 84;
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
    /// The constructor is parameterless, unlike the margins, so no RefersToValue is given here.
    /// </summary>
    public SpaceBeforeProperty() {
    }
}
internal partial class SpaceAfterProperty : SpaceBlockProperty {
    public static string PropertyName() {
        return "space-after";
    }
    public override short getId() {
        return 85;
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
    public SpaceAfterProperty() {
    }
}
internal partial class StartIndentProperty : ContainerLengthProperty {
    public static string PropertyName() {
        return "start-indent";
    }
    public override short getId() {
        return 86;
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
    /// Start-indent and end-indent both resolve percentages against ParentWidth.
    /// </summary>
    public StartIndentProperty() : base(RefersToValue.ParentWidth) {
    }
}
internal partial class EndIndentProperty : ContainerLengthProperty {
    public static string PropertyName() {
        return "end-indent";
    }
    public override short getId() {
        return 87;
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
    public EndIndentProperty() : base(RefersToValue.ParentWidth) {
    }
}
internal partial class SpaceEndProperty : CompoundSpaceProperty {
    /// <summary>
    /// Space-end and space-start use CompoundSpaceProperty and, unlike space-before and
    /// space-after, pass ParentWidth explicitly.
    /// </summary>
    public static string PropertyName() {
        return "space-end";
    }
    public override short getId() {
        return 88;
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
    public SpaceEndProperty() : base(RefersToValue.ParentWidth) {
    }
}
internal partial class SpaceStartProperty : CompoundSpaceProperty {
    public static string PropertyName() {
        return "space-start";
    }
    public override short getId() {
        return 89;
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
    public SpaceStartProperty() : base(RefersToValue.ParentWidth) {
    }
}
internal partial class RelativePositionProperty : KeywordProperty {
    /// <summary>
    /// Keyword-valued classes such as this one take no reference value, since a keyword has no
    /// percentage to resolve.
    /// </summary>
    public static string PropertyName() {
        return "relative-position";
    }
    public override short getId() {
        return 90;
    }
    public override void initialise() {
        // The default here is the keyword "static", not a length.
        setSpecified("static");
    }
    public static string DefaultValue() {
        return "static";
    }
    public override string getName() {
        return PropertyName();
    }
    public RelativePositionProperty() {
    }
}
internal partial class AlignmentAdjustProperty : FontSizeOrHeightProperty {
    /// <summary>
    /// Alignment-adjust is a FontSizeOrHeightProperty with a parameterless constructor, so its
    /// percentage base, if any, comes from that class. Its default is "auto".
    /// </summary>
    public static string PropertyName() {
        return "alignment-adjust";
    }
    public override short getId() {
        return 91;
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
    public AlignmentAdjustProperty() {
    }
}
internal partial class AlignmentBaselineProperty : KeywordProperty {
    public static string PropertyName() {
        return "alignment-baseline";
    }
    public override short getId() {
        return 92;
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
    public AlignmentBaselineProperty() {
    }
}
internal partial class BaselineShiftProperty : BaselineShiftProperty2 {
    /// <summary>
    /// Baseline-shift derives from BaselineShiftProperty2 and defaults to the keyword "baseline"
    /// rather than a length.
    /// </summary>
    public static string PropertyName() {
        return "baseline-shift";
    }
    public override short getId() {
        return 93;
    }
    public override void initialise() {
        setSpecified("baseline");
    }
    public static string DefaultValue() {
        return "baseline";
    }
    public override string getName() {
        return PropertyName();
    }
    public BaselineShiftProperty() {
    }
}
internal partial class DisplayAlignProperty : KeywordProperty {
    public static string PropertyName() {
        return "display-align";
    }
    public override short getId() {
        return 94;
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
    public DisplayAlignProperty() {
    }
}
internal partial class DominantBaselineProperty : KeywordProperty {
    public static string PropertyName() {
        return "dominant-baseline";
    }
    public override short getId() {
        return 95;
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
    public DominantBaselineProperty() {
    }
}
internal partial class RelativeAlignProperty : KeywordProperty {
    public static string PropertyName() {
        return "relative-align";
    }
    public override short getId() {
        return 96;
    }
    public override void initialise() {
        // Relative-align defaults to "before", unlike the neighbouring alignment keywords that
        // default to "auto".
        setSpecified("before");
    }
    public static string DefaultValue() {
        return "before";
    }
    public override string getName() {
        return PropertyName();
    }
    public RelativeAlignProperty() {
    }
}
internal partial class BlockProgressionDimensionProperty : ConditionalLength {
    public static string PropertyName() {
        return "block-progression-dimension";
    }
    public override short getId() {
        return 97;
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
    /// <summary>
    /// Block-progression-dimension refers to ParentHeight, while inline-progression-dimension below
    /// refers to ParentWidth; both are ConditionalLength and default to "auto".
    /// </summary>
    public BlockProgressionDimensionProperty() : base(RefersToValue.ParentHeight) {
    }
}
internal partial class ContentHeightProperty : AutoLengthProperty {
    public static string PropertyName() {
        return "content-height";
    }
    public override short getId() {
        return 98;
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
    /// <summary>
    /// Content-height passes RES_BEFORE_TOP, not ParentHeight like height and max-height, so its
    /// percentages resolve against a different base from the box dimensions.
    /// </summary>
    public ContentHeightProperty() : base(RefersToValue.RES_BEFORE_TOP) {
    }
}
internal partial class ContentWidthProperty : AutoLengthProperty {
    public static string PropertyName() {
        return "content-width";
    }
    public override short getId() {
        return 99;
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
    /// <summary>
    /// Content-width passes RES_STRUT rather than ParentWidth, so it too differs from the
    /// width-type properties in this file.
    /// </summary>
    public ContentWidthProperty() : base(RefersToValue.RES_STRUT) {
    }
}
internal partial class HeightProperty : AutoLengthProperty {
    public static string PropertyName() {
        return "height";
    }
    public override short getId() {
        return 100;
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
    /// <summary>
    /// Height refers to ParentHeight, and width (id 108) refers to ParentWidth; both are
    /// AutoLengthProperty with default "auto".
    /// </summary>
    public HeightProperty() : base(RefersToValue.ParentHeight) {
    }
}
internal partial class InlineProgressionDimensionProperty : ConditionalLength {
    public static string PropertyName() {
        return "inline-progression-dimension";
    }
    public override short getId() {
        return 101;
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
    /// <summary>
    /// Inline-progression-dimension is the width-direction counterpart of
    /// block-progression-dimension, hence ParentWidth.
    /// </summary>
    public InlineProgressionDimensionProperty() : base(RefersToValue.ParentWidth) {
    }
}
internal partial class MaxHeightProperty : NoneLengthProperty {
    public static string PropertyName() {
        return "max-height";
    }
    public override short getId() {
        return 102;
    }
    public override void initialise() {
        // Max-height and max-width use NoneLengthProperty and default to "none" instead of a
        // length or "auto".
        setSpecified("none");
    }
    public static string DefaultValue() {
        return "none";
    }
    public override string getName() {
        return PropertyName();
    }
    public MaxHeightProperty() : base(RefersToValue.ParentHeight) {
    }
}
internal partial class MaxWidthProperty : NoneLengthProperty {
    public static string PropertyName() {
        return "max-width";
    }
    public override short getId() {
        return 103;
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
    public MaxWidthProperty() : base(RefersToValue.ParentWidth) {
    }
}
internal partial class MinHeightProperty : LengthProperty {
    public static string PropertyName() {
        return "min-height";
    }
    public override short getId() {
        return 104;
    }
    public override void initialise() {
        // Min-height and min-width derive from plain LengthProperty and default to "0pt". Neither
        // "auto" nor "none" appears among their defaults.
        setSpecified("0pt");
    }
    public static string DefaultValue() {
        return "0pt";
    }
    public override string getName() {
        return PropertyName();
    }
    /// <summary>
    /// Min-height resolves against ParentHeight and min-width against ParentWidth, matching the
    /// header's rule for heights and widths.
    /// </summary>
    public MinHeightProperty() : base(RefersToValue.ParentHeight) {
    }
}
internal partial class MinWidthProperty : LengthProperty {
    public static string PropertyName() {
        return "min-width";
    }
    public override short getId() {
        return 105;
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
    public MinWidthProperty() : base(RefersToValue.ParentWidth) {
    }
}
internal partial class ScalingProperty : KeywordProperty {
    public static string PropertyName() {
        return "scaling";
    }
    public override short getId() {
        return 106;
    }
    public override void initialise() {
        // Scaling defaults to "uniform"; scaling-method below defaults to "auto". Both are keyword
        // properties without a reference value.
        setSpecified("uniform");
    }
    public static string DefaultValue() {
        return "uniform";
    }
    public override string getName() {
        return PropertyName();
    }
    public ScalingProperty() {
    }
}
internal partial class ScalingMethodProperty : KeywordProperty {
    public static string PropertyName() {
        return "scaling-method";
    }
    public override short getId() {
        return 107;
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
    public ScalingMethodProperty() {
    }
}
internal partial class WidthProperty : AutoLengthProperty {
    public static string PropertyName() {
        return "width";
    }
    public override short getId() {
        return 108;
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
    /// <summary>
    /// Width is the last class; its id, 108, closes the 97-108 dimension range given in the header.
    /// </summary>
    public WidthProperty() : base(RefersToValue.ParentWidth) {
    }
}

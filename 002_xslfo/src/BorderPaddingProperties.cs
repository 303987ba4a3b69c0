/*
 * Defines one class per background, border and padding property, each pairing a property name with
 * the short numeric id returned by getId. Most classes set their initial value in initialise
 * through setSpecified, and DefaultValue returns the same string, so the two must be kept equal by
 * hand. getName returns the static PropertyName, so each name is written once per class. Other
 * code looks properties up by these ids; BackgroundRenderer, for example, reads id 27 to find
 * background-color. The colour classes have no initialise of their own, and the position and
 * padding classes pass a RefersToValue to their base constructor.
 */
using xslfo;

// Background (26-31), border (32-55) and padding (56-63) properties.
internal partial class BackgroundAttachmentProperty : KeywordProperty {
    /// <summary>
    /// Static, so the name can be read without an instance; getName below returns this same string.
    /// </summary>
    public static string PropertyName() {
        return "background-attachment";
    }
    /// <summary>
    /// Id 26 opens the background ids, which then rise by one per class in the order declared here,
    /// so a new property needs a number no other getId returns.
    /// </summary>
    public override short getId() {
        return 26;
    }
    /// <summary>
    /// Sets the initial keyword through setSpecified; DefaultValue below repeats it, so changing
    /// one without the other makes them disagree.
    /// </summary>
    public override void initialise() {
        setSpecified("scroll");
    }
    public static string DefaultValue() {
        return "scroll";
    }
    /// <summary>
    /// The instance form of PropertyName; being an override, it gives the right name to code that
    /// holds only a base-class reference.
    /// </summary>
    public override string getName() {
        return PropertyName();
    }
    /// <summary>
    /// Empty: no RefersToValue is passed, unlike the background-position and padding classes
    /// further down.
    /// </summary>
    public BackgroundAttachmentProperty() {
    }
}
internal partial class BackgroundColorProperty : TransparentColorProperty {
    public static string PropertyName() {
        return "background-color";
    }
    /// <summary>
    /// Id 27 must stay equal to BackgroundRenderer.BACKGROUND_COLOR, which finds this property by
    /// number through HasSpecifiedProperty and get; renumbering one without the other makes the
    /// renderer read a different property.
    /// </summary>
    public override short getId() {
        return 27;
    }
    /// <summary>
    /// Starts as transparent; BackgroundRenderer.Draw returns without drawing when the property is
    /// not specified, or when the resolved colour is null or reports IsTransparent.
    /// </summary>
    public override void initialise() {
        setSpecified("transparent");
    }
    public static string DefaultValue() {
        return "transparent";
    }
    public override string getName() {
        return PropertyName();
    }
    public BackgroundColorProperty() {
    }
}
internal partial class BackgroundImageProperty : NameProperty {
    public static string PropertyName() {
        return "background-image";
    }
    /// <summary>
    /// BackgroundRenderer.Draw reads only id 27, never id 28, so an image set here is not drawn by
    /// that renderer.
    /// </summary>
    public override short getId() {
        return 28;
    }
    /// <summary>
    /// Derives NameProperty rather than KeywordProperty, but still starts from the single keyword
    /// none.
    /// </summary>
    public override void initialise() {
        setSpecified("none");
    }
    public static string DefaultValue() {
        return "none";
    }
    public override string getName() {
        return PropertyName();
    }
    public BackgroundImageProperty() {
    }
}
internal partial class BackgroundRepeatProperty : KeywordProperty {
    public static string PropertyName() {
        return "background-repeat";
    }
    public override short getId() {
        return 29;
    }
    public override void initialise() {
        setSpecified("repeat");
    }
    public static string DefaultValue() {
        return "repeat";
    }
    public override string getName() {
        return PropertyName();
    }
    public BackgroundRepeatProperty() {
    }
}
internal partial class BackgroundPositionHorizontalProperty : HorizontalAlignProperty {
    public static string PropertyName() {
        return "background-position-horizontal";
    }
    public override short getId() {
        return 30;
    }
    public override void initialise() {
        setSpecified("0%");
    }
    public static string DefaultValue() {
        return "0%";
    }
    public override string getName() {
        return PropertyName();
    }
    /// <summary>
    /// The RefersToValue is passed unchanged to HorizontalAlignProperty; the vertical form below
    /// passes a different member, RES_BEFORE_TOP, to VerticalAlignProperty.
    /// </summary>
    public BackgroundPositionHorizontalProperty() : base(RefersToValue.RES_STRUT) {
    }
}
internal partial class BackgroundPositionVerticalProperty : VerticalAlignProperty {
    public static string PropertyName() {
        return "background-position-vertical";
    }
    public override short getId() {
        return 31;
    }
    /// <summary>
    /// Same initial 0% as the horizontal position, and again repeated by DefaultValue below.
    /// </summary>
    public override void initialise() {
        setSpecified("0%");
    }
    public static string DefaultValue() {
        return "0%";
    }
    public override string getName() {
        return PropertyName();
    }
    public BackgroundPositionVerticalProperty() : base(RefersToValue.RES_BEFORE_TOP) {
    }
}
internal partial class BorderBeforeColorProperty : ColorProperty {
    public static string PropertyName() {
        return "border-before-color";
    }
    /// <summary>
    /// Border ids come in colour, style and width triples per side, in the order before, after,
    /// start, end, top, bottom, left, right. A side's colour id is 32 plus three times its place,
    /// so left (place 6) gets 50, 51 and 52.
    /// </summary>
    public override short getId() {
        return 32;
    }
    /// <summary>
    /// Starts as the initial value of the color property, through ColorProperty.initialise.
    /// </summary>
    public static string DefaultValue() {
        // This string is only returned; the class has no initialise, so its starting value comes
        // from ColorProperty and this string is set nowhere in the class.
        return "black";
    }
    public override string getName() {
        return PropertyName();
    }
    public BorderBeforeColorProperty() {
    }
}
internal partial class BorderBeforeStyleProperty : KeywordProperty {
    public static string PropertyName() {
        return "border-before-style";
    }
    public override short getId() {
        return 33;
    }
    /// <summary>
    /// Starts as none; BorderRenderer.Width returns 0 for none or hidden whatever the width, so
    /// AddSide skips such a side even though its width starts as medium.
    /// </summary>
    public override void initialise() {
        setSpecified("none");
    }
    public static string DefaultValue() {
        return "none";
    }
    public override string getName() {
        return PropertyName();
    }
    public BorderBeforeStyleProperty() {
    }
}
internal partial class BorderBeforeWidthProperty : BorderWidthProperty {
    public static string PropertyName() {
        return "border-before-width";
    }
    public override short getId() {
        return 34;
    }
    /// <summary>
    /// Stores only the keyword medium; BorderRenderer works with the integer width of a
    /// BorderCollapseState, not with this string.
    /// </summary>
    public override void initialise() {
        setSpecified("medium");
    }
    public static string DefaultValue() {
        return "medium";
    }
    public override string getName() {
        return PropertyName();
    }
    public BorderBeforeWidthProperty() {
    }
}
internal partial class BorderAfterColorProperty : ColorProperty {
    public static string PropertyName() {
        return "border-after-color";
    }
    /// <summary>
    /// Id 35: the after border, which BorderRenderer draws with the last row when a cell is drawn
    /// once per row it spans.
    /// </summary>
    public override short getId() {
        return 35;
    }
    /// <summary>
    /// Starts as the initial value of the color property, through ColorProperty.initialise.
    /// </summary>
    public static string DefaultValue() {
        return "black";
    }
    public override string getName() {
        return PropertyName();
    }
    public BorderAfterColorProperty() {
    }
}
internal partial class BorderAfterStyleProperty : KeywordProperty {
    public static string PropertyName() {
        return "border-after-style";
    }
    public override short getId() {
        return 36;
    }
    /// <summary>
    /// Same none default as every style class here, so no border is drawn unless a style is given.
    /// </summary>
    public override void initialise() {
        setSpecified("none");
    }
    public static string DefaultValue() {
        return "none";
    }
    public override string getName() {
        return PropertyName();
    }
    public BorderAfterStyleProperty() {
    }
}
internal partial class BorderAfterWidthProperty : BorderWidthProperty {
    public static string PropertyName() {
        return "border-after-width";
    }
    public override short getId() {
        return 37;
    }
    public override void initialise() {
        setSpecified("medium");
    }
    public static string DefaultValue() {
        return "medium";
    }
    public override string getName() {
        return PropertyName();
    }
    public BorderAfterWidthProperty() {
    }
}
internal partial class BorderStartColorProperty : ColorProperty {
    public static string PropertyName() {
        return "border-start-color";
    }
    /// <summary>
    /// Start and end are relative sides. BorderRenderer maps before, after, start and end onto page
    /// sides by orientation; at 90 degrees the start border is drawn at the bottom and the end
    /// border at the top.
    /// </summary>
    public override short getId() {
        return 38;
    }
    /// <summary>
    /// Starts as the initial value of the color property, through ColorProperty.initialise.
    /// </summary>
    public static string DefaultValue() {
        return "black";
    }
    public override string getName() {
        return PropertyName();
    }
    public BorderStartColorProperty() {
    }
}
internal partial class BorderStartStyleProperty : KeywordProperty {
    public static string PropertyName() {
        return "border-start-style";
    }
    public override short getId() {
        return 39;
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
    public BorderStartStyleProperty() {
    }
}
internal partial class BorderStartWidthProperty : BorderWidthProperty {
    public static string PropertyName() {
        return "border-start-width";
    }
    public override short getId() {
        return 40;
    }
    public override void initialise() {
        setSpecified("medium");
    }
    public static string DefaultValue() {
        return "medium";
    }
    public override string getName() {
        return PropertyName();
    }
    public BorderStartWidthProperty() {
    }
}
internal partial class BorderEndColorProperty : ColorProperty {
    public static string PropertyName() {
        return "border-end-color";
    }
    /// <summary>
    /// Id 41 ends the relative triples; the end border is drawn on the right at 0 degrees and on
    /// the left at 180.
    /// </summary>
    public override short getId() {
        return 41;
    }
    /// <summary>
    /// Starts as the initial value of the color property, through ColorProperty.initialise.
    /// </summary>
    public static string DefaultValue() {
        return "black";
    }
    public override string getName() {
        return PropertyName();
    }
    public BorderEndColorProperty() {
    }
}
internal partial class BorderEndStyleProperty : KeywordProperty {
    public static string PropertyName() {
        return "border-end-style";
    }
    public override short getId() {
        return 42;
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
    public BorderEndStyleProperty() {
    }
}
internal partial class BorderEndWidthProperty : BorderWidthProperty {
    public static string PropertyName() {
        return "border-end-width";
    }
    public override short getId() {
        return 43;
    }
    public override void initialise() {
        setSpecified("medium");
    }
    public static string DefaultValue() {
        return "medium";
    }
    public override string getName() {
        return PropertyName();
    }
    public BorderEndWidthProperty() {
    }
}
internal partial class BorderTopColorProperty : ColorProperty {
    public static string PropertyName() {
        return "border-top-color";
    }
    public override short getId() {
        // The absolute-side triples begin at 44, right after the twelve relative ids 32 to 43.
        return 44;
    }
    /// <summary>
    /// Starts as the initial value of the color property, through ColorProperty.initialise.
    /// </summary>
    public static string DefaultValue() {
        return "black";
    }
    public override string getName() {
        return PropertyName();
    }
    public BorderTopColorProperty() {
    }
}
internal partial class BorderTopStyleProperty : KeywordProperty {
    public static string PropertyName() {
        return "border-top-style";
    }
    public override short getId() {
        return 45;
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
    public BorderTopStyleProperty() {
    }
}
internal partial class BorderTopWidthProperty : BorderWidthProperty {
    public static string PropertyName() {
        return "border-top-width";
    }
    public override short getId() {
        // Width of the top triple: 44 plus 2 gives 46.
        return 46;
    }
    public override void initialise() {
        setSpecified("medium");
    }
    public static string DefaultValue() {
        return "medium";
    }
    public override string getName() {
        return PropertyName();
    }
    public BorderTopWidthProperty() {
    }
}
internal partial class BorderBottomColorProperty : ColorProperty {
    public static string PropertyName() {
        return "border-bottom-color";
    }
    public override short getId() {
        return 47;
    }
    /// <summary>
    /// Starts as the initial value of the color property, through ColorProperty.initialise.
    /// </summary>
    public static string DefaultValue() {
        return "black";
    }
    public override string getName() {
        return PropertyName();
    }
    public BorderBottomColorProperty() {
    }
}
internal partial class BorderBottomStyleProperty : KeywordProperty {
    public static string PropertyName() {
        return "border-bottom-style";
    }
    public override short getId() {
        return 48;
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
    public BorderBottomStyleProperty() {
    }
}
internal partial class BorderBottomWidthProperty : BorderWidthProperty {
    public static string PropertyName() {
        return "border-bottom-width";
    }
    public override short getId() {
        return 49;
    }
    public override void initialise() {
        setSpecified("medium");
    }
    public static string DefaultValue() {
        return "medium";
    }
    public override string getName() {
        return PropertyName();
    }
    public BorderBottomWidthProperty() {
    }
}
internal partial class BorderLeftColorProperty : ColorProperty {
    public static string PropertyName() {
        return "border-left-color";
    }
    public override short getId() {
        // The worked example above: left is the seventh side (place 6), so 32 + 3 × 6 = 50 for its
        // colour.
        return 50;
    }
    /// <summary>
    /// Starts as the initial value of the color property, through ColorProperty.initialise.
    /// </summary>
    public static string DefaultValue() {
        return "black";
    }
    public override string getName() {
        return PropertyName();
    }
    public BorderLeftColorProperty() {
    }
}
internal partial class BorderLeftStyleProperty : KeywordProperty {
    public static string PropertyName() {
        return "border-left-style";
    }
    public override short getId() {
        return 51;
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
    public BorderLeftStyleProperty() {
    }
}
internal partial class BorderLeftWidthProperty : BorderWidthProperty {
    public static string PropertyName() {
        return "border-left-width";
    }
    public override short getId() {
        return 52;
    }
    public override void initialise() {
        setSpecified("medium");
    }
    public static string DefaultValue() {
        return "medium";
    }
    public override string getName() {
        return PropertyName();
    }
    public BorderLeftWidthProperty() {
    }
}
internal partial class BorderRightColorProperty : ColorProperty {
    public static string PropertyName() {
        return "border-right-color";
    }
    public override short getId() {
        return 53;
    }
    /// <summary>
    /// Starts as the initial value of the color property, through ColorProperty.initialise.
    /// </summary>
    public static string DefaultValue() {
        return "black";
    }
    public override string getName() {
        return PropertyName();
    }
    public BorderRightColorProperty() {
    }
}
internal partial class BorderRightStyleProperty : KeywordProperty {
    public static string PropertyName() {
        return "border-right-style";
    }
    public override short getId() {
        return 54;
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
    public BorderRightStyleProperty() {
    }
}
internal partial class BorderRightWidthProperty : BorderWidthProperty {
    public static string PropertyName() {
        return "border-right-width";
    }
    public override short getId() {
        // Id 55 is the last border id; padding starts at 56 in the next class.
        return 55;
    }
    public override void initialise() {
        setSpecified("medium");
    }
    public static string DefaultValue() {
        return "medium";
    }
    public override string getName() {
        return PropertyName();
    }
    public BorderRightWidthProperty() {
    }
}
internal partial class PaddingBeforeProperty : PropertyFlag {
    public static string PropertyName() {
        return "padding-before";
    }
    public override short getId() {
        // Padding ids run before, after, start, end (56 to 59), then top, bottom, left, right (60
        // to 63), without the colour and style triples.
        return 56;
    }
    public override void initialise() {
        // 0pt means no padding; BackgroundRenderer subtracts only border widths from the area box
        // before filling, so the padding stays inside the filled rectangle.
        setSpecified("0pt");
    }
    public static string DefaultValue() {
        return "0pt";
    }
    public override string getName() {
        return PropertyName();
    }
    /// <summary>
    /// Each relative padding class derives PropertyFlag and passes RefersToValue.ParentWidth to it.
    /// </summary>
    public PaddingBeforeProperty() : base(RefersToValue.ParentWidth) {
    }
}
internal partial class PaddingAfterProperty : PropertyFlag {
    public static string PropertyName() {
        return "padding-after";
    }
    public override short getId() {
        return 57;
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
    public PaddingAfterProperty() : base(RefersToValue.ParentWidth) {
    }
}
internal partial class PaddingStartProperty : PropertyFlag {
    public static string PropertyName() {
        return "padding-start";
    }
    public override short getId() {
        return 58;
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
    public PaddingStartProperty() : base(RefersToValue.ParentWidth) {
    }
}
internal partial class PaddingEndProperty : PropertyFlag {
    public static string PropertyName() {
        return "padding-end";
    }
    public override short getId() {
        return 59;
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
    public PaddingEndProperty() : base(RefersToValue.ParentWidth) {
    }
}
internal partial class PaddingTopProperty : ContainerLengthProperty {
    /// <summary>
    /// padding-top derives ContainerLengthProperty, unlike padding-before, which derives
    /// PropertyFlag, although both start as 0pt and pass ParentWidth.
    /// </summary>
    public static string PropertyName() {
        return "padding-top";
    }
    public override short getId() {
        return 60;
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
    /// The absolute padding classes pass the same ParentWidth as the relative ones, though to a
    /// different base class.
    /// </summary>
    public PaddingTopProperty() : base(RefersToValue.ParentWidth) {
    }
}
internal partial class PaddingBottomProperty : ContainerLengthProperty {
    public static string PropertyName() {
        return "padding-bottom";
    }
    public override short getId() {
        return 61;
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
    public PaddingBottomProperty() : base(RefersToValue.ParentWidth) {
    }
}
internal partial class PaddingLeftProperty : ContainerLengthProperty {
    public static string PropertyName() {
        return "padding-left";
    }
    public override short getId() {
        return 62;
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
    public PaddingLeftProperty() : base(RefersToValue.ParentWidth) {
    }
}
internal partial class PaddingRightProperty : ContainerLengthProperty {
    public static string PropertyName() {
        return "padding-right";
    }
    public override short getId() {
        // Id 63, the last one declared in this file.
        return 63;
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
    /// Same pattern as the other three absolute padding classes: an empty body that only forwards
    /// ParentWidth to the base.
    /// </summary>
    public PaddingRightProperty() : base(RefersToValue.ParentWidth) {
    }
}

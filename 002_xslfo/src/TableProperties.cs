/*
 * Defines the table property classes, ids 195 to 204, one class per property name. Each class
 * pairs a static PropertyName and DefaultValue with three overrides: getName returns PropertyName,
 * getId returns a fixed id, and initialise passes setSpecified the same literal that DefaultValue
 * returns, so a change to an initial value has to be made in both places. Five classes derive from
 * CountProperty, three from KeywordProperty and one from AutoLengthProperty. BorderSeparation
 * derives from Property directly and holds two component properties, which it fills from its own
 * value whenever that value is set.
 */
using xslfo;

// Table properties (195-204).
internal partial class BorderAfterPrecedence : CountProperty {
    public static string PropertyName() {
        return "border-after-precedence";
    }
    public override short getId() {
        // The ids rise by one per class, in file order, from 195 for border-after-precedence to
        // 204 for empty-cells.
        return 195;
    }
    public override void initialise() {
        setSpecified("0");
    }
    public static string DefaultValue() {
        return "0";
    }
    public override string getName() {
        return PropertyName();
    }
    public BorderAfterPrecedence() {
    }
}
internal partial class BorderBeforePrecedence : CountProperty {
    public static string PropertyName() {
        return "border-before-precedence";
    }
    public override short getId() {
        return 196;
    }
    public override void initialise() {
        setSpecified("0");
    }
    public static string DefaultValue() {
        return "0";
    }
    public override string getName() {
        return PropertyName();
    }
    public BorderBeforePrecedence() {
    }
}
internal partial class BorderCollapse : KeywordProperty {
    public static string PropertyName() {
        return "border-collapse";
    }
    public override short getId() {
        return 197;
    }
    public override void initialise() {
        setSpecified("collapse");
    }
    public static string DefaultValue() {
        return "collapse";
    }
    public override string getName() {
        return PropertyName();
    }
    public BorderCollapse() {
    }
}
internal partial class BorderEndPrecedence : CountProperty {
    public static string PropertyName() {
        return "border-end-precedence";
    }
    public override short getId() {
        return 198;
    }
    public override void initialise() {
        setSpecified("0");
    }
    public static string DefaultValue() {
        return "0";
    }
    public override string getName() {
        return PropertyName();
    }
    public BorderEndPrecedence() {
    }
}
/// <summary>
/// border-separation: a compound of an inline-progression-direction (259) and a
/// block-progression-direction (260) length. One length sets both, two set them in that order.
/// </summary>
internal partial class BorderSeparation : xslfo.properties.Property {
    /// <summary>
    /// Takes the first length of the value, and get(259) returns it.
    /// </summary>
    private InlineProgressionDirectionProperty att_inline;
    /// <summary>
    /// Takes the second length, or the first again when only one is given, and get(260) returns it.
    /// </summary>
    private BlockProgressionDirectionProperty att_block;
    public static string PropertyName() {
        return "border-separation";
    }
    public override short getId() {
        return 199;
    }
    public override void initialise() {
        // setSpecified is the override below, so this initial 0pt also passes 0pt to both
        // components.
        setSpecified("0pt");
    }
    public static string DefaultValue() {
        return "0pt";
    }
    public override string getName() {
        return PropertyName();
    }
    public override xslfo.properties.Property get(int id) {
        // Only the two component ids are answered; any other id, 199 included, throws
        // TORBERAException with that id in the message.
        switch (id) {
            case 259:
                return att_inline;
            case 260:
                return att_block;
            default:
                throw new torbera.exceptions.TORBERAException("No such attribute '" + id + "'");
        }
    }
    public override void setSpecified(string s) {
        base.setSpecified(s);
        // Splits on spaces, tabs and line breaks and drops empty pieces, so "2pt   4pt" gives two
        // lengths; null is treated as empty text.
        string[] lengths = (s == null ? "" : s.Trim()).Split(new char[] { ' ', '\t', '\n', '\r' }, System.StringSplitOptions.RemoveEmptyEntries);
        // An empty or blank value leaves both components as they were.
        if (lengths.Length == 0) {
            return;
        }
        // "2pt 4pt" sets inline to 2pt and block to 4pt, "3pt" sets both to 3pt, and any third
        // length is ignored.
        att_inline.setSpecified(lengths[0]);
        att_block.setSpecified(lengths.Length > 1 ? lengths[1] : lengths[0]);
    }
    public override void dumpAttributes() {
        // Only the components are dumped, inline first; base.dumpAttributes is not called.
        att_inline.dumpAttributes();
        att_block.dumpAttributes();
    }
    public BorderSeparation() {
        // setSpecified, get and dumpAttributes all dereference both components, so the constructor
        // creates them and calls initialise on each.
        att_inline = new InlineProgressionDirectionProperty();
        att_inline.initialise();
        att_block = new BlockProgressionDirectionProperty();
        att_block.initialise();
    }
}
internal partial class BorderStartPrecedence : CountProperty {
    public static string PropertyName() {
        return "border-start-precedence";
    }
    public override short getId() {
        return 200;
    }
    public override void initialise() {
        setSpecified("0");
    }
    public static string DefaultValue() {
        return "0";
    }
    public override string getName() {
        return PropertyName();
    }
    public BorderStartPrecedence() {
    }
}
internal partial class CaptionSide : KeywordProperty {
    public static string PropertyName() {
        return "caption-side";
    }
    public override short getId() {
        return 201;
    }
    public override void initialise() {
        setSpecified("before");
    }
    public static string DefaultValue() {
        return "before";
    }
    public override string getName() {
        return PropertyName();
    }
    public CaptionSide() {
    }
}
internal partial class ColumnNumber : CountProperty {
    public static string PropertyName() {
        return "column-number";
    }
    public override short getId() {
        return 202;
    }
    public override void initialise() {
        // column-number starts at the count 0, like the four precedences.
        setSpecified("0");
    }
    public static string DefaultValue() {
        return "0";
    }
    public override string getName() {
        return PropertyName();
    }
    public ColumnNumber() {
    }
}
internal partial class ColumnWidth : AutoLengthProperty {
    public static string PropertyName() {
        return "column-width";
    }
    public override short getId() {
        return 203;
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
    /// The base is given RefersToValue.ParentWidth, as last-line-end-indent and text-indent are;
    /// the initial value is the keyword auto, not a length.
    /// </summary>
    public ColumnWidth() : base(RefersToValue.ParentWidth) {
    }
}
internal partial class EmptyCells : KeywordProperty {
    public static string PropertyName() {
        return "empty-cells";
    }
    public override short getId() {
        return 204;
    }
    public override void initialise() {
        setSpecified("show");
    }
    public static string DefaultValue() {
        return "show";
    }
    public override string getName() {
        return PropertyName();
    }
    public EmptyCells() {
    }
}

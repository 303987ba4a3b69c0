/*
 * Declares one class per formatting property from break-after to region-name, each tying a
 * property name to a fixed short id and a default value. The id from getId is the key that lookups
 * use: the page-master classes read master-reference, maximum-repeats, odd-or-even, page-position
 * and blank-or-not-blank through @get(186), @get(187), @get(189), @get(191) and @get(178).
 * initialise puts the default in place through setSpecified, and the static DefaultValue returns
 * the same text without needing an instance. getName returns PropertyName, so the static and
 * instance names agree. The base class chosen for each property receives the text through
 * setSpecified; LeaderPatternWidth shows this by catching one keyword before its base sees it.
 */
using xslfo;

// Break and keep (137-143), layout (144-153), link (154-167), marker and number (168-178) and
// pagination (179-194) properties.
internal partial class BreakAfter : KeywordProperty {
    public static string PropertyName() {
        return "break-after";
    }
    public override short getId() {
        return 137;
    }
    /// <summary>
    /// auto means no forced break. DefaultValue repeats this literal separately, so the two must be
    /// changed together.
    /// </summary>
    public override void initialise() {
        setSpecified("auto");
    }
    public static string DefaultValue() {
        return "auto";
    }
    public override string getName() {
        return PropertyName();
    }
    public BreakAfter() {
    }
}
internal partial class BreakBefore : KeywordProperty {
    public static string PropertyName() {
        return "break-before";
    }
    /// <summary>
    /// Id 138 is kept apart from break-after so that a block can carry a break on either edge, each
    /// defaulting to auto.
    /// </summary>
    public override short getId() {
        return 138;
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
    public BreakBefore() {
    }
}
internal partial class KeepTogether : KeepBase {
    public static string PropertyName() {
        return "keep-together";
    }
    /// <summary>
    /// Shares the base KeepBase with keep-with-next and keep-with-previous. The three differ only
    /// in name and id (139 to 141), and all default to auto.
    /// </summary>
    public override short getId() {
        return 139;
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
    public KeepTogether() {
    }
}
internal partial class KeepWithNext2 : KeepBase {
    public static string PropertyName() {
        return "keep-with-next";
    }
    /// <summary>
    /// Id 140. The string from PropertyName is what getName reports for this class.
    /// </summary>
    public override short getId() {
        return 140;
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
    public KeepWithNext2() {
    }
}
internal partial class KeepWithPrevious : KeepBase {
    public static string PropertyName() {
        return "keep-with-previous";
    }
    /// <summary>
    /// Id 141 closes the keep trio. An auto default on all three sets no keep condition unless the
    /// input gives one.
    /// </summary>
    public override short getId() {
        return 141;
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
    public KeepWithPrevious() {
    }
}
internal partial class Orphans : CountProperty {
    public static string PropertyName() {
        return "orphans";
    }
    public override short getId() {
        return 142;
    }
    /// <summary>
    /// The minimum number of a block's first lines left at the foot of a page. It defaults to the
    /// count 2, passed as text to setSpecified like every other default here.
    /// </summary>
    public override void initialise() {
        setSpecified("2");
    }
    public static string DefaultValue() {
        return "2";
    }
    public override string getName() {
        return PropertyName();
    }
    public Orphans() {
    }
}
internal partial class Widows : CountProperty {
    public static string PropertyName() {
        return "widows";
    }
    public override short getId() {
        return 143;
    }
    /// <summary>
    /// Id 143, the last of the break-and-keep ids. It has the same default of 2 as orphans and
    /// counts a block's last lines carried to the top of the next page.
    /// </summary>
    public override void initialise() {
        setSpecified("2");
    }
    public static string DefaultValue() {
        return "2";
    }
    public override string getName() {
        return PropertyName();
    }
    public Widows() {
    }
}
internal partial class Clip : NameProperty {
    public static string PropertyName() {
        return "clip";
    }
    /// <summary>
    /// Id 144. clip is a NameProperty rather than a KeywordProperty, although its default auto is a
    /// keyword.
    /// </summary>
    public override short getId() {
        return 144;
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
    public Clip() {
    }
}
internal partial class Overflow : KeywordProperty {
    public static string PropertyName() {
        return "overflow";
    }
    /// <summary>
    /// Id 145, with the XSL default auto.
    /// </summary>
    public override short getId() {
        return 145;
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
    public Overflow() {
    }
}
internal partial class ReferenceOrientation : CountProperty {
    public static string PropertyName() {
        return "reference-orientation";
    }
    public override short getId() {
        return 146;
    }
    /// <summary>
    /// As a CountProperty, its default is the number 0, meaning the reference area is not rotated.
    /// </summary>
    public override void initialise() {
        setSpecified("0");
    }
    public static string DefaultValue() {
        return "0";
    }
    public override string getName() {
        return PropertyName();
    }
    public ReferenceOrientation() {
    }
}
internal partial class Span : KeywordProperty {
    public static string PropertyName() {
        return "span";
    }
    /// <summary>
    /// Id 147. none keeps a block within its column; the other value, all, spans every column of a
    /// multi-column body.
    /// </summary>
    public override short getId() {
        return 147;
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
    public Span() {
    }
}
internal partial class LeaderAlignment : KeywordProperty {
    public static string PropertyName() {
        return "leader-alignment";
    }
    /// <summary>
    /// Id 148. none leaves leaders unaligned to any reference area or page.
    /// </summary>
    public override short getId() {
        return 148;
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
    public LeaderAlignment() {
    }
}
internal partial class LeaderPattern : KeywordProperty {
    public static string PropertyName() {
        return "leader-pattern";
    }
    public override short getId() {
        return 149;
    }
    /// <summary>
    /// space gives an empty leader by default; rule, dots and use-content are the other XSL
    /// choices.
    /// </summary>
    public override void initialise() {
        setSpecified("space");
    }
    public static string DefaultValue() {
        return "space";
    }
    public override string getName() {
        return PropertyName();
    }
    public LeaderPattern() {
    }
}
internal partial class LeaderPatternWidth : LengthProperty {
    public static string PropertyName() {
        return "leader-pattern-width";
    }
    /// <summary>
    /// Id 150. Unlike most length properties, its default is a keyword, which the setSpecified
    /// override below handles.
    /// </summary>
    public override short getId() {
        return 150;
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
    /// "use-font-metrics" is kept as a keyword; it has no length of its own (0).
    /// </summary>
    public override void setSpecified(string s) {
        // initialise passes "use-font-metrics", which matches here and is stored as STRING_TYPE,
        // so the base length parsing never runs on it. A value such as "6pt" fails this test and
        // goes to base.setSpecified.
        if ("use-font-metrics".Equals(s)) {
            set(PropertyType.STRING_TYPE, s);
            return;
        }
        base.setSpecified(s);
    }
    /// <summary>
    /// Passing RefersToValue.ParentWidth to the base sets what relative values of this property are
    /// measured against.
    /// </summary>
    public LeaderPatternWidth() : base(RefersToValue.ParentWidth) {
    }
}
internal partial class LeaderLength : CompoundSpaceProperty {
    public static string PropertyName() {
        return "leader-length";
    }
    /// <summary>
    /// Id 151. A CompoundSpaceProperty with three components, each set on its own in initialise
    /// instead of through a single setSpecified call.
    /// </summary>
    public override short getId() {
        return 151;
    }
    /// <summary>
    /// The minimum is 0pt, the optimum 12pt and the maximum the full available width.
    /// </summary>
    public override void initialise() {
        get(281).setSpecified("0pt");
        get(283).setSpecified("12pt");
        get(282).setSpecified("100%");
    }
    /// <summary>
    /// Reports only the optimum of 12pt, not the full default that initialise sets; the minimum of
    /// 0pt and the maximum of 100% are left out.
    /// </summary>
    public static string DefaultValue() {
        return "12pt";
    }
    public override string getName() {
        return PropertyName();
    }
    /// <summary>
    /// The 100% maximum set in initialise is a relative value taken against the parent width given
    /// here.
    /// </summary>
    public LeaderLength() : base(RefersToValue.ParentWidth) {
    }
}
internal partial class RuleStyle : KeywordProperty {
    public static string PropertyName() {
        return "rule-style";
    }
    /// <summary>
    /// Id 152. solid draws a plain line when leader-pattern is rule.
    /// </summary>
    public override short getId() {
        return 152;
    }
    public override void initialise() {
        setSpecified("solid");
    }
    public static string DefaultValue() {
        return "solid";
    }
    public override string getName() {
        return PropertyName();
    }
    public RuleStyle() {
    }
}
internal partial class RuleThickness : LengthProperty {
    public static string PropertyName() {
        return "rule-thickness";
    }
    public override short getId() {
        return 153;
    }
    /// <summary>
    /// 1.0pt is the XSL initial value. Unlike leader-pattern-width, this property uses the
    /// parameterless base constructor, with no RefersToValue.
    /// </summary>
    public override void initialise() {
        setSpecified("1.0pt");
    }
    public static string DefaultValue() {
        return "1.0pt";
    }
    public override string getName() {
        return PropertyName();
    }
    public RuleThickness() {
    }
}
internal partial class ActiveState : KeywordProperty {
    public static string PropertyName() {
        return "active-state";
    }
    public override short getId() {
        // Id 154. active-state is a KeywordProperty that, unlike most keyword properties here, has
        // no keyword as its default.
        return 154;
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
    public ActiveState() {
    }
}
internal partial class AutoRestore : KeywordProperty {
    public static string PropertyName() {
        return "auto-restore";
    }
    public override short getId() {
        // The default is the keyword false, held as text like every other default in this file
        // rather than as a bool.
        return 155;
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
    public AutoRestore() {
    }
}
internal partial class CaseName : NameProperty {
    public static string PropertyName() {
        return "case-name";
    }
    /// <summary>
    /// Id 156, paired with case-title (157). Both are NameProperty values whose initialise and
    /// DefaultValue give the same text.
    /// </summary>
    public override short getId() {
        return 156;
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
    public CaseName() {
    }
}
internal partial class CaseTitle : NameProperty {
    public static string PropertyName() {
        return "case-title";
    }
    /// <summary>
    /// Id 157. A case title is free text, so it is a NameProperty rather than a keyword.
    /// </summary>
    public override short getId() {
        return 157;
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
    public CaseTitle() {
    }
}
internal partial class DestinationPlacementOffset : LengthProperty {
    public static string PropertyName() {
        return "destination-placement-offset";
    }
    public override short getId() {
        // Id 158. The 0pt default places a link target at its destination with no offset.
        return 158;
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
    public DestinationPlacementOffset() {
    }
}
internal partial class ExternalDestination : NameProperty {
    public static string PropertyName() {
        return "external-destination";
    }
    public override short getId() {
        // Id 159. external-destination and internal-destination (161) are both NameProperty
        // values, with the keyword indicate-destination (160) between them.
        return 159;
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
    public ExternalDestination() {
    }
}
internal partial class IndicateDestination : KeywordProperty {
    public static string PropertyName() {
        return "indicate-destination";
    }
    public override short getId() {
        // Id 160. The default false gives a destination no visible marking unless the input asks
        // for it.
        return 160;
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
    public IndicateDestination() {
    }
}
internal partial class InternalDestination : NameProperty {
    public static string PropertyName() {
        return "internal-destination";
    }
    public override short getId() {
        // Id 161. Its value names the id of the target formatting object within the same document.
        return 161;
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
    public InternalDestination() {
    }
}
internal partial class ShowDestination : KeywordProperty {
    public static string PropertyName() {
        return "show-destination";
    }
    public override short getId() {
        // Id 162. replace is the default, and new is the other XSL value.
        return 162;
    }
    public override void initialise() {
        setSpecified("replace");
    }
    public static string DefaultValue() {
        return "replace";
    }
    public override string getName() {
        return PropertyName();
    }
    public ShowDestination() {
    }
}
internal partial class StartingState : KeywordProperty {
    public static string PropertyName() {
        return "starting-state";
    }
    public override short getId() {
        // Id 163. show is the default, and hide is the other value.
        return 163;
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
    public StartingState() {
    }
}
internal partial class SwitchTo : NameProperty {
    public static string PropertyName() {
        return "switch-to";
    }
    public override short getId() {
        // Id 164. xsl-any is a keyword, but the property is a NameProperty because switch-to may
        // also hold a list of names.
        return 164;
    }
    public override void initialise() {
        setSpecified("xsl-any");
    }
    public static string DefaultValue() {
        return "xsl-any";
    }
    public override string getName() {
        return PropertyName();
    }
    public SwitchTo() {
    }
}
internal partial class TargetPresentationContext : NameProperty {
    public static string PropertyName() {
        return "target-presentation-context";
    }
    public override short getId() {
        // Id 165. use-target-processing-context makes it follow target-processing-context (166) by
        // default.
        return 165;
    }
    public override void initialise() {
        setSpecified("use-target-processing-context");
    }
    public static string DefaultValue() {
        return "use-target-processing-context";
    }
    public override string getName() {
        return PropertyName();
    }
    public TargetPresentationContext() {
    }
}
internal partial class TargetProcessingContext : NameProperty {
    public static string PropertyName() {
        return "target-processing-context";
    }
    public override short getId() {
        // Id 166. document-root is the default processing context.
        return 166;
    }
    public override void initialise() {
        setSpecified("document-root");
    }
    public static string DefaultValue() {
        return "document-root";
    }
    public override string getName() {
        return PropertyName();
    }
    public TargetProcessingContext() {
    }
}
internal partial class TargetStylesheet : NameProperty {
    public static string PropertyName() {
        return "target-stylesheet";
    }
    public override short getId() {
        // Id 167, the last of the link ids. use-normal-stylesheet is its default.
        return 167;
    }
    public override void initialise() {
        setSpecified("use-normal-stylesheet");
    }
    public static string DefaultValue() {
        return "use-normal-stylesheet";
    }
    public override string getName() {
        return PropertyName();
    }
    public TargetStylesheet() {
    }
}
internal partial class MarkerClassName : NameProperty {
    public static string PropertyName() {
        return "marker-class-name";
    }
    /// <summary>
    /// Id 168 opens the marker ids. A marker's class name is matched against retrieve-class-name
    /// (169), so both are NameProperty values.
    /// </summary>
    public override short getId() {
        return 168;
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
    public MarkerClassName() {
    }
}
internal partial class RetrieveClassName : NameProperty {
    public static string PropertyName() {
        return "retrieve-class-name";
    }
    /// <summary>
    /// Id 169. Names the marker class that an fo:retrieve-marker looks up.
    /// </summary>
    public override short getId() {
        return 169;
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
    public RetrieveClassName() {
    }
}
internal partial class RetrievePosition : KeywordProperty {
    public static string PropertyName() {
        return "retrieve-position";
    }
    /// <summary>
    /// Id 170. first-starting-within-page is the default choice among several markers of a class on
    /// one page.
    /// </summary>
    public override short getId() {
        return 170;
    }
    public override void initialise() {
        setSpecified("first-starting-within-page");
    }
    public static string DefaultValue() {
        return "first-starting-within-page";
    }
    public override string getName() {
        return PropertyName();
    }
    public RetrievePosition() {
    }
}
internal partial class RetrieveBoundary : KeywordProperty {
    public static string PropertyName() {
        return "retrieve-boundary";
    }
    /// <summary>
    /// Id 171. By default, page-sequence limits the marker search to the current page sequence.
    /// </summary>
    public override short getId() {
        return 171;
    }
    public override void initialise() {
        setSpecified("page-sequence");
    }
    public static string DefaultValue() {
        return "page-sequence";
    }
    public override string getName() {
        return PropertyName();
    }
    public RetrieveBoundary() {
    }
}
internal partial class RetrievePositionWithinTable : KeywordProperty {
    public static string PropertyName() {
        return "retrieve-position-within-table";
    }
    /// <summary>
    /// Id 172, the table counterpart of retrieve-position, which defaults to first-starting.
    /// </summary>
    public override short getId() {
        return 172;
    }
    public override void initialise() {
        setSpecified("first-starting");
    }
    public static string DefaultValue() {
        return "first-starting";
    }
    public override string getName() {
        return PropertyName();
    }
    public RetrievePositionWithinTable() {
    }
}
internal partial class RetrieveBoundaryWithinTable : KeywordProperty {
    public static string PropertyName() {
        return "retrieve-boundary-within-table";
    }
    /// <summary>
    /// Id 173, the table counterpart of retrieve-boundary, which defaults to table.
    /// </summary>
    public override short getId() {
        return 173;
    }
    public override void initialise() {
        setSpecified("table");
    }
    public static string DefaultValue() {
        return "table";
    }
    public override string getName() {
        return PropertyName();
    }
    public RetrieveBoundaryWithinTable() {
    }
}
internal partial class Format : NameProperty {
    public static string PropertyName() {
        return "format";
    }
    /// <summary>
    /// Id 174 starts the number properties. format is a NameProperty whose default "1" is a pattern
    /// text, not a count.
    /// </summary>
    public override short getId() {
        return 174;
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
    public Format() {
    }
}
internal partial class GroupingSeparator : NameProperty {
    public static string PropertyName() {
        return "grouping-separator";
    }
    /// <summary>
    /// Id 175. The separator works together with grouping-size (176).
    /// </summary>
    public override short getId() {
        return 175;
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
    public GroupingSeparator() {
    }
}
internal partial class GroupingSize : CountProperty {
    public static string PropertyName() {
        return "grouping-size";
    }
    /// <summary>
    /// Id 176. A CountProperty whose default of 0 means digits are not grouped, whatever
    /// grouping-separator holds.
    /// </summary>
    public override short getId() {
        return 176;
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
    public GroupingSize() {
    }
}
internal partial class LetterValue : KeywordProperty {
    public static string PropertyName() {
        return "letter-value";
    }
    /// <summary>
    /// Id 177. auto leaves the choice between alphabetic and traditional numbering to the format.
    /// </summary>
    public override short getId() {
        return 177;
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
    public LetterValue() {
    }
}
internal partial class BlankOrNotBlank : KeywordProperty {
    public static string PropertyName() {
        return "blank-or-not-blank";
    }
    /// <summary>
    /// Id 178, read by ConditionalPageMasterReference.Matches, which tests only for "blank" and
    /// "not-blank". The default any, like any other text, therefore lets every page through.
    /// </summary>
    public override short getId() {
        return 178;
    }
    public override void initialise() {
        setSpecified("any");
    }
    public static string DefaultValue() {
        return "any";
    }
    public override string getName() {
        return PropertyName();
    }
    public BlankOrNotBlank() {
    }
}
internal partial class ColumnCount : CountProperty {
    public static string PropertyName() {
        return "column-count";
    }
    /// <summary>
    /// Id 179 opens the pagination ids. A CountProperty that defaults to one column.
    /// </summary>
    public override short getId() {
        return 179;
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
    public ColumnCount() {
    }
}
internal partial class ColumnGap : ContainerLengthProperty {
    public static string PropertyName() {
        return "column-gap";
    }
    /// <summary>
    /// Id 180. A ContainerLengthProperty with a fixed 12pt default; relative values refer to the
    /// parent width given in its constructor.
    /// </summary>
    public override short getId() {
        return 180;
    }
    public override void initialise() {
        setSpecified("12pt");
    }
    public static string DefaultValue() {
        return "12pt";
    }
    public override string getName() {
        return PropertyName();
    }
    public ColumnGap() : base(RefersToValue.ParentWidth) {
    }
}
internal partial class Extent : LengthProperty {
    public static string PropertyName() {
        return "extent";
    }
    /// <summary>
    /// Id 181. The 0pt default gives an outer region no depth unless extent is set.
    /// </summary>
    public override short getId() {
        return 181;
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
    public Extent() {
    }
}
internal partial class FlowName : NameProperty {
    public static string PropertyName() {
        return "flow-name";
    }
    /// <summary>
    /// Id 182. The name a flow or static-content uses to target a region, matched against
    /// region-name (194).
    /// </summary>
    public override short getId() {
        return 182;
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
    public FlowName() {
    }
}
internal partial class ForcePageCount : KeywordProperty {
    public static string PropertyName() {
        return "force-page-count";
    }
    /// <summary>
    /// Id 183. auto is the XSL default, which adjusts the parity of the last page only to suit the
    /// following page sequence.
    /// </summary>
    public override short getId() {
        return 183;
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
    public ForcePageCount() {
    }
}
internal partial class InitialPageNumber : NameProperty {
    public static string PropertyName() {
        return "initial-page-number";
    }
    /// <summary>
    /// Id 184. A NameProperty, not a count, since its values include the keywords auto, auto-odd
    /// and auto-even as well as a number.
    /// </summary>
    public override short getId() {
        return 184;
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
    public InitialPageNumber() {
    }
}
internal partial class MasterName : NameProperty {
    public static string PropertyName() {
        return "master-name";
    }
    /// <summary>
    /// Id 185. The name under which a simple-page-master or page-sequence-master is declared.
    /// </summary>
    public override short getId() {
        return 185;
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
    public MasterName() {
    }
}
internal partial class MasterReference : NameProperty {
    public static string PropertyName() {
        return "master-reference";
    }
    public override short getId() {
        return 186;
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
    public MasterReference() {
    }
}
internal partial class MaximumRepeats : LimitedCountProperty {
    public static string PropertyName() {
        return "maximum-repeats";
    }
    /// <summary>
    /// Id 187, a LimitedCountProperty whose text GetMaximumRepeats trims and parses as an int.
    /// </summary>
    public override short getId() {
        return 187;
    }
    /// <summary>
    /// no-limit fails int.TryParse in GetMaximumRepeats and becomes -1, which NextMaster treats as
    /// no cap. A value of "3" instead returns null on the fourth call, after three pages have been
    /// named.
    /// </summary>
    public override void initialise() {
        setSpecified("no-limit");
    }
    public static string DefaultValue() {
        return "no-limit";
    }
    public override string getName() {
        return PropertyName();
    }
    public MaximumRepeats() {
    }
}
internal partial class MediaUsage : KeywordProperty {
    public static string PropertyName() {
        return "media-usage";
    }
    /// <summary>
    /// Id 188. auto lets the formatter choose between paginated and bounded output.
    /// </summary>
    public override short getId() {
        return 188;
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
    public MediaUsage() {
    }
}
internal partial class OddOrEven : KeywordProperty {
    public static string PropertyName() {
        return "odd-or-even";
    }
    /// <summary>
    /// Id 189. Matches rejects a page only for "odd" or "even", so the default any holds on every
    /// page.
    /// </summary>
    public override short getId() {
        return 189;
    }
    public override void initialise() {
        setSpecified("any");
    }
    public static string DefaultValue() {
        return "any";
    }
    public override string getName() {
        return PropertyName();
    }
    public OddOrEven() {
    }
}
internal partial class PageHeight : PageHeightProperty {
    public static string PropertyName() {
        return "page-height";
    }
    /// <summary>
    /// Id 190. It has its own base, PageHeightProperty, as page-width (192) has PageWidthProperty,
    /// and both default to auto rather than a length.
    /// </summary>
    public override short getId() {
        return 190;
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
    public PageHeight() {
    }
}
internal partial class PagePosition : KeywordProperty {
    public static string PropertyName() {
        return "page-position";
    }
    /// <summary>
    /// Id 191. Matches tests only first, rest and last, so the default any matches every position.
    /// A reference with rest fails on the first page, and also on the last page when last is passed
    /// as true.
    /// </summary>
    public override short getId() {
        return 191;
    }
    public override void initialise() {
        setSpecified("any");
    }
    public static string DefaultValue() {
        return "any";
    }
    public override string getName() {
        return PropertyName();
    }
    public PagePosition() {
    }
}
internal partial class PageWidth : PageWidthProperty {
    public static string PropertyName() {
        return "page-width";
    }
    /// <summary>
    /// Id 192. Pairs with page-height, and both default to auto.
    /// </summary>
    public override short getId() {
        return 192;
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
    public PageWidth() {
    }
}
internal partial class Precedence : KeywordProperty {
    public static string PropertyName() {
        return "precedence";
    }
    /// <summary>
    /// Id 193. The default false is held as text.
    /// </summary>
    public override short getId() {
        return 193;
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
    public Precedence() {
    }
}
internal partial class RegionName : NameProperty {
    public static string PropertyName() {
        return "region-name";
    }
    /// <summary>
    /// Id 194, the last id in this file. A region's name is what flow-name (182) targets.
    /// </summary>
    public override short getId() {
        return 194;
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
    public RegionName() {
    }
}

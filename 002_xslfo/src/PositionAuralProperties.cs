/*
 * Defines twenty-five property classes, each fixing one property's name, numeric id and initial
 * value on top of one of four base classes: NameProperty, KeywordProperty, NumberProperty or
 * AutoLengthProperty. Every class follows the same pattern. Static PropertyName() and
 * DefaultValue() give the name and default without an instance, while the overrides getName() and
 * getId() report the name and id on an instance. initialise() stores the default through
 * setSpecified. A new instance holds no value until initialise() is called, the same
 * construct-then-initialise order PropertyFlag uses for its conditionality component. The four
 * offset properties top, right, bottom and left also tell their base which parent dimension a
 * percentage is taken of.
 */
using xslfo;

// Absolute position (1-7) and aural (8-25) properties. The aural ones are read by nothing but
// are accepted and kept.
internal partial class SourceDocumentProperty : NameProperty {
    /// <summary>
    /// Static, so the name can be read before any instance exists; getName() below returns this
    /// same string for callers that hold an instance.
    /// </summary>
    public static string PropertyName() {
        return "source-document";
    }
    /// <summary>
    /// Ids run from 1 to 25 in file order with no repeats among these classes, so inserting a
    /// property here means renumbering the ones after it.
    /// </summary>
    public override short getId() {
        return 1;
    }
    /// <summary>
    /// Passes the literal to setSpecified, the same path a specified value takes. It does not call
    /// DefaultValue(), so the two literals must be changed together or the stored default and the
    /// reported one will differ.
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
    /// <summary>
    /// The constructor sets nothing; until initialise() runs, the instance has no specified value.
    /// </summary>
    public SourceDocumentProperty() {
    }
}
internal partial class RoleProperty : NameProperty {
    public static string PropertyName() {
        return "role";
    }
    public override short getId() {
        return 2;
    }
    /// <summary>
    /// Same default as source-document; both are NameProperty instances that start from the text
    /// "none".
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
    public RoleProperty() {
    }
}
internal partial class AbsolutePositionProperty : KeywordProperty {
    /// <summary>
    /// absolute-position is a keyword property whose initial keyword is "auto". The offsets below
    /// are separate AutoLengthProperty instances that each carry their own "auto".
    /// </summary>
    public static string PropertyName() {
        return "absolute-position";
    }
    public override short getId() {
        return 3;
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
    public AbsolutePositionProperty() {
    }
}
internal partial class TopProperty : AutoLengthProperty {
    public static string PropertyName() {
        return "top";
    }
    public override short getId() {
        return 4;
    }
    /// <summary>
    /// As with the other offsets, the initial "auto" goes through setSpecified, so
    /// AutoLengthProperty receives it exactly as if it had been written on the element.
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
    /// <summary>
    /// ParentHeight makes a percentage refer to the height of the container's parent, because top
    /// is a vertical offset. For example, top="10%" under a parent 300pt high refers to 30pt.
    /// </summary>
    public TopProperty() : base(RefersToValue.ParentHeight) {
    }
}
internal partial class RightProperty : AutoLengthProperty {
    public static string PropertyName() {
        return "right";
    }
    public override short getId() {
        return 5;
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
    /// right is a horizontal offset, so it passes ParentWidth. For example, right="25%" under a
    /// parent 400pt wide refers to 100pt.
    /// </summary>
    public RightProperty() : base(RefersToValue.ParentWidth) {
    }
}
internal partial class BottomProperty : AutoLengthProperty {
    public static string PropertyName() {
        return "bottom";
    }
    public override short getId() {
        return 6;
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
    /// Vertical like top, so bottom also refers to the parent's height rather than its width.
    /// </summary>
    public BottomProperty() : base(RefersToValue.ParentHeight) {
    }
}
internal partial class LeftProperty : AutoLengthProperty {
    public static string PropertyName() {
        return "left";
    }
    public override short getId() {
        return 7;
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
    /// Horizontal like right, so left refers to the parent's width; swapping ParentWidth and
    /// ParentHeight here would scale percentages by the wrong side.
    /// </summary>
    public LeftProperty() : base(RefersToValue.ParentWidth) {
    }
}
internal partial class AzimuthProperty : KeywordProperty {
    public static string PropertyName() {
        return "azimuth";
    }
    public override short getId() {
        return 8;
    }
    public override void initialise() {
        // The initial keyword is "center", given as text and handled by KeywordProperty like any
        // specified keyword.
        setSpecified("center");
    }
    public static string DefaultValue() {
        return "center";
    }
    public override string getName() {
        return PropertyName();
    }
    public AzimuthProperty() {
    }
}
internal partial class CueAfterProperty : NameProperty {
    public static string PropertyName() {
        return "cue-after";
    }
    public override short getId() {
        return 9;
    }
    /// <summary>
    /// cue-after and cue-before share the initial value "none" and both hold it as a NameProperty.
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
    public CueAfterProperty() {
    }
}
internal partial class CueBeforeProperty : NameProperty {
    public static string PropertyName() {
        return "cue-before";
    }
    public override short getId() {
        return 10;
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
    public CueBeforeProperty() {
    }
}
internal partial class ElevationProperty : KeywordProperty {
    public static string PropertyName() {
        return "elevation";
    }
    public override short getId() {
        return 11;
    }
    public override void initialise() {
        setSpecified("level");
    }
    public static string DefaultValue() {
        return "level";
    }
    public override string getName() {
        return PropertyName();
    }
    public ElevationProperty() {
    }
}
internal partial class PauseAfterProperty : NameProperty {
    public static string PropertyName() {
        return "pause-after";
    }
    public override short getId() {
        return 12;
    }
    public override void initialise() {
        // The default "0s" is given to a NameProperty as text, exactly like the other name
        // defaults in this file.
        setSpecified("0s");
    }
    public static string DefaultValue() {
        return "0s";
    }
    public override string getName() {
        return PropertyName();
    }
    public PauseAfterProperty() {
    }
}
internal partial class PauseBeforeProperty : NameProperty {
    public static string PropertyName() {
        return "pause-before";
    }
    public override short getId() {
        return 13;
    }
    public override void initialise() {
        // Same default and base class as pause-after; only the name and id (13 instead of 12)
        // differ.
        setSpecified("0s");
    }
    public static string DefaultValue() {
        return "0s";
    }
    public override string getName() {
        return PropertyName();
    }
    public PauseBeforeProperty() {
    }
}
internal partial class PitchProperty : KeywordProperty {
    public static string PropertyName() {
        return "pitch";
    }
    public override short getId() {
        return 14;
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
    public PitchProperty() {
    }
}
internal partial class PitchRangeProperty : NumberProperty {
    public static string PropertyName() {
        return "pitch-range";
    }
    public override short getId() {
        return 15;
    }
    public override void initialise() {
        // The default "50" reaches NumberProperty as a string through setSpecified, the same route
        // a number written in the source takes.
        setSpecified("50");
    }
    public static string DefaultValue() {
        return "50";
    }
    public override string getName() {
        return PropertyName();
    }
    public PitchRangeProperty() {
    }
}
internal partial class PlayDuringProperty : KeywordProperty {
    public static string PropertyName() {
        return "play-during";
    }
    public override short getId() {
        return 16;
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
    public PlayDuringProperty() {
    }
}
internal partial class RichnessProperty : NumberProperty {
    public static string PropertyName() {
        return "richness";
    }
    public override short getId() {
        return 17;
    }
    public override void initialise() {
        // richness shares the NumberProperty base and the default "50" with pitch-range and
        // stress.
        setSpecified("50");
    }
    public static string DefaultValue() {
        return "50";
    }
    public override string getName() {
        return PropertyName();
    }
    public RichnessProperty() {
    }
}
internal partial class SpeakProperty : KeywordProperty {
    public static string PropertyName() {
        return "speak";
    }
    public override short getId() {
        return 18;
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
    public SpeakProperty() {
    }
}
internal partial class SpeakHeaderProperty : KeywordProperty {
    public static string PropertyName() {
        return "speak-header";
    }
    public override short getId() {
        return 19;
    }
    public override void initialise() {
        // speak-header starts as the keyword "once", unlike the other speak properties, whose
        // defaults are "normal", "continuous" and "none".
        setSpecified("once");
    }
    public static string DefaultValue() {
        return "once";
    }
    public override string getName() {
        return PropertyName();
    }
    public SpeakHeaderProperty() {
    }
}
internal partial class SpeakNumeralProperty : KeywordProperty {
    public static string PropertyName() {
        return "speak-numeral";
    }
    public override short getId() {
        return 20;
    }
    public override void initialise() {
        setSpecified("continuous");
    }
    public static string DefaultValue() {
        return "continuous";
    }
    public override string getName() {
        return PropertyName();
    }
    public SpeakNumeralProperty() {
    }
}
internal partial class SpeakPunctuationProperty : KeywordProperty {
    public static string PropertyName() {
        return "speak-punctuation";
    }
    public override short getId() {
        return 21;
    }
    public override void initialise() {
        // Same initial text "none" as the name properties above, but stored through
        // KeywordProperty.
        setSpecified("none");
    }
    public static string DefaultValue() {
        return "none";
    }
    public override string getName() {
        return PropertyName();
    }
    public SpeakPunctuationProperty() {
    }
}
internal partial class SpeakRateProperty : KeywordProperty {
    public static string PropertyName() {
        return "speak-rate";
    }
    public override short getId() {
        return 22;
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
    public SpeakRateProperty() {
    }
}
internal partial class StressProperty : NumberProperty {
    public static string PropertyName() {
        return "stress";
    }
    public override short getId() {
        return 23;
    }
    public override void initialise() {
        // stress has id 23; like pitch-range and richness, it keeps its default as the text "50"
        // until the base parses it.
        setSpecified("50");
    }
    public static string DefaultValue() {
        return "50";
    }
    public override string getName() {
        return PropertyName();
    }
    public StressProperty() {
    }
}
internal partial class VoiceFamilyProperty : NameProperty {
    public static string PropertyName() {
        return "voice-family";
    }
    public override short getId() {
        return 24;
    }
    public override void initialise() {
        // As in every class here, the literal passed to setSpecified and the one returned by
        // DefaultValue() must stay identical.
        setSpecified("");
    }
    public static string DefaultValue() {
        return "";
    }
    public override string getName() {
        return PropertyName();
    }
    public VoiceFamilyProperty() {
    }
}
internal partial class VolumeProperty : KeywordProperty {
    public static string PropertyName() {
        return "volume";
    }
    public override short getId() {
        return 25;
    }
    /// <summary>
    /// volume has id 25, the highest id in this file; a property appended after it would take 26.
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
    public VolumeProperty() {
    }
}

/*
 * Declares one property class per name for the font properties (ids 64 to 71) and the language and
 * hyphenation properties (ids 72 to 79). Each class pairs a static PropertyName and DefaultValue
 * with instance overrides: getName returns PropertyName, getId returns a fixed short, and
 * initialise hands a default string to setSpecified. Except for font-family, that default is the
 * same literal that DefaultValue returns, written out twice, so a change to one needs the same
 * change to the other. The kind of value each property holds comes from its base class, such as
 * NameProperty, KeywordProperty, NumberProperty or CountProperty.
 */
using xslfo;

// Font (64-71) and hyphenation (72-79) properties.
internal partial class FontFamilyProperty : NameProperty {
    public static string PropertyName() {
        return "font-family";
    }
    /// <summary>
    /// Ids run consecutively from 64 across this file; each id here is distinct, so a new property
    /// needs an unused number.
    /// </summary>
    public override short getId() {
        return 64;
    }
    /// <summary>
    /// The default is read from UserAgent.DefaultFontFamily when initialise runs, so a change to it
    /// reaches properties initialised after the change; DefaultValue reads the same member.
    /// </summary>
    public override void initialise() {
        setSpecified(UserAgent.DefaultFontFamily);
    }
    public static string DefaultValue() {
        return UserAgent.DefaultFontFamily;
    }
    public override string getName() {
        return PropertyName();
    }
    public FontFamilyProperty() {
    }
}
internal partial class FontSelectionStrategyProperty : KeywordProperty {
    public static string PropertyName() {
        return "font-selection-strategy";
    }
    public override short getId() {
        return 65;
    }
    /// <summary>
    /// The keyword auto is passed as plain text; KeywordProperty receives the string unchanged.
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
    public FontSelectionStrategyProperty() {
    }
}
internal partial class FontSizeProperty : FontSizeProperty2 {
    public static string PropertyName() {
        return "font-size";
    }
    public override short getId() {
        return 66;
    }
    /// <summary>
    /// The default is the keyword medium as text, not a length; any conversion is left to
    /// FontSizeProperty2.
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
    /// <summary>
    /// This is the only constructor in the file that gives its base an argument,
    /// RefersToValue.RES_NONE.
    /// </summary>
    public FontSizeProperty() : base(RefersToValue.RES_NONE) {
    }
}
internal partial class FontStretchProperty : KeywordProperty {
    public static string PropertyName() {
        return "font-stretch";
    }
    public override short getId() {
        return 67;
    }
    /// <summary>
    /// The keyword normal is the default here, as it is for font-style, font-variant and
    /// font-weight.
    /// </summary>
    public override void initialise() {
        setSpecified("normal");
    }
    public static string DefaultValue() {
        return "normal";
    }
    public override string getName() {
        return PropertyName();
    }
    public FontStretchProperty() {
    }
}
internal partial class FontSizeAdjustProperty : NumberProperty {
    public static string PropertyName() {
        return "font-size-adjust";
    }
    public override short getId() {
        return 68;
    }
    /// <summary>
    /// Although the base is NumberProperty, the default is the keyword none given as a string, as
    /// DefaultValue also returns.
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
    public FontSizeAdjustProperty() {
    }
}
internal partial class FontStyleProperty : KeywordProperty {
    public static string PropertyName() {
        return "font-style";
    }
    public override short getId() {
        return 69;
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
    public FontStyleProperty() {
    }
}
internal partial class FontVariantProperty : KeywordProperty {
    public static string PropertyName() {
        return "font-variant";
    }
    public override short getId() {
        return 70;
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
    public FontVariantProperty() {
    }
}
internal partial class FontWeightProperty : FontWeightProperty2 {
    public static string PropertyName() {
        return "font-weight";
    }
    public override short getId() {
        return 71;
    }
    /// <summary>
    /// The default is the keyword normal, not a numeric weight; FontWeightProperty2 receives it as
    /// text.
    /// </summary>
    public override void initialise() {
        setSpecified("normal");
    }
    public static string DefaultValue() {
        return "normal";
    }
    public override string getName() {
        return PropertyName();
    }
    public FontWeightProperty() {
    }
}
internal partial class CountryProperty : NameProperty {
    public static string PropertyName() {
        return "country";
    }
    public override short getId() {
        return 72;
    }
    /// <summary>
    /// The string none is the default for country, language and the other name-valued language
    /// properties except script.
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
    public CountryProperty() {
    }
}
internal partial class LanguageProperty : NameProperty {
    public static string PropertyName() {
        return "language";
    }
    public override short getId() {
        return 73;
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
    public LanguageProperty() {
    }
}
internal partial class ScriptProperty : NameProperty {
    public static string PropertyName() {
        return "script";
    }
    public override short getId() {
        return 74;
    }
    /// <summary>
    /// Script defaults to auto rather than none, unlike country and language.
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
    public ScriptProperty() {
    }
}
internal partial class HyphenateProperty : KeywordProperty {
    public static string PropertyName() {
        return "hyphenate";
    }
    public override short getId() {
        return 75;
    }
    /// <summary>
    /// The boolean default is passed as the text false, since setSpecified takes the same string
    /// form as the other properties.
    /// </summary>
    public override void initialise() {
        setSpecified("false");
    }
    public static string DefaultValue() {
        return "false";
    }
    public override string getName() {
        return PropertyName();
    }
    public HyphenateProperty() {
    }
}
internal partial class HyphenationCharacterProperty : NameProperty {
    public static string PropertyName() {
        return "hyphenation-character";
    }
    public override short getId() {
        return 76;
    }
    /// <summary>
    /// The default is a single hyphen-minus character given as a one-character string.
    /// </summary>
    public override void initialise() {
        setSpecified("-");
    }
    public static string DefaultValue() {
        return "-";
    }
    public override string getName() {
        return PropertyName();
    }
    public HyphenationCharacterProperty() {
    }
}
internal partial class HyphenationPushCharacterCountProperty : CountProperty {
    public static string PropertyName() {
        return "hyphenation-push-character-count";
    }
    public override short getId() {
        return 77;
    }
    /// <summary>
    /// The count 2 is passed as a string; both the push and the remain counts use this same
    /// default.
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
    public HyphenationPushCharacterCountProperty() {
    }
}
internal partial class HyphenationRemainCharacterCountProperty : CountProperty {
    public static string PropertyName() {
        return "hyphenation-remain-character-count";
    }
    public override short getId() {
        return 78;
    }
    /// <summary>
    /// Same default as the push count, kept as its own literal in both initialise and DefaultValue.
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
    public HyphenationRemainCharacterCountProperty() {
    }
}
internal partial class HyphenationLadderCountProperty : LimitedCountProperty {
    public static string PropertyName() {
        return "hyphenation-ladder-count";
    }
    public override short getId() {
        return 79;
    }
    /// <summary>
    /// The keyword no-limit is the default instead of a number; LimitedCountProperty receives it as
    /// text.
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
    public HyphenationLadderCountProperty() {
    }
}

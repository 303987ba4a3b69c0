using System;
using torbera.exceptions;
using xslfo;
using xslfo.collections;
using xslfo.properties;

namespace xslfo.properties
{
    /// <summary>
    /// Base class of all FO properties
    /// </summary>
    internal abstract partial class Property
    {
        /// <summary>
        /// The content size passed to getMps
        /// </summary>
        private int _contentSize;
        /// <summary>
        /// The specified value read from the stylesheet before conversion into mpt/pc
        /// </summary>
        private string _specified;
        /// <summary>
        /// When the property contains a colour it will be stored here
        /// </summary>
        protected ColorValue _color;
        /// <summary>
        /// Used to store a boolean that has been determined by the property
        /// </summary>
        protected bool _boolean;
        /// <summary>
        /// Whether the property is read only
        /// </summary>
        public bool _readonly = false;
        /// <summary>
        /// The precision level of the shorthand that created this property
        /// </summary>
        protected short _createdByShorthandLevel;
        /// <summary>
        /// Id of the font-size property
        /// </summary>
        private const int FontSizeId = 66;
        /// <summary>
        /// Pattern matching the operators and functions used in property expressions
        /// </summary>
        static private readonly RegexPattern regex = RegexBuilder.Compile("[\\+\\-\\/\\*\\(\\)]|em|min|max|abs|round|floor|ceiling|%" + "|label-end|body-start|from-table-column");

        /// <summary>
        /// Gets the name of the implementing attribute
        /// </summary>
        /// <returns></returns>
        abstract public String getName();

        /// <summary>
        /// Constructor for Property
        /// Sets the type and specification this instance is initialised with
        /// </summary>
        /// <param name="type">the base type for the property
        /// </param>
        /// <param name="specified">the specification as read from the stylesheet
        /// </param>
        public Property(PropertyType type, String specified)
        {
            // Properties built directly count as not created by a shorthand, so createdByShorthand
            // is false until a level is set.
            _createdByShorthandLevel = ShorthandLevel.NotCreated;
            _type = type;
            _specified = specified;
        }

        public void set(PropertyType type, String specified)
        {
            _type = type;
            _specified = specified;
        }

        public void setReadOnly(bool b)
        {
            _readonly = b;
        }

        virtual public void postSetSortingOfMinOptMax(Property wasJustSet)
        {
        }
        /// <summary>
        /// The default constructor for Property.
        /// Sets the type of this property to NO_TYPE
        /// </summary>
        public Property()
        {
            _createdByShorthandLevel = ShorthandLevel.NotCreated;
            _type = PropertyType.NO_TYPE;
        }
        /// <summary>
        /// Returns the Id of the implementing class
        /// </summary>
        /// <returns></returns>
        virtual public short getId()
        {
            return 0;
        }
        /// <summary>
        /// Returns the string used for true. Can be overridden
        /// </summary>
        /// <returns></returns>
        protected virtual String getBooleanTrue()
        {
            return "true";
        }
        virtual public void initialise()
        { }

        /// <summary>
        /// Sets what this attribute is expressed in % of, returns the previous value
        /// </summary>
        /// <param name="refe"></param>
        /// <returns></returns>
        public RefersToValue setRefersTo(RefersToValue refe)
        {
            RefersToValue old = _percentRefersTo;
            _percentRefersTo = refe;
            return old;
        }
        /// <summary>
        /// Returns the value of this attribute expressed as a percentage of a referring value
        /// </summary>
        /// <param name="container"></param>
        /// <returns></returns>
        virtual public PercentLength getPercentageOf(FlowObject2 container)
        {
            // By default every property rejects percentages. Only subclasses that know the
            // reference value override this.
            throw new TORBERAException("property  '" + getName() + "' is set to '" + getSpecified() + "' but this property cannot be a percentage ");
        }
        public virtual Property get(int Id)
        {
            throw new BadPropertyAccessException(this.GetType());
        }
        public void setColor(ColorValue color)
        {
            _type = PropertyType.COLOR_TYPE;
            _color = color;
        }
        public bool isAuto()
        {
            // These tests compare the stored specified string exactly, so case and surrounding
            // whitespace matter.
            return ("auto".Equals(_specified));
        }

        public bool isNormal()
        {
            return ("normal".Equals(_specified));
        }

        public bool isNone()
        {
            return ("none".Equals(_specified));
        }

        public String getSpecified()
        {
            return _specified;
        }

        virtual protected bool propertyCanBeDependent()
        {
            return false;
        }

        virtual public void setSpecified(String s)
        {
            _specified = s;
        }

        public bool isReadOnly()
        {
            return _readonly;
        }

        public void setSpecifiedInBaseOnly(String s)
        {
            _specified = s;
        }

        /// <summary>
        /// The value is kept as its decimal string under MPS_TYPE. Example: 1500 is stored as
        /// "1500".
        /// </summary>
        public void setMps(int mps)
        {
            _type = PropertyType.MPS_TYPE;
            _specified = "" + mps;
        }

        private void warnType(String which)
        {
            torbera.logging.Logger.getLogger().warning("Called " + which + "() on wrong type of attribute '" + this.GetType().Name + "'");
        }

        public short getShort()
        {
            int int1 = getInteger();
            // The cast silently truncates integers outside the short range.
            short ts1 = (short)int1;
            return ts1;
        }

        /// <summary>
        /// Called to get the attribute expressed in the mps unit, using the given content size.
        /// </summary>
        /// <param name="container">the enclosing object</param>
        /// <param name="contentSize"></param>
        /// <returns></returns>
        public int getMps(FlowObject2 container, int contentSize)
        {
            // The content size is kept in a field, so concurrent or nested calls on the same
            // property instance overwrite each other's value.
            _contentSize = contentSize;
            return getMps(container);
        }

        /// <summary>
        /// For a font size, finds the nearest ancestor of start whose font-size property is not this one.
        /// </summary>
        /// <param name="start"></param>
        /// <returns></returns>
        private FlowObject2 findParent(FlowObject2 start)
        {
            // Font sizes skip every ancestor that shares this same property instance, because an
            // inherited size must resolve against a different one. Otherwise the size would refer
            // to itself.
            if (!(this is FontSizeProperty))
            {
                return findContainer(start);
            }
            FlowObject2 containerObject = null;
            if (start != null)
            {
                containerObject = start.GetParent();
                if (containerObject != null)
                {
                    Property pFontSize = containerObject.get(FontSizeId);
                    // Stops at the first ancestor with a different font-size instance, or returns
                    // null at the root.
                    while (this == pFontSize && containerObject != null)
                    {
                        containerObject = containerObject.GetParent();
                        if (containerObject != null)
                        {
                            pFontSize = containerObject.get(FontSizeId);
                        }
                    }
                }
            }
            return containerObject;
        }

        /// <summary>
        /// Sets a property value in points.
        /// </summary>
        /// <param name="s"></param>
        public void setPts(String s)
        {
            // Needs more than the bare "pt" suffix. Example: "12pt" is stored as PTS_TYPE "12".
            // Anything else is logged and leaves the type and value unchanged.
            if (s != null && s.Length > 2 && s.EndsWith("pt"))
            {
                _type = PropertyType.PTS_TYPE;
                _specified = s.Substring(0, s.Length - "pt".Length);
            }
            else
            {
                torbera.logging.Logger.getLogger().warning("Cannot set attribute '" + getName() + "' to a value which is not in points '" + s + "'");
            }
        }

        /// <summary>
        /// Returns the percentage of the containing objects font size
        /// </summary>
        /// <param name="container"></param>
        /// <returns></returns>
        protected PercentLength getPercentageOfFontSizeOfParent(FlowObject2 container)
        {
            PercentLength p = new PercentLength();
            p.which = PercentLength.FONT_SIZE;
            // Throws if container is null. A root with no parent gives a PercentLength with its
            // value left at the default.
            FlowObject2 node = container.GetParent();
            if (node != null)
            {
                p.value = node.get(FontSizeId).getPts(container);
            }
            return p;
        }

        /// <summary>
        /// Gets a percentage of the objects own font size
        /// </summary>
        /// <param name="container"></param>
        /// <returns></returns>
        protected PercentLength getPercentageOfFontSizeOfThis(FlowObject2 container)
        {
            PercentLength res = new PercentLength();
            res.which = PercentLength.FONT_SIZE;
            if (container != null)
            {
                res.value = container.get(FontSizeId).getPts(container);
            }
            return res;
        }

        /// <summary>
        /// Gets the percentage of that objects height
        /// </summary>
        /// <param name="container"></param>
        /// <returns></returns>
        protected PercentLength getPercentageOfHeightOfThis(FlowObject2 container)
        {
            PercentLength res = new PercentLength();
            res.which = PercentLength.HEIGHT;
            if (container != null)
            {
                res.value = container.area.height;
            }
            return res;
        }

        /// <summary>
        /// Gets the percentage of the containing objects height
        /// </summary>
        /// <param name="container"></param>
        /// <returns></returns>
        protected PercentLength getPercentageOfHeightOfParent(FlowObject2 container)
        {
            FlowObject2 nodeParent = container.GetParent();
            PercentLength res = new PercentLength();
            res.which = PercentLength.HEIGHT;
            if (nodeParent != null)
            {
                res.value = nodeParent.area.height;
            }
            return res;
        }

        /// <summary>
        /// Get the percentage of the width of the parent
        /// </summary>
        /// <param name="container"></param>
        /// <returns></returns>
        protected PercentLength getPercentageOfWidthOfParent(FlowObject2 container)
        {
            // A flow-owning parent is skipped, so widths come from the object that contains the
            // flow owner.
            FlowObject2 parent = container.GetParent();
            if (parent is IFlowOwner)
            {
                parent = parent.GetParent();
            }
            PercentLength res = new PercentLength();
            // The kind is tagged HEIGHT even though the value taken is the parent's width.
            res.which = PercentLength.HEIGHT;
            if (parent != null)
            {
                res.value = parent.area.width;
            }
            return res;
        }

        protected void warnBadAttribute(String value, String replacement)
        {
            torbera.logging.Logger.getLogger().warning("cannot set attribute '" + getName() + "' to value '" + value + "', possibly attribute needs units, using value '" + replacement + "'");
        }

        /// <summary>
        /// Copies the type and specified value of another property
        /// </summary>
        /// <param name="rhs"></param>
        public void setFrom(Property rhs)
        {
            // Only the type and specified text are copied. Colour, boolean, read-only flag and
            // shorthand level stay as they were.
            _type = rhs._type;
            _specified = rhs._specified;
        }
        /// <summary>
        /// Sets the shorthand precision level that created this value
        /// </summary>
        /// <param name="creatorPrecisionLevel"></param>
        public void setCreatedByShorthandLevel(short creatorPrecisionLevel)
        {
            _createdByShorthandLevel = creatorPrecisionLevel;
        }
        public short createdByShorthandLevel()
        {
            return _createdByShorthandLevel;
        }
        /// <param name="otherLevel"></param>
        /// <returns></returns>
        public bool createdByLowerPrecisionLevel(short otherLevel)
        {
            // A lower number counts as lower precision. A property not created by a shorthand
            // compares by the value of ShorthandLevel.NotCreated.
            if (_createdByShorthandLevel < otherLevel)
            {
                return true;
            }
            return false;
        }
        public bool createdByShorthand()
        {
            return (_createdByShorthandLevel != ShorthandLevel.NotCreated);
        }
    }
}
/// <summary>
/// Base class for FO properties holding lengths
/// </summary>
internal abstract class LengthProperty : Property
{
    private static readonly char[] operators = new char[] { '*', '+', '/', '-', '(', ')' };

    public LengthProperty()
    {
    }
    public LengthProperty(RefersToValue refers)
    {
        setRefersTo(refers);
    }

    protected virtual bool allowAuto()
    {
        return (false);
    }

    protected virtual bool allowNone()
    {
        return (false);
    }

    private static bool trySetUnit(Property property, String value, String unit, PropertyType type)
    {
        // The value is set without checking the numeric part. Example: "abcpt" becomes PTS_TYPE
        // "abc".
        if (!value.EndsWith(unit))
        {
            return false;
        }
        property.set(type, value.Substring(0, value.Length - unit.Length));
        return true;
    }

    /// <summary>
    /// Sets the property from a length in any absolute or relative unit
    /// </summary>
    public static bool TrySetAbsoluteLength(Property property, String value)
    {
        // Null or empty is accepted as a unitless "0" string rather than rejected.
        if (value == null || value.Length == 0)
        {
            property.set(PropertyType.STRING_TYPE, "0");
            return true;
        }
        // The order matters only between suffixes that end the same way. Each of these two-letter
        // units is tried in turn, and the first match wins.
        return trySetUnit(property, value, "cm", PropertyType.CM_TYPE)
            || trySetUnit(property, value, "px", PropertyType.PIXELS_TYPE)
            || trySetUnit(property, value, "em", PropertyType.EMS_TYPE)
            || trySetUnit(property, value, "in", PropertyType.INCHES_TYPE)
            || trySetUnit(property, value, "mm", PropertyType.MM_TYPE)
            || trySetUnit(property, value, "pc", PropertyType.PICAS_TYPE)
            || trySetUnit(property, value, "pt", PropertyType.PTS_TYPE);
    }

    /// <summary>
    /// Sets the property from a percentage
    /// </summary>
    public static bool TrySetPercentage(Property property, String value)
    {
        return trySetUnit(property, value, "%", PropertyType.PERCENT_TYPE);
    }

    /// <summary>
    /// Sets the property from a length in points, ems or picas
    /// </summary>
    public static bool TrySetPointOrEmLength(Property property, String value)
    {
        return trySetUnit(property, value, "pt", PropertyType.PTS_TYPE)
            || trySetUnit(property, value, "em", PropertyType.EMS_TYPE)
            || trySetUnit(property, value, "pc", PropertyType.PICAS_TYPE);
    }

    /// <summary>
    /// Sets the property from an expression when the value contains an operator
    /// </summary>
    public static bool TrySetExpression(Property property, String value)
    {
        // '-' counts as an operator, so a negative length such as "-2pt" is stored as an
        // expression rather than as points. So is any value containing "div".
        if (value.IndexOfAny(operators) > -1 || value.IndexOf("div") > -1 || value.IndexOf("mod") > -1)
        {
            property.set(PropertyType.EXPRESSION_TYPE, value);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Expressions are tried first so that "-1cm" and similar values keep their operators.
    /// Unrecognised values fall back to 0cm with a warning. A null s throws here unless both allow
    /// flags are false and the expression test throws first.
    /// </summary>
    public override void setSpecified(String s)
    {
        if (allowAuto() && s.Equals("auto"))
        {
            base.setSpecified(s);
            return;
        }
        if (allowNone() && s.Equals("none"))
        {
            base.setSpecified(s);
            return;
        }
        if (TrySetExpression(this, s) || TrySetAbsoluteLength(this, s) || TrySetPercentage(this, s))
        {
            return;
        }
        warnBadAttribute(s, "0cm");
        set(PropertyType.CM_TYPE, "0");
    }
}
/// <summary>
/// Length property whose percentages refer to a value of the container
/// </summary>
internal abstract class ContainerLengthProperty : LengthProperty
{
    public ContainerLengthProperty()
    {
    }
    public ContainerLengthProperty(RefersToValue refers)
    {
        setRefersTo(refers);
    }
}
/// <summary>
/// Base class for all FO Property objects that are allowed to use the auto option for a property
/// </summary>
internal abstract class AutoLengthProperty : LengthProperty
{

    public AutoLengthProperty()
    {
    }
    public AutoLengthProperty(RefersToValue refers)
    {
        setRefersTo(refers);
    }

    protected override bool allowAuto()
    {
        return (true);
    }
}
/// <summary>
/// Base class for all FO Property objects that are allowed to use the none option for a property
/// </summary>
internal abstract class NoneLengthProperty : LengthProperty
{
    protected override bool allowNone()
    {
        return (true);
    }
    public NoneLengthProperty()
    {

    }
    public NoneLengthProperty(RefersToValue refers)
    {
        setRefersTo(refers);
    }
}
/// <summary>
/// Property holding an absolute length
/// </summary>
internal abstract class AutoOrLengthProperty : Property
{
    protected virtual bool allowAuto()
    {
        return (false);
    }

    /// <summary>
    /// Tried before "auto" because "auto" has no unit suffix and falls through. Null or empty
    /// becomes "0".
    /// </summary>
    public override void setSpecified(String s)
    {
        if (LengthProperty.TrySetAbsoluteLength(this, s))
        {
            return;
        }
        if (allowAuto() && s.Equals("auto"))
        {
            base.setSpecified(s);
            return;
        }
        warnBadAttribute(s, "0cm");
        set(PropertyType.CM_TYPE, "0");
    }

    protected AutoOrLengthProperty()
    {
    }
}
/// <summary>
/// Base class for all FO Property objects that are allowed to use the auto option for a property
/// </summary>
internal abstract class AutoContainerLengthProperty : AutoLengthProperty
{
    protected AutoContainerLengthProperty()
    {
    }
}
/// <summary>
/// FO property attribute for color values
/// </summary>
internal abstract class ColorProperty : Property
{
    public ColorProperty()
    {
        _type = PropertyType.COLOR_TYPE;
    }
    /// <summary>
    /// Returns true if transparent is allowed
    /// </summary>
    /// <returns></returns>
    protected virtual bool allowTransparent()
    {
        return (false);
    }
    /// <summary>
    /// Sets the specified string and decodes it into a color representation
    /// </summary>
    /// <param name="s"></param>
    public override void setSpecified(String s)
    {
        // The raw text is stored before decoding, so it is kept even when the colour is rejected.
        setSpecifiedInBaseOnly(s);
        // An empty value always becomes transparent, even when transparent is not allowed.
        if (s == null || s.Length == 0)
        {
            _color = new ColorValue("transparent");
            return;
        }
        else if (s.Equals("transparent"))
        {
            if (allowTransparent())
            {
                _color = new ColorValue("transparent");
                return;
            }
            else
            {
                // A rejected "transparent" only logs; _color keeps its previous value.
                torbera.logging.Logger.getLogger().warning("The attribute " + getName() + " cannot be 'transparent', is specified as <color> | inherit ");
            }
        }
        else
        {
            _color = ColorFactory.Create(s);
        }
    }
    /// <summary>
    /// Uses the specified value of a fresh Color property as the default.
    /// </summary>
    public override void initialise()
    {
        Property ep = null;
        ep = new Color();
        ep.initialise();
        setSpecified(ep.getSpecified());
    }
}
/// <summary>
/// FO property attribute for color values where transparency is allowed
/// </summary>
internal abstract class TransparentColorProperty : ColorProperty
{
    protected override bool allowTransparent()
    {
        return (true);
    }
    protected TransparentColorProperty()
    {
    }
}
/// <summary>
/// FO property attribute for numbers
/// </summary>
internal abstract class NumberProperty : Property
{
    public NumberProperty()
    {
        this._type = PropertyType.NUMBER_TYPE;
    }
}
/// <summary>
/// FO property whose percentages refer to the font size of a placeholder or else to the height of the object
/// </summary>
internal abstract class FontSizeOrHeightProperty : Property
{
    public override PercentLength getPercentageOf(FlowObject2 container)
    {
        if (container is PlaceholderElement)
        {
            return getPercentageOfFontSizeOfThis(container);
        }
        return getPercentageOfHeightOfThis(container);
    }
    protected FontSizeOrHeightProperty()
    {
    }
}
/// <summary>
/// FO property attribute for baseline shifts
/// </summary>
internal abstract partial class BaselineShiftProperty2 : ContainerLengthProperty
{
    public BaselineShiftProperty2()
        : base(RefersToValue.LineHeight)
    {
    }

    /// <summary>
    /// The three keywords are recorded as a kind and then stored as their equivalent length.
    /// </summary>
    public override void setSpecified(String s)
    {
        if ("baseline".Equals(s))
        {
            baselineShift = BaselineShiftKind.Baseline;
            base.setSpecified("0pt");
            return;
        }
        if ("sub".Equals(s))
        {
            baselineShift = BaselineShiftKind.Sub;
            base.setSpecified(UserAgent.BaselineShiftSub);
            return;
        }
        if ("super".Equals(s))
        {
            baselineShift = BaselineShiftKind.Super;
            base.setSpecified(UserAgent.BaselineShiftSuper);
            return;
        }
        base.setSpecified(s);
    }

    public BaselineShiftKind GetBaselineShift()
    {
        return baselineShift;
    }

    // The keyword the baseline shift was given as.
    private BaselineShiftKind baselineShift = BaselineShiftKind.Baseline;
}
/// <summary>
/// FO property attribute for forced breaks
/// </summary>
internal abstract class ForceBreakProperty : Property
{
    public ForceBreakProperty()
    {
        this._type = PropertyType.INTEGER_TYPE;
    }

    public bool IsForced()
    {
        return this._boolean;
    }

    /// <summary>
    /// "force" only sets the flag. The specified text is left as it was, so a later different value
    /// does not clear the flag.
    /// </summary>
    public override void setSpecified(String s)
    {
        if ("force".Equals(s))
        {
            this._boolean = true;
            return;
        }
        else
        {
            base.setSpecified(s);
        }
    }
}
/// <summary>
/// FO property attribute for page height
/// </summary>
internal abstract class PageHeightProperty : AutoOrLengthProperty
{
    /// <summary>
    /// "auto" is replaced by the user agent default before length parsing, so it never reaches the
    /// auto check of the base class.
    /// </summary>
    public override void setSpecified(String s)
    {
        if ("auto".Equals(s))
        {
            s = UserAgent.PageHeight;
        }
        base.setSpecified(s);
    }
    protected PageHeightProperty()
    {
    }
}
/// <summary>
/// FO property attribute for page width
/// </summary>
internal abstract class PageWidthProperty : AutoOrLengthProperty
{
    public override void setSpecified(String s)
    {
        if ("auto".Equals(s))
        {
            s = UserAgent.PageWidth;
        }
        base.setSpecified(s);
    }
    protected PageWidthProperty()
    {
    }
}
/// <summary>
/// FO property attribute base for counts
/// </summary>
internal abstract class CountProperty : Property
{
    public CountProperty()
        : base()
    {
        _type = PropertyType.INTEGER_TYPE;
    }
}
/// <summary>
/// FO property attribute base for counts which may be no-limit
/// </summary>
internal abstract class LimitedCountProperty : CountProperty
{
    public bool IsNoLimit()
    {
        return NoLimit;
    }
    /// <summary>
    /// Overriden to check for No Limit
    /// </summary>
    /// <param name="s"></param>
    public override void setSpecified(String s)
    {
        // "no-limit" sets NoLimit and is stored as the count 200000.
        if ("no-limit".Equals(s))
        {
            NoLimit = true;
            base.setSpecified("200000");
            return;
        }
        base.setSpecified(s);
    }
    public bool NoLimit = false;
    protected LimitedCountProperty()
    {
    }
}
/// <summary>
/// FO property attribute base for min-opt-max types
/// </summary>
internal abstract class CompoundLengthProperty : Property
{
    /// <summary>
    /// The optimum and maximum fields hold the opposite types, but get and the Get methods return
    /// them consistently by field name.
    /// </summary>
    private SpaceMinimumProperty att_min;
    private SpaceMaximumProperty att_opt;
    private SpaceOptimumProperty att_max;
    private SpaceRetainProperty att_retain;
    private SpacePrecedenceProperty att_precedence;
    public CompoundLengthProperty(RefersToValue refers)
    {
        att_min = new SpaceMinimumProperty();
        att_min.setRefersTo(refers);
        att_min.initialise();
        att_opt = new SpaceMaximumProperty();
        att_opt.setRefersTo(refers);
        att_opt.initialise();
        att_max = new SpaceOptimumProperty();
        att_max.setRefersTo(refers);
        att_max.initialise();
        att_retain = new SpaceRetainProperty();
        att_retain.initialise();
        att_precedence = new SpacePrecedenceProperty();
        att_precedence.initialise();
    }
    public override void dumpAttributes()
    {
        att_min.dumpAttributes();
        att_max.dumpAttributes();
        att_opt.dumpAttributes();
        att_retain.dumpAttributes();
        att_precedence.dumpAttributes();
    }
    public Property GetMinimum()
    {
        return att_min;
    }
    public Property GetOptimum()
    {
        return att_opt;
    }
    public Property GetMaximum()
    {
        return att_max;
    }
    public override Property get(int id)
    {

        // Ids 281–284 and 193 select the components. Any other id throws.
        switch (id)
        {
            case 281:
                return att_min;
            case 282:
                return att_opt;
            case 283:
                return att_max;
            case 284:
                return att_retain;
            case 193:
                return att_precedence;
            default:
                throw new TORBERAException("No such attribute '" + id + "'");
        }
    }

    /// <summary>
    /// Sets the value and the minimum, optimum and maximum
    /// </summary>
    /// <param name="s"></param>
    public override void setSpecified(String s)
    {
        // The whole value is copied to all three of minimum, optimum and maximum; retain and
        // precedence are untouched.
        base.setSpecified(s);
        att_min.setSpecified(s);
        att_opt.setSpecified(s);
        att_max.setSpecified(s);
    }
    /// <summary>
    /// If the optimum was just set to a negative value while the maximum is still 0,
    /// the maximum takes the optimum's value.
    /// </summary>
    /// <param name="wasJustSet"></param>
    public override void postSetSortingOfMinOptMax(Property wasJustSet)
    {
        try
        {
            String maxattvalue = att_max.getSpecified();
            String optattvalue = att_opt.getSpecified();

            // Example: an optimum of "-3pt" with the maximum still "0" sets the maximum to "-3pt",
            // keeping the maximum from lying below the optimum. Any failure here is ignored.
            if (wasJustSet != att_max && wasJustSet == att_opt && "0".Equals(maxattvalue) && optattvalue != null && optattvalue.StartsWith("-"))
            {
                att_max.setSpecified(optattvalue);
            }
        }
        catch (Exception)
        {
        }
    }
}
/// <summary>
/// FO property attribute base for min-opt-max simple types
/// </summary>
internal abstract class SpaceBlockProperty : CompoundLengthProperty
{
    public SpaceBlockProperty()
        : base(0)
    {
    }

    /// <summary>
    /// Sets only the components; the specified value of the whole property stays unset.
    /// </summary>
    public override void initialise()
    {
        GetMinimum().setSpecified("0pt");
        GetMaximum().setSpecified("12pt");
        GetOptimum().setSpecified("100%");
    }
}
internal abstract class LineHeightProperty : CompoundLengthProperty
{
    public LineHeightProperty(RefersToValue refers)
        : base(refers)
    {

    }

    /// <summary>
    /// Handles normal and plain numbers, which are taken as ems
    /// </summary>
    /// <param name="s"></param>
    public override void setSpecified(String s)
    {
        setSpecifiedInBaseOnly(s);
        if ("normal".Equals(s))
        {
            Property pMaxAtt = GetMaximum();
            pMaxAtt.setSpecified(UserAgent.LineHeightNormal);
            GetOptimum().setSpecified(UserAgent.LineHeightNormal);
            GetMinimum().setSpecified(UserAgent.LineHeightNormal);
            return;
        }
        // A bare number is taken as ems. Example: "1.2" becomes "1.2em"; ".5" and "-1" also match.
        RegexPattern pat = RegexBuilder.Compile("^(-?\\d+(\\.\\d*)?|\\.\\d+)$");
        if (pat.Matches(s))
        {
            s += "em";
        }
        base.setSpecified(s);
    }
}
internal abstract class RefersLengthProperty : ContainerLengthProperty
{
    protected RefersLengthProperty()
    {
    }
}
/// <summary>
/// FO property attribute for font sizes which need special treatment as percentages refer to the parent's font size
/// </summary>
internal abstract class FontSizeProperty2 : Property
{
    public FontSizeProperty2(RefersToValue x)
    {
        _percentRefersTo = x;
    }
    /// <summary>
    /// Gets percentage length of font parent
    /// </summary>
    /// <param name="container"></param>
    /// <returns></returns>
    public override PercentLength getPercentageOf(FlowObject2 container)
    {
        return getPercentageOfFontSizeOfParent(container);
    }

    public override void setSpecified(String s)
    {
        // The keywords are stored first, then replaced by their point or em values. An
        // unrecognised value is logged and the initial value is used.
        base.setSpecified(s);
        if ("xx-small".Equals(s))
        {
            setPts(UserAgent.XX_Small);
            return;
        }
        else if ("x-small".Equals(s))
        {
            setPts(UserAgent.X_Small);
            return;
        }
        else if ("small".Equals(s))
        {
            setPts(UserAgent.Small);
            return;
        }
        else if ("medium".Equals(s))
        {
            setPts(UserAgent.Medium);
            return;
        }
        else if ("large".Equals(s))
        {
            setPts(UserAgent.Large);
            return;
        }
        else if ("x-large".Equals(s))
        {
            setPts(UserAgent.X_Large);
            return;
        }
        else if ("xx-large".Equals(s))
        {
            setPts(UserAgent.XX_Large);
            return;
        }
        else if ("smaller".Equals(s))
        {
            // The relative keywords must be configured in ems. Otherwise they fall back to 12pt.
            if (UserAgent.Smaller != null && UserAgent.Smaller.EndsWith("em"))
            {
                string val = UserAgent.Smaller.Substring(0, UserAgent.Smaller.Length - "em".Length);
                set(PropertyType.EMS_TYPE, val);
            }
            else
            {
                torbera.logging.Logger.getLogger().warning("UserAgent.Smaller should end with 'em'");
                setPts("12pt");
            }
            return;
        }
        else if ("larger".Equals(s))
        {
            if (UserAgent.Larger != null && UserAgent.Larger.EndsWith("em"))
            {
                string val = UserAgent.Larger.Substring(0, UserAgent.Larger.Length - "em".Length);
                set(PropertyType.EMS_TYPE, val);
            }
            else
            {
                torbera.logging.Logger.getLogger().warning("UserAgent.Larger should end with 'em'");
                setPts("12pt");
            }
            return;
        }
        else if (LengthProperty.TrySetExpression(this, s))
        {
            return;
        }
        else if (LengthProperty.TrySetPercentage(this, s))
        {
            return;
        }
        else if (LengthProperty.TrySetPointOrEmLength(this, s))
        {
            return;
        }
        else if (LengthProperty.TrySetAbsoluteLength(this, s))
        {
            return;
        }
        else
        {
            torbera.logging.Logger.getLogger().warning("Cannot set property '" + getName() + "' to value '" + s + "'");
            initialise();
            return;
        }
    }
}
/// <summary>
/// Base FO property attribute for keyword types
/// </summary>
internal abstract class KeywordProperty : Property
{
    public KeywordProperty()
    {
        this._type = PropertyType.ENUM_TYPE;
    }
}
/// <summary>
/// FO property attribute for mapping keywords onto lengths
/// </summary>
internal abstract class MappedLengthProperty : LengthProperty
{
    /// <summary>
    /// Returns the map of keywords onto values
    /// </summary>
    /// <returns></returns>
    abstract protected GenericMap getMap();

    /// <summary>
    /// Setter for the value of the attribute. A keyword found in the map is replaced by its mapped value.
    /// </summary>
    /// <param name="s"></param>
    public override void setSpecified(String s)
    {
        // Unmapped values pass through unchanged to normal length parsing. Example: "center"
        // becomes "50%".
        GenericMap aFontFamilyMap = getMap();
        String val = aFontFamilyMap.getString(s);
        if (val != null)
        {
            base.setSpecified(val);
        }
        else
        {
            base.setSpecified(s);
        }
    }
    protected MappedLengthProperty()
    {
    }
}
/// <summary>
/// FO property attribute for horizontal positions
/// </summary>
internal abstract class HorizontalAlignProperty : MappedLengthProperty
{
    private static GenericMap _positions;
    public HorizontalAlignProperty()
    {
    }
    public HorizontalAlignProperty(RefersToValue refers)
    {
        setRefersTo(refers);
    }
    /// <summary>
    /// The map is shared by all instances and filled once per type.
    /// </summary>
    static HorizontalAlignProperty()
    {
        _positions = new GenericMap();
        _positions["left"] = "0%";
        _positions["center"] = "50%";
        _positions["right"] = "100%";
    }
    protected override GenericMap getMap()
    {
        return _positions;
    }
}
/// <summary>
/// FO property attribute for vertical positions
/// </summary>
internal abstract class VerticalAlignProperty : MappedLengthProperty
{
    private static GenericMap _positions;
    public VerticalAlignProperty()
    {
    }
    public VerticalAlignProperty(RefersToValue refers)
    {
        setRefersTo(refers);
    }
    static VerticalAlignProperty()
    {
        _positions = new GenericMap();
        _positions["top"] = "0%";
        _positions["center"] = "50%";
        _positions["bottom"] = "100%";
    }
    protected override GenericMap getMap()
    {
        return _positions;
    }
}
internal abstract class NameProperty : Property
{
    public NameProperty()
    {
        _type = PropertyType.STRING_TYPE;
    }
}
internal abstract class IdentifierProperty : Property
{
    public IdentifierProperty()
    {
        _type = PropertyType.STRING_TYPE;
    }
}
/// <summary>
/// FO property attribute for compound space values
/// </summary>
internal abstract class CompoundSpaceProperty : CompoundLengthProperty
{
    public CompoundSpaceProperty(RefersToValue ep)
        : base(ep)
    {
    }
    public CompoundSpaceProperty()
        : base(0)
    {
    }
}
/// <summary>
/// FO property attribute for compound values which may be normal
/// </summary>
internal abstract class CompoundNormalProperty : CompoundSpaceProperty
{
    public CompoundNormalProperty(RefersToValue refers)
        :base(refers)
    {

    }
    public CompoundNormalProperty()
        : base(0)
    {

    }

    public override void setSpecified(String s)
    {
        // "normal" is kept only on the whole property. The min, opt and max components keep their
        // earlier values.
        if ("normal".Equals(s))
        {
            setSpecifiedInBaseOnly(s);
            return;
        }
        base.setSpecified(s);
    }
}
/// <summary>
/// FO property attribute implemenation for font weights
/// </summary>
internal abstract class FontWeightProperty2 : Property
{
    private static GenericMap _allowableWeights;

    /// <summary>
    /// Numeric weights collapse to two values: 100–600 become normal and 700–900 become bold.
    /// Relative keywords are not resolved against the parent.
    /// </summary>
    static FontWeightProperty2()
    {
        _allowableWeights = new GenericMap();
        _allowableWeights["100"] = "normal";
        _allowableWeights["200"] = "normal";
        _allowableWeights["300"] = "normal";
        _allowableWeights["400"] = "normal";
        _allowableWeights["500"] = "normal";
        _allowableWeights["600"] = "normal";
        _allowableWeights["700"] = "bold";
        _allowableWeights["800"] = "bold";
        _allowableWeights["900"] = "bold";
        _allowableWeights["normal"] = "normal";
        _allowableWeights["bold"] = "bold";
        _allowableWeights["bolder"] = "bold";
        _allowableWeights["lighter"] = "normal";
    }

    /// <summary>
    /// Percentages refer to the font size of the parent
    /// </summary>
    /// <param name="container"></param>
    /// <returns></returns>
    public override PercentLength getPercentageOf(FlowObject2 container)
    {
        return getPercentageOfFontSizeOfParent(container);
    }

    public override void setSpecified(String spec)
    {
        String val = _allowableWeights.getString(spec);
        if (val != null)
        {
            base.setSpecified(val);
        }
        else
        {
            // Unknown weights only log, so the previous value stays despite the message naming
            // 'normal'.
            torbera.logging.Logger.getLogger().warning("Cannot set font-weight to '" + spec + "' using 'normal'");
        }
    }

    protected FontWeightProperty2()
    {
    }
}
/// <summary>
/// Handles the basic-link element.
/// </summary>
internal class BasicLinkElement : FoNodeHandler
{
    public override void start(LayoutContext context, GenericMap attrs)
    {
        EmptyFlowBox link = new EmptyFlowBox();
        link.InitializeFromAttributes(attrs, context);

        // The link is registered before the destination check, so a link without a destination
        // still opens and must be closed by end.
        context.containerTree.basicLink(true, link);
        if (!link.HasSpecifiedProperty(159) && !link.HasSpecifiedProperty(161))
        {
            torbera.logging.Logger.getLogger().warning(context.docContext() + " a fo:basic-link must have either an external-destination attribute or an internal-destination attribute.");
        }
        context.setParent(link);
    }

    public override void end(LayoutContext context)
    {
        // Must mirror start: the link state is cleared and the parent restored in the reverse
        // order.
        context.containerTree.basicLink(false, null);
        context.gotoParent();
    }
}
/// <summary>
/// Rectangle with integer coordinates
/// </summary>
internal struct IntRect
{
    public int Left;
    public int Top;
    public int Right;
    public int Bottom;
    /// <summary>
    /// Returns the width of the rectangle
    /// </summary>
    /// <returns></returns>
    public int Width()
    {
        // Width is signed, but Height uses the absolute value because Top may be above or below
        // Bottom.
        int res = (this.Right - Left);
        return res;
    }
    /// <summary>
    /// Returns the height of the rectangle
    /// </summary>
    /// <returns></returns>
    public int Height()
    {
        return System.Math.Abs(this.Bottom - Top);
    }
    /// <summary>
    /// Returns a copy moved so that left and bottom are 0
    /// </summary>
    /// <returns></returns>
    public IntRect TranslateToOrigin()
    {
        IntRect res = this;
        res.Right = res.Right - res.Left;
        res.Left = 0;
        // Example: Top 5000 and Bottom 2000 give Top 3000 and Bottom 0.
        res.Top = res.Top - res.Bottom;
        res.Bottom = 0;
        return res;
    }
    /// <summary>
    /// Reduces the accuracy of the coordinates
    /// </summary>
    /// <param name="accu"></param>
    public void RoundToPrecision(int accu)
    {
        // Example: accu 1 turns 1234 into 1.2 thousand, which is 1200.
        this.Right = (int)System.Math.Round(System.Math.Round(this.Right / 1000.0, accu) * 1000);
        this.Left = (int)System.Math.Round(System.Math.Round(this.Left / 1000.0, accu) * 1000);
        this.Top = (int)System.Math.Round(System.Math.Round(this.Top / 1000.0, accu) * 1000);
        this.Bottom = (int)System.Math.Round(System.Math.Round(this.Bottom / 1000.0, accu) * 1000);
    }
    /// <summary>
    /// Returns a copy with all coordinates divided by 1000
    /// </summary>
    public IntRect ToPoints()
    {
        IntRect res = this;
        // Integer division truncates toward zero. Example: -1500 becomes -1.
        res.Right = res.Right / 1000;
        res.Left = res.Left / 1000;
        res.Top = res.Top / 1000;
        res.Bottom = res.Bottom / 1000;
        return res;
    }
};
/// <summary>
/// Rectangle with float coordinates
/// </summary>
internal struct FloatRect
{
    public float Left;
    public float Top;
    public float Right;
    public float Bottom;
    /// <summary>
    /// Returns the width of the rectangle
    /// </summary>
    /// <returns></returns>
    public float Width()
    {
        float res = (this.Right - Left);
        return res;
    }
    /// <summary>
    /// Returns the height of the rectangle
    /// </summary>
    /// <returns></returns>
    public float Height()
    {
        return System.Math.Abs(this.Bottom - Top);
    }
    /// <summary>
    /// Returns a copy moved so that left and bottom are 0
    /// </summary>
    /// <returns></returns>
    public FloatRect TranslateToOrigin()
    {
        FloatRect res = this;
        res.Right = res.Right - res.Left;
        res.Left = 0.0f;
        res.Top = res.Top - res.Bottom;
        res.Bottom = 0.0f;
        return res;
    }
    /// <summary>
    /// Reduces the accuracy of the coordinates to the given number of decimals of a thousand
    /// </summary>
    /// <param name="accu"></param>
    public void RoundToPrecision(int accu)
    {
        // Example: accu 1 turns 1234 into 1.2 thousand, which is 1200.
        this.Right = ((float)Math.Round(this.Right / 1000.0f, accu)) * 1000.0f;
        this.Left = ((float)Math.Round(this.Left / 1000.0f, accu)) * 1000.0f;
        this.Top = ((float)Math.Round(this.Top / 1000.0f, accu)) * 1000.0f;
        this.Bottom = ((float)Math.Round(this.Bottom / 1000.0f, accu)) * 1000.0f;
    }
    /// <summary>
    /// Returns a copy with all coordinates divided by 1000
    /// </summary>
    public FloatRect ToPoints()
    {
        FloatRect res = this;
        res.Right = res.Right / 1000.0f;
        res.Left = res.Left / 1000.0f;
        res.Top = res.Top / 1000.0f;
        res.Bottom = res.Bottom / 1000.0f;
        return res;
    }
};

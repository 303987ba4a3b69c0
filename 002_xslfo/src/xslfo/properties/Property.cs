using System;
using System.Globalization;
using torbera.exceptions;
using xslfo;

namespace xslfo.properties
{
    /// <summary>
    /// Typed reads of a property: lengths in millipoints, strings, integers, booleans and colours.
    /// </summary>
    internal abstract partial class Property
    {
        /// <summary>
        /// The kind of value held in _specified
        /// </summary>
        protected PropertyType _type;
        /// <summary>
        /// What a percentage refers to when no content size is given
        /// </summary>
        protected RefersToValue _percentRefersTo;

        /// <summary>
        /// Millipoints per unit.
        /// </summary>
        private const float MpsPerPoint = 1000f;
        private const float MpsPerInch = 72000f;
        private const float MpsPerCm = 72000f / 2.54f;
        private const float MpsPerMm = 72000f / 25.4f;
        private const float MpsPerPica = 12000f;
        /// <summary>
        /// Pixels are taken at 96 per inch.
        /// </summary>
        private const float MpsPerPixel = 750f;
        /// <summary>
        /// Font size used when there is no container to take one from (12pt).
        /// </summary>
        private const float DefaultFontSizeMps = 12000f;

        /// <summary>
        /// Parses the numeric text of a value; a text that is no number gives 0.
        /// </summary>
        internal static float parseNumber(String s)
        {
            if (s == null)
            {
                return 0f;
            }
            double d;
            if (Double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
            {
                return (float)d;
            }
            return 0f;
        }

        /// <summary>
        /// Converts a value in an absolute unit into millipoints. Returns false for types that are
        /// no absolute unit (percent, ems, expressions, strings).
        /// </summary>
        internal static bool toMps(PropertyType type, float value, out float mps)
        {
            switch (type)
            {
                case PropertyType.PTS_TYPE:
                    mps = value * MpsPerPoint;
                    return true;
                case PropertyType.MPS_TYPE:
                    mps = value;
                    return true;
                case PropertyType.CM_TYPE:
                    mps = value * MpsPerCm;
                    return true;
                case PropertyType.MM_TYPE:
                    mps = value * MpsPerMm;
                    return true;
                case PropertyType.INCHES_TYPE:
                    mps = value * MpsPerInch;
                    return true;
                case PropertyType.PICAS_TYPE:
                    mps = value * MpsPerPica;
                    return true;
                case PropertyType.PIXELS_TYPE:
                    mps = value * MpsPerPixel;
                    return true;
            }
            mps = 0f;
            return false;
        }

        /// <summary>
        /// The em reference for properties other than font-size: the font of the object itself.
        /// </summary>
        private FlowObject2 findContainer(FlowObject2 start)
        {
            return start;
        }

        /// <summary>
        /// The size of one em for this property on the given container, in millipoints. A font
        /// size refers to the font of the nearest ancestor with another font size; every other
        /// property to the font of the container itself.
        /// </summary>
        internal float getEmMps(FlowObject2 container)
        {
            FlowObject2 node = findParent(container);
            if (node == null)
            {
                return DefaultFontSizeMps;
            }
            Property fontSize = node.get(FontSizeId);
            if (fontSize == null || fontSize == this)
            {
                return DefaultFontSizeMps;
            }
            return fontSize.getMps(node);
        }

        /// <summary>
        /// The length 100% stands for, in millipoints: the content size given to getMps, else the
        /// reference chosen by setRefersTo, else the one of getPercentageOf.
        /// </summary>
        internal float getPercentBaseMps(FlowObject2 container)
        {
            if (_contentSize != 0)
            {
                return _contentSize;
            }
            switch (_percentRefersTo)
            {
                case RefersToValue.RES_STRUT:
                    return container == null ? 0f : container.area.width;
                case RefersToValue.RES_BEFORE_TOP:
                    return container == null ? 0f : container.area.height;
                case RefersToValue.LineHeight:
                    if (container == null)
                    {
                        return 0f;
                    }
                    return container.get(111).get(283).getMps(container);
                case RefersToValue.ParentWidth:
                    return container == null ? 0f : getPercentageOfWidthOfParent(container).value;
                case RefersToValue.ParentHeight:
                    if (container != null && container.GetParent() is IFlowOwner)
                    {
                        // the height of the region a flow fills, as for widths
                        return getPercentageOfHeightOfParent(container.GetParent()).value;
                    }
                    return container == null ? 0f : getPercentageOfHeightOfParent(container).value;
            }
            if (this is FontSizeProperty)
            {
                // the parent font size, skipping ancestors that share this inherited instance
                return getEmMps(container);
            }
            PercentLength reference = getPercentageOf(container);
            if (reference.which == PercentLength.FONT_SIZE)
            {
                // font sizes are held in points; the root has no parent font and uses the default
                if (reference.value == 0f)
                {
                    return DefaultFontSizeMps;
                }
                return reference.value * MpsPerPoint;
            }
            return reference.value;
        }

        /// <summary>
        /// Returns the value in millipoints, converting from the unit it was specified in.
        /// Percentages refer to the content size passed to getMps(container, contentSize), else to
        /// the reference of the property; ems to the relevant font size; expressions are evaluated.
        /// </summary>
        public virtual int getMps(FlowObject2 container)
        {
            // The content size given to getMps(container, contentSize) is used for this call only.
            try
            {
                return computeMps(container);
            }
            finally
            {
                _contentSize = 0;
            }
        }

        private int computeMps(FlowObject2 container)
        {
            String spec = _specified;
            if (spec == null || isAuto() || isNone() || isNormal())
            {
                return 0;
            }
            float mps;
            switch (_type)
            {
                case PropertyType.EXPRESSION_TYPE:
                    {
                        ExpressionParser parser = new ExpressionParser();
                        return parser.Evaluate(this, container, spec);
                    }
                case PropertyType.PERCENT_TYPE:
                    {
                        float pct = parseNumber(spec);
                        float reference;
                        try
                        {
                            reference = getPercentBaseMps(container);
                        }
                        catch (TORBERAException e)
                        {
                            // a property that takes no percentage: logged, and 0 is used
                            torbera.logging.Logger.getLogger().warning(e.Message);
                            return 0;
                        }
                        return (int)Math.Round(reference * pct / 100f);
                    }
                case PropertyType.EMS_TYPE:
                    {
                        float ems = parseNumber(spec);
                        return (int)Math.Round(ems * getEmMps(container));
                    }
                case PropertyType.MPS_TYPE:
                    return (int)parseNumber(spec);
                case PropertyType.COLOR_TYPE:
                case PropertyType.ENUM_TYPE:
                    warnType("getMps");
                    return 0;
            }
            if (toMps(_type, parseNumber(spec), out mps))
            {
                return (int)Math.Round(mps);
            }
            // Plain numbers and untyped text: a length with a unit suffix is converted, a bare
            // number counts as points ("0" is 0pt).
            if (lengthTextToMps(spec, out mps))
            {
                return (int)Math.Round(mps);
            }
            return (int)Math.Round(parseNumber(spec) * MpsPerPoint);
        }

        /// <summary>
        /// Converts a text such as "12pt" or "2.5cm" into millipoints.
        /// </summary>
        internal static bool lengthTextToMps(String text, out float mps)
        {
            mps = 0f;
            if (text == null || text.Length < 3)
            {
                return false;
            }
            String[] units = { "pt", "px", "cm", "mm", "in", "pc" };
            PropertyType[] types = { PropertyType.PTS_TYPE, PropertyType.PIXELS_TYPE, PropertyType.CM_TYPE, PropertyType.MM_TYPE, PropertyType.INCHES_TYPE, PropertyType.PICAS_TYPE };
            for (int i = 0; i < units.Length; i++)
            {
                if (text.EndsWith(units[i]))
                {
                    return toMps(types[i], parseNumber(text.Substring(0, text.Length - 2)), out mps);
                }
            }
            return false;
        }

        /// <summary>
        /// The value in points, used for font sizes.
        /// </summary>
        public float getPts(FlowObject2 container)
        {
            return getMps(container) / 1000f;
        }

        /// <summary>
        /// The specified text: a keyword, name or URL.
        /// </summary>
        public virtual String getString()
        {
            return _specified;
        }

        /// <summary>
        /// The specified value as an integer. Keywords such as "auto" or "false" give 0; a decimal
        /// value is truncated.
        /// </summary>
        public virtual int getInteger()
        {
            String spec = _specified;
            if (spec == null)
            {
                return 0;
            }
            int i;
            if (Int32.TryParse(spec.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
            {
                return i;
            }
            double d;
            if (Double.TryParse(spec.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
            {
                return (int)d;
            }
            return 0;
        }

        /// <summary>
        /// True when the specified value is the keyword that counts as true for this property.
        /// </summary>
        public bool getBool()
        {
            return getBooleanTrue().Equals(_specified);
        }

        /// <summary>
        /// The colour held by a colour property.
        /// </summary>
        public ColorValue getColor(FlowObject2 container)
        {
            if (_color == null && _type != PropertyType.COLOR_TYPE)
            {
                warnType("getColor");
            }
            return _color;
        }

        /// <summary>
        /// Writes the name and specified value to the log.
        /// </summary>
        public virtual void dumpAttributes()
        {
            torbera.logging.Logger.getLogger().debug(getName() + "=\"" + _specified + "\"");
        }
    }
}

/// <summary>
/// Kind of value a property holds after setSpecified. The numeric values are used directly by
/// callers: 1 plain number, 6 integer, 7 percent, 14 points.
/// </summary>
internal enum PropertyType
{
    NO_TYPE = 0,
    NUMBER_TYPE = 1,
    STRING_TYPE = 2,
    ENUM_TYPE = 3,
    COLOR_TYPE = 4,
    EXPRESSION_TYPE = 5,
    INTEGER_TYPE = 6,
    PERCENT_TYPE = 7,
    MPS_TYPE = 8,
    CM_TYPE = 9,
    MM_TYPE = 10,
    INCHES_TYPE = 11,
    PICAS_TYPE = 12,
    PIXELS_TYPE = 13,
    PTS_TYPE = 14,
    EMS_TYPE = 15
}

/// <summary>
/// What a percentage of a length property refers to when no content size is given.
/// RES_STRUT: the inline size (width) of the container, RES_BEFORE_TOP: its block size (height),
/// LineHeight: the line height of the container; ParentWidth and ParentHeight: the size of the
/// parent of the container.
/// </summary>
internal enum RefersToValue
{
    RES_NONE = 0,
    RES_STRUT = 1,
    RES_BEFORE_TOP = 2,
    LineHeight = 3,
    ParentWidth = 4,
    ParentHeight = 5
}

/// <summary>
/// The keyword a baseline-shift was given as.
/// </summary>
internal enum BaselineShiftKind
{
    Baseline,
    Sub,
    Super
}

/// <summary>
/// Border style keywords.
/// </summary>
internal enum BorderStyle
{
    none,
    hidden,
    dotted,
    dashed,
    solid,
    doubled,
    groove,
    ridge,
    inset,
    outset
}

/// <summary>
/// The four relative sides of a border.
/// </summary>
internal enum BorderSide
{
    Before,
    After,
    Start,
    End
}

/*
 * A layout object placed in one of two coordinate modes. In absolute mode it uses Left, Top, Right
 * and Bottom. In endpoint mode it uses StartLeft, StartTop, EndLeft and EndTop, which
 * positionObjectsOnPage turns into absolute coordinates by adding area._5 and area._6. The
 * factories set the mode, the padding and area.at, and the clipped variants also store a color in
 * dk.cul. The height is the vertical distance between the two corners plus Padding.
 */
using System;

class PositionedArea : LayoutObject, IPositionable
{
    public int StartLeft;

    public int StartTop;

    public int EndLeft;

    public int EndTop;

    public int Left;

    public int Top;

    public int Right;

    public int Bottom;

    /// <summary>
    /// True for objects made by the relative factories. It chooses which coordinate set
    /// recalculateBlockProgressionDimension, positionObjectsOnPage and Shift use.
    /// </summary>
    public Boolean UsesEndpoints;

    /// <summary>
    /// Added once to the height, not to each side.
    /// </summary>
    public int Padding;

    public PositionedArea()
    {
    }

    public static PositionedArea CreateAbsolute(int left, int top, int right, int bottom, int padding, int position)
    {
        PositionedArea result = new PositionedArea();
        result.UsesEndpoints = false;
        result.Left = left;
        result.Right = right;
        result.Top = top;
        result.Bottom = bottom;
        result.Padding = padding;
        result.area.at = position;
        return result;
    }

    public static PositionedArea CreateAbsoluteClipped(int left, int top, int right, int bottom, int padding, int position, ColorValue color)
    {
        PositionedArea result = new PositionedArea();
        result.dk.cul = color;
        result.UsesEndpoints = false;
        result.Left = left;
        result.Right = right;
        result.Top = top;
        result.Bottom = bottom;
        result.Padding = padding;
        result.area.at = position;
        return result;
    }

    public static PositionedArea CreateRelative(int startLeft, int startTop, int endLeft, int endTop, int padding, int position)
    {
        PositionedArea result = new PositionedArea();
        result.UsesEndpoints = true;
        result.StartLeft = startLeft;
        result.EndLeft = endLeft;
        result.StartTop = startTop;
        result.EndTop = endTop;
        result.Padding = padding;
        result.area.at = position;
        return result;
    }

    public static PositionedArea CreateRelativeClipped(int startLeft, int startTop, int endLeft, int endTop, int padding, int position, ColorValue color)
    {
        PositionedArea result = new PositionedArea();
        result.dk.cul = color;
        result.UsesEndpoints = true;
        result.StartLeft = startLeft;
        result.EndLeft = endLeft;
        result.StartTop = startTop;
        result.EndTop = endTop;
        result.Padding = padding;
        result.area.at = position;
        return result;
    }

    public static PositionedArea CreateAbsoluteFromPoints(Point start, Point end, int padding, int position)
    {
        // The start point supplies left and top, and the end point supplies right and bottom.
        PositionedArea result = CreateAbsolute(start.X, start.Y, end.X, end.Y, padding, position);
        return result;
    }

    public static PositionedArea CreateAbsoluteFromPointsClipped(Point start, Point end, int padding, int position, ColorValue color)
    {
        PositionedArea result = CreateAbsoluteClipped(start.X, start.Y, end.X, end.Y, padding, position, color);
        return result;
    }

    public static PositionedArea CreateRelativeFromPoints(Point start, Point end, int padding, int position)
    {
        PositionedArea result = CreateRelative(start.X, start.Y, end.X, end.Y, padding, position);
        return result;
    }

    public override int recalculateBlockProgressionDimension()
    {
        if (UsesEndpoints)
        {
            // For example, StartTop 100, EndTop 400 and Padding 20 give a height of 320. Abs makes
            // the corner order irrelevant.
            area.aq = Math.Abs(StartTop - EndTop);
            area.aq += Padding;
        }
        else
        {
            area.aq = Math.Abs(Top - Bottom);
            area.aq += Padding;
        }
        return area.aq;
    }

    public override void positionObjectsOnPage(PageLayout page)
    {
        // Only endpoint mode is translated; absolute coordinates stay as given. For example,
        // StartLeft 10 with area._5 of 500 gives Left 510.
        if (UsesEndpoints)
        {
            Left = StartLeft + area._5;
            Right = EndLeft + area._5;
            Top = StartTop + area._6;
            Bottom = EndTop + area._6;
        }
    }

    /// <summary>
    /// Moves horizontally only. In endpoint mode it shifts the start and end values, which reach
    /// Left and Right at the next positionObjectsOnPage.
    /// </summary>
    public void Shift(int offset)
    {
        if (UsesEndpoints)
        {
            StartLeft += offset;
            EndLeft += offset;
            return;
        }
        Left += offset;
        Right += offset;
    }

    public AreaWriter getWriter()
    {
        return new _883();
    }

}

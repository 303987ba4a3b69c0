/// <summary>
/// Picks the column-width calculation for a table: the fixed layout when table-layout is "fixed" or
/// when every column has a width, else the automatic layout from the content.
/// </summary>
internal static partial class ColumnWidthCalculatorFactory
{
	public static ColumnWidthCalculator _1(TableArea table)
	{
		if ("fixed".Equals(table.@get(210).getSpecified()))
		{
			return new ColumnWidthCalculator(false);
		}
		int count = table.GetEffectiveColumnCount();
		for (int i = 0; i < count; i++)
		{
			TableColumnArea column = ColumnWidthCalculator.FindColumn(table, i);
			if (column == null || ColumnWidthCalculator.IsAutoWidth(column))
			{
				return new ColumnWidthCalculator(true);
			}
		}
		return new ColumnWidthCalculator(false);
	}
}

/// <summary>
/// Computes the widths of a table's columns (in millipoints) from the table's content width.
/// Fixed layout: column-width lengths and percentages are taken as given, and what is left is
/// shared by the proportional-column-width factors; a column without a width counts as factor 1.
/// Automatic layout: columns without a width (or with a proportional one) share the rest by the
/// longest lines of their cells; when those do not fit, short columns keep their longest line and
/// the others get at least their longest word.
/// </summary>
internal partial class ColumnWidthCalculator
{
	private const short COLUMN_WIDTH = 203;

	private const string PROPORTIONAL = "proportional-column-width(";

	private bool autoLayout;

	public ColumnWidthCalculator(bool autoLayout)
	{
		this.autoLayout = autoLayout;
	}

	/// <summary>
	/// The column whose 0-based number (GetExtent) is the given index, or null.
	/// </summary>
	public static TableColumnArea FindColumn(IColumnSized table, int index)
	{
		ObjectList columns = table.GetPageAncestor();
		if (columns == null)
		{
			return null;
		}
		foreach (TableColumnArea column in columns)
		{
			if (column.GetExtent() == index)
			{
				return column;
			}
		}
		return null;
	}

	public static bool IsAutoWidth(TableColumnArea column)
	{
		if (!column.HasSpecifiedProperty(COLUMN_WIDTH))
		{
			return true;
		}
		string specified = column.@get(COLUMN_WIDTH).getSpecified();
		return specified == null || specified.Trim().Length == 0 || "auto".Equals(specified.Trim());
	}

	/// <summary>
	/// The factor of a proportional-column-width(n) value, or 0 when the value is something else.
	/// </summary>
	private static double GetProportion(TableColumnArea column)
	{
		if (!column.HasSpecifiedProperty(COLUMN_WIDTH))
		{
			return 0;
		}
		string specified = column.@get(COLUMN_WIDTH).getSpecified();
		if (specified == null)
		{
			return 0;
		}
		specified = specified.Trim();
		if (!specified.StartsWith(PROPORTIONAL) || !specified.EndsWith(")"))
		{
			return 0;
		}
		string number = specified.Substring(PROPORTIONAL.Length, specified.Length - PROPORTIONAL.Length - 1).Trim();
		double factor;
		if (!double.TryParse(number, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out factor) || factor < 0)
		{
			torbera.logging.Logger.getLogger().warning("fo:table-column at " + column.GetLocationText() + " has invalid column-width '" + specified + "', using proportional-column-width(1)");
			return 1;
		}
		return factor;
	}

	/// <summary>
	/// A column-width length or percentage resolved against the table width, or -1 when the
	/// width is auto or proportional.
	/// </summary>
	private static int GetFixedWidth(TableColumnArea column, int tableWidth)
	{
		if (IsAutoWidth(column) || GetProportion(column) > 0)
		{
			return -1;
		}
		string specified = column.@get(COLUMN_WIDTH).getSpecified().Trim();
		if (specified.StartsWith(PROPORTIONAL))
		{
			// proportional-column-width(0)
			return 0;
		}
		if (specified.EndsWith("%"))
		{
			double percent;
			if (double.TryParse(specified.Substring(0, specified.Length - 1), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out percent))
			{
				return (int)(tableWidth * percent / 100.0);
			}
		}
		return System.Math.Max(0, column.@get(COLUMN_WIDTH).getMps(column, tableWidth));
	}

	public int[] _1(TableArea table, int tableWidth)
	{
		int count = table.GetEffectiveColumnCount();
		int[] widths = new int[count];
		if (count == 0)
		{
			return widths;
		}
		// Under separate borders the border-separation around the columns is not theirs to share.
		if (!BorderUtil.IsCollapsed(table))
		{
			tableWidth -= BorderUtil.GetInlineBorderSpacing(table) * (count + 1);
		}
		// open marks a column whose width is still to be found; factors holds its share of the rest.
		double[] factors = new double[count];
		bool[] open = new bool[count];
		int fixedTotal = 0;
		for (int i = 0; i < count; i++)
		{
			TableColumnArea column = FindColumn(table, i);
			int width = column == null ? -1 : GetFixedWidth(column, tableWidth);
			if (width >= 0)
			{
				widths[i] = width;
				fixedTotal += width;
			}
			else
			{
				open[i] = true;
				double factor = column == null ? 0 : GetProportion(column);
				factors[i] = factor > 0 ? factor : 1;
			}
		}
		int available = System.Math.Max(0, tableWidth - fixedTotal);
		if (autoLayout)
		{
			SizeFromContent(table, widths, open, available);
		}
		else
		{
			Share(widths, open, factors, available);
		}
		for (int i = 0; i < count; i++)
		{
			TableColumnArea column = FindColumn(table, i);
			if (column != null)
			{
				column.SetStartOffset(widths[i]);
			}
		}
		return widths;
	}

	/// <summary>
	/// Shares the space among the open columns by their factors. The last open column takes the
	/// rounding remainder, so the widths add up to the space exactly.
	/// </summary>
	private static void Share(int[] widths, bool[] open, double[] factors, int available)
	{
		double total = 0;
		int last = -1;
		for (int i = 0; i < widths.Length; i++)
		{
			if (open[i])
			{
				total += factors[i];
				last = i;
			}
		}
		if (last < 0)
		{
			return;
		}
		int given = 0;
		for (int i = 0; i < widths.Length; i++)
		{
			if (!open[i])
			{
				continue;
			}
			if (i == last)
			{
				widths[i] = System.Math.Max(0, available - given);
			}
			else
			{
				widths[i] = total > 0 ? (int)(available * factors[i] / total) : 0;
				given += widths[i];
			}
		}
	}

	/// <summary>
	/// Each open column gets at least its longest word and at most its longest line; when the
	/// longest lines do not all fit, the space between the two is shared in proportion.
	/// </summary>
	private void SizeFromContent(TableArea table, int[] widths, bool[] open, int available)
	{
		int count = widths.Length;
		int[] minimum = new int[count];
		int[] maximum = new int[count];
		ObjectList groups = new ObjectList();
		if (table.GetHeader() != null)
		{
			groups.Add(table.GetHeader());
		}
		foreach (TableBody body in table.GetBodies())
		{
			groups.Add(body);
		}
		if (table.GetFooter() != null)
		{
			groups.Add(table.GetFooter());
		}
		foreach (TableBody group in groups)
		{
			int rowsSeen = 0;
			for (RowNode node = group.GetRowGroup().GetHeadNode(); node != null; node = node.Next)
			{
				if (rowsSeen++ > xslfo.UserAgent.MaxRowsToConsiderForLayout)
				{
					break;
				}
				foreach (TableCell cell in node.Row.GetCells())
				{
					MeasureCell(cell, widths, minimum, maximum, open);
				}
			}
		}
		int minTotal = 0;
		int maxTotal = 0;
		for (int i = 0; i < count; i++)
		{
			if (open[i])
			{
				minTotal += minimum[i];
				maxTotal += maximum[i];
			}
		}
		// The line lengths are estimates (a character counts one em), so they are used as
		// proportions: the columns always fill the table.
		bool fill = true;
		if (minTotal < available && maxTotal > available)
		{
			ShareByContent(widths, open, minimum, maximum, available);
		}
		else
		{
			for (int i = 0; i < count; i++)
			{
				if (!open[i])
				{
					continue;
				}
				if (maxTotal <= available)
				{
					widths[i] = maximum[i];
					if (fill && maxTotal > 0)
					{
						widths[i] += (int)((long)(available - maxTotal) * maximum[i] / maxTotal);
					}
				}
				else
				{
					widths[i] = minimum[i];
				}
			}
		}
		int openCount = 0;
		int openTotal = 0;
		for (int i = 0; i < count; i++)
		{
			if (open[i])
			{
				openCount++;
				openTotal += widths[i];
			}
		}
		// When the open columns have no content to measure, they share the space equally.
		if (openTotal == 0 && openCount > 0)
		{
			for (int i = 0; i < count; i++)
			{
				if (open[i])
				{
					widths[i] = available / openCount;
				}
			}
		}
	}

	/// <summary>
	/// The longest lines do not all fit. A column whose longest line is within its share of the
	/// space keeps it whole, so short columns are not squeezed; the other columns share what is
	/// left between their longest words and their longest lines.
	/// </summary>
	private static void ShareByContent(int[] widths, bool[] open, int[] minimum, int[] maximum, int available)
	{
		int count = widths.Length;
		bool[] pending = new bool[count];
		for (int i = 0; i < count; i++)
		{
			pending[i] = open[i];
		}
		int remaining = available;
		bool changed = true;
		while (changed)
		{
			changed = false;
			long maxPending = 0;
			for (int i = 0; i < count; i++)
			{
				if (pending[i])
				{
					maxPending += maximum[i];
				}
			}
			if (maxPending == 0)
			{
				break;
			}
			for (int i = 0; i < count; i++)
			{
				if (pending[i] && maximum[i] <= remaining / CountPending(pending))
				{
					widths[i] = maximum[i];
					remaining -= maximum[i];
					pending[i] = false;
					changed = true;
				}
			}
		}
		int minPending = 0;
		int maxRest = 0;
		for (int i = 0; i < count; i++)
		{
			if (pending[i])
			{
				minPending += minimum[i];
				maxRest += maximum[i];
			}
		}
		for (int i = 0; i < count; i++)
		{
			if (!pending[i])
			{
				continue;
			}
			if (maxRest - minPending > 0 && remaining > minPending)
			{
				widths[i] = minimum[i] + (int)((long)(remaining - minPending) * (maximum[i] - minimum[i]) / (maxRest - minPending));
			}
			else
			{
				widths[i] = minimum[i];
			}
		}
	}

	private static int CountPending(bool[] pending)
	{
		int n = 0;
		for (int i = 0; i < pending.Length; i++)
		{
			if (pending[i])
			{
				n++;
			}
		}
		return System.Math.Max(1, n);
	}

	/// <summary>
	/// A cell spanning several columns spreads what it needs beyond their present sizes (fixed
	/// columns count with their width) evenly over its open columns.
	/// </summary>
	private static void MeasureCell(TableCell cell, int[] widths, int[] minimum, int[] maximum, bool[] open)
	{
		LineLengthStats stats = new LineLengthStats();
		cell.getLengthOfLongestLineForTableAutoFormat(stats);
		int extra = cell.GetTotalInlineSpace();
		int needMin = stats.minLength + extra;
		int needMax = System.Math.Max(stats.maxLength, stats.minLength) + extra;
		int first = cell.GetRowIndex();
		int last = System.Math.Min(cell.InheritPageSequenceValue(), minimum.Length - 1);
		if (first < 0 || first > last)
		{
			return;
		}
		int openColumns = 0;
		for (int i = first; i <= last; i++)
		{
			if (open[i])
			{
				openColumns++;
			}
			else
			{
				needMin -= widths[i];
				needMax -= widths[i];
			}
		}
		if (openColumns == 0)
		{
			return;
		}
		int haveMin = 0;
		int haveMax = 0;
		for (int i = first; i <= last; i++)
		{
			if (open[i])
			{
				haveMin += minimum[i];
				haveMax += maximum[i];
			}
		}
		int addMin = System.Math.Max(0, needMin - haveMin) / openColumns;
		int addMax = System.Math.Max(0, needMax - haveMax) / openColumns;
		for (int i = first; i <= last; i++)
		{
			if (open[i])
			{
				minimum[i] += addMin;
				maximum[i] = System.Math.Max(maximum[i] + addMax, minimum[i]);
			}
		}
	}
}

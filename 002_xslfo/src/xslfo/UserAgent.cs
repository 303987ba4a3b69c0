namespace xslfo
{
	/// <summary>
	/// Settings of the formatter, read while a document is formatted. Set them before calling
	/// FODocument.generate.
	/// </summary>
	public static partial class UserAgent
	{
		// base URIs used when the input gives none
		public static string BaseURI_XML = null;
		public static string BaseURI_XSL = null;

		public static string DefaultFontFamily = "Helvetica";

		// page size used when a page master gives none
		public static string PageHeight = "297mm";
		public static string PageWidth = "210mm";

		public static string LineHeightNormal = "1.2em";
		public static string BaselineShiftSub = "-0.33em";
		public static string BaselineShiftSuper = "0.33em";

		// absolute font sizes, and the factors of the relative ones
		public static string XX_Small = "7pt";
		public static string X_Small = "8.3pt";
		public static string Small = "10pt";
		public static string Medium = "12pt";
		public static string Large = "14.4pt";
		public static string X_Large = "17.3pt";
		public static string XX_Large = "20.7pt";
		public static string Smaller = "0.8333em";
		public static string Larger = "1.2em";

		public static bool DisableImageCaching = false;
		public static bool UseFootnotes = false;
		public static bool SuppressUnknownAttributeError = false;
		public static bool AllowPaddingOnRegions = false;
		public static bool PreferCSS = false;
		public static bool OverflowIsVisible = true;
		public static bool LogOverflow = false;
		public static bool DisableBorderResolution = false;
		public static bool DisableKerning = false;
		public static bool DisableBIDI = false;
		public static bool AllowNegativeLeading = false;
		public static bool ExpandLastCellOfFixedHeightTable = false;
		public static bool PNGStripAlphaBits = false;
		public static bool ConvertPNGToJPEG = false;

		// a top-level block estimated deeper than this (points) is rendered before the page sequence ends
		public static int EstimatedDepthBeforeRenderingPts = 10000;
		public static int MaxRowsInTableBeforeRendering = 1000;
		public static int MaxRowsToConsiderForLayout = 100;
		// milliseconds
		public static int WebRequestTimeout = 30000;
		public static int DecimalsOnRGBColor = 3;

		public static char LeaderDot = '.';
		// distance between leader dots, as a multiple of the dot's width
		public static float LeaderDotSpacing = 1.0f;
		public static float JustificationPercentAllocatedToSpaces = 100f;
		public static float FootnoteMaxPercentageOfPageWhichCanBeEmpty = 50f;
	}
}

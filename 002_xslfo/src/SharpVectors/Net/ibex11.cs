using System;
using System.IO;
using System.Collections;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.Drawing;




using System.Reflection;

/// <summary>
/// Names used in pdf documents. No attempt has been made to support all possible values
/// </summary>
internal class PdfNames {
	/// A
	public static readonly PdfName ActionShort = new PdfName("A");
	/// AA
	public static readonly PdfName AdditionalActions = new PdfName("AA");
	/// Author
	public static readonly PdfName Author = new PdfName("Author");
	/// Annot
	public static readonly PdfName Annotation = new PdfName("Annot");
	/// Annots
	public static readonly PdfName Annotations = new PdfName("Annots");
	/// AntiAlias
	public static readonly PdfName AntiAlias = new PdfName("AntiAlias");
	/// Action
	public static readonly PdfName Action = new PdfName("Action");
	/// B
	public static readonly PdfName KeyB = new PdfName("B");
	/// Border
	public static readonly PdfName Border = new PdfName("Border");
	/// Bounds
	public static readonly PdfName Bounds = new PdfName("Bounds");
	/// BaseFont
	public static readonly PdfName BaseFont = new PdfName("BaseFont");
	/// BBox
	public static readonly PdfName BBox = new PdfName("BBox");
	/// BitsPerComponent
	public static readonly PdfName BitsPerComponent = new PdfName("BitsPerComponent");
	/// Catalog
	public static readonly PdfName Catalog = new PdfName("Catalog");
	/// CA
	public static readonly PdfName StrokeOpacity = new PdfName("CA");
	/// ca
	public static readonly PdfName FillOpacity = new PdfName("ca");
	/// C0
	public static readonly PdfName FunctionC0 = new PdfName("C0");
	/// C1
	public static readonly PdfName FunctionC1 = new PdfName("C1");
	/// CapHeight
	public static readonly PdfName CapHeight = new PdfName("CapHeight");
	/// ColorSpace
	public static readonly PdfName ColorSpace = new PdfName("ColorSpace");
	/// Contents
	public static readonly PdfName Contents = new PdfName("Contents");
	/// Count
	public static readonly PdfName Count = new PdfName("Count");
	/// Creator
	public static readonly PdfName Creator = new PdfName("Creator");
	/// Coords
	public static readonly PdfName Coords = new PdfName("Coords");
	/// CreationDate
	public static readonly PdfName CreationDate = new PdfName("CreationDate");
	/// CIDSystemInfo
	public static readonly PdfName CIDSystemInfo = new PdfName("CIDSystemInfo");
	/// CIDFontType2
	public static readonly PdfName CIDFontType2 = new PdfName("CIDFontType2");
	/// CIDToGIDMap
	public static readonly PdfName CIDToGIDMap = new PdfName("CIDToGIDMap");
	/// D
	public static readonly PdfName KeyD = new PdfName("D");
	/// DestOutputProfile
	public static readonly PdfName DestOutputProfile = new PdfName("DestOutputProfile");
	/// DCTDecode
	public static readonly PdfName DCTDecode = new PdfName("DCTDecode");
	/// Decode
	public static readonly PdfName Decode = new PdfName("Decode");
	/// DecodeParms
	public static readonly PdfName DecodeParms = new PdfName("DecodeParms");
	/// Descent
	public static readonly PdfName Descent = new PdfName("Descent");
	/// DeviceCMYK
	public static readonly PdfName DeviceCMYK = new PdfName("DeviceCMYK");
	/// DeviceGray
	public static readonly PdfName DeviceGray = new PdfName("DeviceGray");
	/// DeviceRGB
	public static readonly PdfName DeviceRGB = new PdfName("DeviceRGB");
	/// Dest
	public static readonly PdfName Dest = new PdfName("Dest");
	/// Dests
	public static readonly PdfName Dests = new PdfName("Dests");
	/// DW
	public static readonly PdfName DefaultWidth = new PdfName("DW");
	/// DescendantFonts
	public static readonly PdfName DescendantFonts = new PdfName("DescendantFonts");
	/// Encoding
	public static readonly PdfName Encoding = new PdfName("Encoding");
	/// Encode
	public static readonly PdfName Encode = new PdfName("Encode");
	/// Encrypt
	public static readonly PdfName Encrypt = new PdfName("Encrypt");
	/// ExtGState
	public static readonly PdfName ExtGState = new PdfName("ExtGState");
	/// Extend
	public static readonly PdfName Extend = new PdfName("Extend");
	/// Flags
	public static readonly PdfName Flags = new PdfName("Flags");
	/// FlateDecode
	public static readonly PdfName FlateDecode = new PdfName("FlateDecode");
	/// Fit
	public static readonly PdfName Fit = new PdfName("Fit");
	/// Filter
	public static readonly PdfName Filter = new PdfName("Filter");
	/// Filespec
	public static readonly PdfName Filespec = new PdfName("Filespec");
	/// Font
	public static readonly PdfName Font = new PdfName("Font");
	/// FontBBox
	public static readonly PdfName FontBBox = new PdfName("FontBBox");
	/// FontDescriptor
	public static readonly PdfName FontDescriptor = new PdfName("FontDescriptor");
	/// FontFile2
	public static readonly PdfName FontFile2 = new PdfName("FontFile2");
	/// FontName
	public static readonly PdfName FontName = new PdfName("FontName");
	/// Form
	public static readonly PdfName Form = new PdfName("Form");
	/// FirstChar
	public static readonly PdfName FirstChar = new PdfName("FirstChar");
	/// First
	public static readonly PdfName First = new PdfName("First");
	/// GoTo
	public static readonly PdfName GoTo = new PdfName("GoTo");
	/// GTS_PDFX
	public static readonly PdfName GtsPdfx = new PdfName("GTS_PDFX");
	/// GTS_PDFXVersion
	public static readonly PdfName GtsPdfxVersion = new PdfName("GTS_PDFXVersion");
	/// GoToR
	public static readonly PdfName GoToR = new PdfName("GoToR");
	/// GS1
	public static readonly PdfName GS1 = new PdfName("GS1");
	/// Height
	public static readonly PdfName Height = new PdfName("Height");
	/// ItalicAngle
	public static readonly PdfName ItalicAngle = new PdfName("ItalicAngle");
	/// Image
	public static readonly PdfName Image = new PdfName("Image");
	/// I
	public static readonly PdfName KeyI = new PdfName("I");
	/// Indexed
	public static readonly PdfName Indexed = new PdfName("Indexed");
	/// Info
	public static readonly PdfName Info = new PdfName("Info");
	/// ImageC
	public static readonly PdfName ImageC = new PdfName("ImageC");
	/// ImageB
	public static readonly PdfName ImageB = new PdfName("ImageB");
	/// ImageI
	public static readonly PdfName ImageI = new PdfName("ImageI");
	/// Identity-H
	public static readonly PdfName IdentityH = new PdfName("Identity-H");
	/// Identity
	public static readonly PdfName Identity = new PdfName("Identity");
	/// ID
	public static readonly PdfName ID = new PdfName("ID");
	/// Kids
	public static readonly PdfName Kids = new PdfName("Kids");
	/// K
	public static readonly PdfName KeyK = new PdfName("K");
	/// Keywords
	public static readonly PdfName Keywords = new PdfName("Keywords");
	/// JavaScript
	public static readonly PdfName JavaScript = new PdfName("JavaScript");
	/// JS
	public static readonly PdfName JS = new PdfName("JS");
	/// Length
	public static readonly PdfName Length = new PdfName("Length");
	/// Length1
	public static readonly PdfName Length1 = new PdfName("Length1");
	/// LZWDecode
	public static readonly PdfName LZWDecode = new PdfName("LZWDecode");
	/// LastChar
	public static readonly PdfName LastChar = new PdfName("LastChar");
	/// Last
	public static readonly PdfName Last = new PdfName("Last");
	/// Launch
	public static readonly PdfName Launch = new PdfName("Launch");
        /// LC
	public static readonly PdfName LC = new PdfName("LC");
        /// LJ
	public static readonly PdfName LJ = new PdfName("LJ");        
	/// Link
	public static readonly PdfName Link = new PdfName("Link");
	/// MediaBox
	public static readonly PdfName MediaBox = new PdfName("MediaBox");
	/// TrimBox
	public static readonly PdfName TrimBox = new PdfName("TrimBox");
	/// Name
	public static readonly PdfName Name = new PdfName("Name");
	/// Next
	public static readonly PdfName Next = new PdfName("Next");
	/// Names
	public static readonly PdfName Names = new PdfName("Names");
	/// Outlines
	public static readonly PdfName Outlines = new PdfName("Outlines");
	/// OutputIntent
	public static readonly PdfName OutputIntent = new PdfName("OutputIntent");
	/// OutputIntents
	public static readonly PdfName OutputIntents = new PdfName("OutputIntents");
	/// OutputConditionIdentifier
	public static readonly PdfName OutputConditionIdentifier = new PdfName("OutputConditionIdentifier");
	/// OutputCondition
	public static readonly PdfName OutputCondition = new PdfName("OutputCondition");
	/// Ordering
	public static readonly PdfName Ordering = new PdfName("Ordering");
	/// O
	public static readonly PdfName KeyO = new PdfName("O");
	/// Parent
	public static readonly PdfName Parent = new PdfName("Parent");
	/// Pattern
	public static readonly PdfName Pattern = new PdfName("Pattern");
	/// PatternType
	public static readonly PdfName PatternType = new PdfName("PatternType");
	/// PaintType
	public static readonly PdfName PaintType = new PdfName("PaintType");
	/// Page
	public static readonly PdfName Page = new PdfName("Page");
	/// Producer
	public static readonly PdfName Producer = new PdfName("Producer");
	/// Pages
	public static readonly PdfName Pages = new PdfName("Pages");
	/// Prev
	public static readonly PdfName Prev = new PdfName("Prev");
	/// ProcSet
	public static readonly PdfName ProcSet = new PdfName("ProcSet");
	/// PDF
	public static readonly PdfName PDF = new PdfName("PDF");
	/// P
	public static readonly PdfName KeyP = new PdfName("P");
	/// PageMode
	public static readonly PdfName PageMode = new PdfName("PageMode");
	/// Q
	public static readonly PdfName KeyQ = new PdfName("Q");
	/// Resources
	public static readonly PdfName Resources = new PdfName("Resources");
	/// Root
	public static readonly PdfName Root = new PdfName("Root");
	/// Rect
	public static readonly PdfName Rect = new PdfName("Rect");
	/// Registry
	public static readonly PdfName Registry = new PdfName("Registry");
	/// RegistryName
	public static readonly PdfName RegistryName = new PdfName("RegistryName");
	/// R
	public static readonly PdfName KeyR = new PdfName("R");
	/// Range
	public static readonly PdfName Range = new PdfName("Range");
	/// Size
	public static readonly PdfName Size = new PdfName("Size");
	/// StemV
	public static readonly PdfName StemV = new PdfName("StemV");
	/// Subtype
	public static readonly PdfName Subtype = new PdfName("Subtype");
	/// Subject
	public static readonly PdfName Subject = new PdfName("Subject");
	/// Supplement
	public static readonly PdfName Supplement = new PdfName("Supplement");
	/// S
	public static readonly PdfName KeyS = new PdfName("S");
	/// SA
	public static readonly PdfName SA = new PdfName("SA");
	/// Shading
	public static readonly PdfName Shading = new PdfName("Shading");
	/// ShadingType
	public static readonly PdfName ShadingType = new PdfName("ShadingType");
	/// TrueType
	public static readonly PdfName TrueType = new PdfName("TrueType");
	/// T
	public static readonly PdfName KeyT = new PdfName("T");
	/// TilingType
	public static readonly PdfName TilingType = new PdfName("TilingType");
	/// Type
	public static readonly PdfName Type = new PdfName("Type");
	/// Type0
	public static readonly PdfName Type0 = new PdfName("Type0");
	/// Type1
	public static readonly PdfName Type1 = new PdfName("Type1");
	/// Title
	public static readonly PdfName Title = new PdfName("Title");
	/// Text
	public static readonly PdfName Text = new PdfName("Text");
	/// ToUnicode
	public static readonly PdfName ToUnicode = new PdfName("ToUnicode");
	/// Trapped
	public static readonly PdfName Trapped = new PdfName("Trapped");
	/// UseOutlines
	public static readonly PdfName UseOutlines = new PdfName("UseOutlines");
	/// UseNone
	public static readonly PdfName UseNone = new PdfName("UseNone");
	/// UseThumbs
	public static readonly PdfName UseThumbs = new PdfName("UseThumbs");
	/// FullScreen
	public static readonly PdfName FullScreen = new PdfName("FullScreen");
	/// Function
	public static readonly PdfName Function = new PdfName("Function");
	/// Functions
	public static readonly PdfName Functions = new PdfName("Functions");
	/// FunctionType
	public static readonly PdfName FunctionType = new PdfName("FunctionType");
	/// False
	public static readonly PdfName False = new PdfName("False");
	/// URI
	public static readonly PdfName URI = new PdfName("URI");
	/// U
	public static readonly PdfName KeyU = new PdfName("U");
	/// V
	public static readonly PdfName KeyV = new PdfName("V");
    /// VerticesPerRow
	public static readonly PdfName VerticesPerRow = new PdfName("VerticesPerRow");
	/// WinAnsiEncoding
	public static readonly PdfName WinAnsiEncoding = new PdfName("WinAnsiEncoding");
	/// Width
	public static readonly PdfName Width = new PdfName("Width");
	/// Widths
	public static readonly PdfName Widths = new PdfName("Widths");
	/// W
	public static readonly PdfName KeyW = new PdfName("W");
	/// WinAnsiEncoding
	public static readonly PdfName WinAnsiEncodingName = new PdfName("WinAnsiEncoding");
	/// XObject
	public static readonly PdfName XObject = new PdfName("XObject");
	/// XYZ
	public static readonly PdfName XYZ = new PdfName("XYZ");
	/// XObject
	public static readonly PdfName XObjectResource = new PdfName("XObject");
	/// XUID
	public static readonly PdfName XUID = new PdfName("XUID");
	/// XStep
	public static readonly PdfName XStep = new PdfName("XStep");
	/// Interpolate
	public static readonly PdfName Interpolate = new PdfName("Interpolate");
	/// AcroForm
	public static readonly PdfName AcroForm = new PdfName("AcroForm");
    /// AS
	public static readonly PdfName AS = new PdfName("AS");
    /// Fields
	public static readonly PdfName Fields = new PdfName("Fields");
	/// NeedAppearances
	public static readonly PdfName NeedAppearances = new PdfName("NeedAppearances");
	/// SigFlags
	public static readonly PdfName SigFlags = new PdfName("SigFlags");
	/// Sig
	public static readonly PdfName Sig = new PdfName("Sig");
	/// FT
	public static readonly PdfName FT = new PdfName("FT");
	/// Tx
	public static readonly PdfName Tx = new PdfName("Tx");
	/// Btn
	public static readonly PdfName Btn = new PdfName("Btn");
    /// Ch
	public static readonly PdfName Ch = new PdfName("Ch");
	/// DR
	public static readonly PdfName DR = new PdfName("DR");
	/// DA
	public static readonly PdfName DA = new PdfName("DA");
	/// Domain
	public static readonly PdfName Domain = new PdfName("Domain");
	/// MaxLen
	public static readonly PdfName MaxLen = new PdfName("MaxLen");
	/// Mask
	public static readonly PdfName Mask = new PdfName("Mask");
	/// Matrix
	public static readonly PdfName Matrix = new PdfName("Matrix");
	/// ModDate
	public static readonly PdfName ModDate = new PdfName("ModDate");
	/// AP
	public static readonly PdfName AP = new PdfName("AP");
	/// N
	public static readonly PdfName N = new PdfName("N");
	/// None
	public static readonly PdfName None = new PdfName("None");
	/// Widget
	public static readonly PdfName Widget = new PdfName("Widget");
	/// MK
	public static readonly PdfName MK = new PdfName("MK");
	/// BC
	public static readonly PdfName BC = new PdfName("BC");
	/// Base
	public static readonly PdfName Base = new PdfName("Base");
	/// Background
	public static readonly PdfName Background = new PdfName("Background");
	/// BG
	public static readonly PdfName BG = new PdfName("BG");
  /// BitsPerSample
	public static readonly PdfName BitsPerSample = new PdfName("BitsPerSample");
	/// BitsPerCoordinate
	public static readonly PdfName BitsPerCoordinate = new PdfName("BitsPerCoordinate");
	/// BitsPerComponent
	public static readonly PdfName ShadingBitsPerComponent = new PdfName("BitsPerComponent");
	/// BitsPerFlag
	public static readonly PdfName BitsPerFlag = new PdfName("BitsPerFlag");
	/// BS
	public static readonly PdfName BS = new PdfName("BS");
	/// F
	public static readonly PdfName F = new PdfName("F");
	/// TU
	public static readonly PdfName TU = new PdfName("TU");
	/// Ff
	public static readonly PdfName Ff = new PdfName("Ff");
	/// Yes
	public static readonly PdfName Yes = new PdfName("Yes");
	/// Off
	public static readonly PdfName Off = new PdfName("Off");
	/// SubmitForm
	public static readonly PdfName SubmitForm = new PdfName("SubmitForm");
	/// ResetForm
	public static readonly PdfName ResetForm = new PdfName("ResetForm");
	/// URL
	public static readonly PdfName URL = new PdfName("URL");
	/// FS
	public static readonly PdfName FS = new PdfName("FS");
	/// Opt
	public static readonly PdfName Opt = new PdfName("Opt");
    /// BS
	public static readonly PdfName BorderStyleDict = new PdfName("BS");
	/// S
	public static readonly PdfName KeySAlt1 = new PdfName("S");
	/// S
	public static readonly PdfName KeySAlt2 = new PdfName("S");
	/// W
	public static readonly PdfName KeyWAlt = new PdfName("W");
	/// DV
	public static readonly PdfName DV = new PdfName("DV");

    // filter parms
	/// Columns
	public static readonly PdfName Columns = new PdfName("Columns");
	/// Predictor
	public static readonly PdfName Predictor = new PdfName("Predictor");
	/// Colors
	public static readonly PdfName Colors = new PdfName("Colors");
	/// ORDER
	public static readonly PdfName Order = new PdfName("ORDER");
	/// YStep
	public static readonly PdfName YStep = new PdfName("YStep");

	// Short names of PdfNames fields: _N is the N-th declared field.
	public static PdfName _12 { get { return BBox; } }
	public static PdfName _52 { get { return Font; } }
	public static PdfName _57 { get { return Form; } }
	public static PdfName _71 { get { return ImageC; } }
	public static PdfName _72 { get { return ImageB; } }
	public static PdfName _73 { get { return ImageI; } }
	public static PdfName _82 { get { return Length; } }
	public static PdfName _111 { get { return ProcSet; } }
	public static PdfName _116 { get { return Resources; } }
	public static PdfName _125 { get { return Subtype; } }
	/// D: the destinations array of a name tree entry
	public static PdfName Destinations { get { return KeyD; } }
}

class PdfStringValue
{
    public String Value = null;
}

internal class PropertyMaker{
	
	private static readonly object[] _emptyPropertyArray = new object[] {};
	
	private static bool initialising = false;
	
	private static readonly RegexPattern xmlnsPattern = new RegexPattern(@"^xmlns:");
	
	private static readonly PropertyMaker instance = new PropertyMaker();
	
	public static PropertyMaker GetInstance()
	{
		return instance;
	}
	
	/// <summary>
	/// Returns true only while the static constructor is marking properties read-only; at any other
	/// time it returns false.
	/// </summary>
	public static bool IsInitialised()
	{
	    return initialising;
	}
	
	// StaticConstructor
	static PropertyMaker()
{
		new PropertyRegistry();
		// Initialising is true only while MarkPropertiesReadOnly runs inside this static
		// constructor, and false again afterwards. The registry instance above is discarded; it is
		// created only so that its constructor runs before the properties are marked read-only.
		initialising = true;
		PropertyRegistry.MarkPropertiesReadOnly();
		initialising = false;
}
	
	
	/// <summary>
	/// Returns the shared instance from PropertyInstances when there is one, without initialising
	/// it again, so callers must not modify it. Otherwise a new property is built with the
	/// parameterless constructor. A missing constructor, a thrown exception or an object that is
	/// not a Property all give null.
	/// </summary>
	public xslfo.properties.Property CreateProperty(int propertyId)
	{
		xslfo.properties.Property result = PropertyRegistry.PropertyInstances[propertyId];
		if (result != null)
		{
			return result;
		}
		
		System.Reflection.ConstructorInfo constructor = PropertyRegistry.PropertyConstructors[propertyId];
		if (constructor == null)
		{
			return null;
		}
		try
		{
			Object o = constructor.Invoke(_emptyPropertyArray);
			if (o is xslfo.properties.Property)
			{
				result = (xslfo.properties.Property) o;
			}
			else
			{
				result = null;
			}
		}
		catch (System.Exception)
		{
			result = null;
		}
		
		if (result != null)
		{
			result.initialise();
		}
		return result;
	}
	
	public void ApplyRealProperties(RenderContext context, FlowObject2 owner, int propertyId, System.String value)
	{
		// A handler already held by the context is reused; otherwise one is built from the
		// registry constructor for this call. A missing constructor, a thrown exception or a
		// failed cast means the value is silently ignored.
		ShorthandPropertyHandler ipi_constructor = context.duq(propertyId);
		if (ipi_constructor == null)
		{
			// the ipi_constructor isn't in existence yet
			// so create it.
			System.Reflection.ConstructorInfo constructor = PropertyRegistry.PropertyConstructors[propertyId];
			if (constructor == null)
			{
				return;
			}
			try
			{
				ipi_constructor = (ShorthandPropertyHandler) constructor.Invoke(_emptyPropertyArray);
			}
			catch (System.Exception)
			{
			}
		}
		if (ipi_constructor != null)
		{
			ipi_constructor.createRealProperties(context, owner, value);
		}
	}
	
	
	public xslfo.properties.Property CreateSpecifiedProperty(RenderContext context, int propertyId, System.String value)
	{
		xslfo.properties.Property property = CreateProperty(propertyId);
		if (property != null)
		{
			// CreateProperty returns the shared registry instance when one exists. This reference
			// check catches that case and swaps in a fresh, writable property before setSpecified.
			// Otherwise the specified value would be written into the instance that every caller
			// shares.
			if ((System.Object) property == (System.Object) PropertyRegistry.PropertyInstances[propertyId])
			{
				property = CreateNewProperty(propertyId);
				
				property.setReadOnly(false);
			}
			// "inherit" is kept as it is: ResolveProperty walks up to the parent's value
			if ("inherit".Equals(value))
			{
				property.setSpecifiedInBaseOnly(value);
				return property;
			}
			property.setSpecified(value);
		}
		return property;
	}
	
	/// method used to get the class that creates
	/// the indicted property. When it is set to readonly, this class is used to create the property.
	public xslfo.properties.Property CreateLoggedProperty(int propertyId)
	{
		// Same lookup as CreateProperty, except that a missing constructor is logged as an
		// unsupported attribute. A constructor that throws, or returns something that is not a
		// Property, gives null without a log entry.
		xslfo.properties.Property result = PropertyRegistry.PropertyInstances[propertyId];
		if (result != null)
		{
			return result;
		}

		System.Reflection.ConstructorInfo constructor = PropertyRegistry.PropertyConstructors[propertyId];
		if (constructor == null)
		{
			// The range check protects only the name lookup for the log message.
			if (propertyId >= 0 && propertyId < PropertyRegistry.PropertyNames.Length)
			{
				torbera.logging.Logger.getLogger().severe("The attribute '" + PropertyRegistry.PropertyNames[propertyId] + "' is not supported");
			}
			return null;
		}
		System.Object[] params_Renamed = new object[0];
		xslfo.properties.Property p = null;
		try
		{
			p = (xslfo.properties.Property) constructor.Invoke(params_Renamed);
		}
		catch (System.Exception)
		{
		}

		if (p != null)
		{
			p.initialise();
		}
		return p;
	}

	/// this method is used for the condition when a valid readonly property doesn't exist
	/// so we need an actual property and create it
	public xslfo.properties.Property CreateNewProperty(int propertyId)
	{
		// Always builds a fresh property and never returns the shared instance from
		// PropertyInstances.
		xslfo.properties.Property result = null;
		
		System.Reflection.ConstructorInfo constructor = PropertyRegistry.PropertyConstructors[propertyId];
		if (constructor == null)
		{
			if (propertyId >= 0 && propertyId < PropertyRegistry.PropertyNames.Length)
			{
				torbera.logging.Logger.getLogger().severe("The attribute '" + PropertyRegistry.PropertyNames[propertyId] + "' is not supported");
			}
			return null;
		}
		System.Object[] params_Renamed = new object[0];
		try
		{
			result = (xslfo.properties.Property) constructor.Invoke(params_Renamed);
		}
		catch (System.Exception)
		{
		}

		if (result != null)
		{
			result.initialise();
		}
		return result;
	}
	
	
	// this method is used for the condition when a readonly attribut set is invalid
	public xslfo.properties.Property InstantiateProperty(int propertyId)
	{
		// Builds a fresh property the same way as CreateNewProperty, ignoring any shared instance.
		xslfo.properties.Property result = null;
		
		
		System.Reflection.ConstructorInfo constructor = PropertyRegistry.PropertyConstructors[propertyId];
		if (constructor == null)
		{
			if (propertyId >= 0 && propertyId < PropertyRegistry.PropertyNames.Length)
			{
				torbera.logging.Logger.getLogger().severe("The attribute '" + PropertyRegistry.PropertyNames[propertyId] + "' is not supported");
			}
			return null;
		}
		System.Object[] params_Renamed = new object[0];
		try
		{
			result = (xslfo.properties.Property) constructor.Invoke(params_Renamed);
		}
		catch (System.Exception)
		{
		}

		if (result != null)
		{
			result.initialise();
		}
		return result;
	}

    // Short names of the PropertyMaker entry points used by the FO tree and the registry.
    /// <summary>
    /// The shared instance (GetInstance).
    /// </summary>
    public static PropertyMaker _1()
    {
        return GetInstance();
    }

    /// <summary>
    /// A new property set to the value (CreateSpecifiedProperty).
    /// </summary>
    public xslfo.properties.Property _1(RenderContext context, int propertyId, string value)
    {
        return CreateSpecifiedProperty(context, propertyId, value);
    }

    /// <summary>
    /// Expands a shorthand onto its owner (ApplyRealProperties).
    /// </summary>
    public void _1(RenderContext context, FlowObject2 owner, int propertyId, string value)
    {
        ApplyRealProperties(context, owner, propertyId, value);
    }

    /// <summary>
    /// The initial value: the shared read-only instance when there is one (CreateLoggedProperty).
    /// </summary>
    public xslfo.properties.Property _2(int propertyId)
    {
        return CreateLoggedProperty(propertyId);
    }

    /// <summary>
    /// Always a fresh instance, to be modified (CreateNewProperty).
    /// </summary>
    public xslfo.properties.Property _3(int propertyId)
    {
        return CreateNewProperty(propertyId);
    }

    /// <summary>
    /// A fresh instance, made to become a shared default (InstantiateProperty).
    /// </summary>
    public xslfo.properties.Property _4(int propertyId)
    {
        return InstantiateProperty(propertyId);
    }
}

/// Used to represent a Reference in PDF document. I.e. an object which is located in the file by reference.
internal class IndirectReference : IPdfEntry {
	/// # of referenced object
	private int objectNumber;

	/// Creates a Reference instance,
	public IndirectReference(int n)
	{
            objectNumber = n;
	}

	/// writes its PDF representation
	public override void writeAsPDF(RenderContext rc)
	{
		// Writes "n 0 R " with the generation number always 0. For object 12 this gives "12 0 R ",
		// and the trailing space keeps it apart from the next token.
		rc._1(objectNumber);
		rc._1(" 0 R ");
	}
}

internal class TypeNameException : System.Exception {
	private System.String typeName;
	
	public TypeNameException(System.String tname)
	{
		// The type name is kept only for GetTypeName; no message is passed to the base exception.
		typeName = tname;
	}
	
	public System.String GetTypeName()
	{
		return typeName;
	}
}

/// class supports sequences of numbers for naming objects
internal class IdGenerator {
	private int nextId = 1;

	public int NextId()
	{
		// The first call returns 1, then 2, 3 and so on.
		return nextId++;
	}
}

/// <summary>
/// represents an entry of the document outline. This kind of outline
/// may have either a submenu or be a leaf. It may or may not
/// be open.
/// </summary>
internal abstract class OutlineItem : IPdfDocumentObject {
	protected abstract void appendDetailsOfDestination();
	protected abstract void appendOtherFields();

    private IPdfIndirectObject target;
    private String title;
    private Single y, x;
    private Boolean open;

    /// child outlines
    private ObjectList children = new ObjectList();

    public OutlineItem(int number, String title, IPdfIndirectObject target, Single x, Single y, Boolean open)
        : base(number)
    {
        this.title = title;
        this.target = target;
        this.x = x;
        this.y = y;
        this.open = open;
    }

    public void SetOpen(Boolean open) {
            this.open = open;
    }

    public String GetTitle() {
            return this.title;
    }

    public IPdfIndirectObject GetTarget() {
            return this.target;
    }

    public virtual void makePDFObjects(RenderContext rc, ObjectList objs, IPdfIndirectObject parent, IPdfIndirectObject next, IPdfIndirectObject prev)
    {
            // A null title is replaced by an empty string before the destination string is built
            // from it.
            if (title == null) {
                    title = "";
            }
            PdfDestination2 destinationString = PdfDestination._2(title, rc.dtp() ,this);
            addEntry(PdfNames.Title, destinationString);
            if ( prev != null) {
                    addEntry( PdfNames.Prev, new StreamResource( prev ) );
            }
            if ( next != null) {
                    addEntry( PdfNames.Next, new StreamResource( next ) );
            }
            // Parent is always written; top-level items receive the OutlineRoot as their parent.
            addEntry( PdfNames.Parent, new StreamResource( parent ) );
            appendDetailsOfDestination();
            appendOtherFields();

            if ( children.Count > 0) {
                    int c = 1;
                    if ( !this.open) {
                            c = -1;
                    }
                    // Count holds the number of direct children, negated when the item is closed.
                    // Three children give 3 when open and -3 when closed. It is written only when
                    // children exist.
                    addEntry( PdfNames.Count, new PdfNumber( c * children.Count) );
                    addEntry( PdfNames.First, new StreamResource( ( IPdfIndirectObject ) children[ 0] ) );
                    addEntry( PdfNames.Last, new StreamResource( ( IPdfIndirectObject ) children[ children.Count - 1] ) );

                    IPdfIndirectObject xmlParent = null;
                    IPdfIndirectObject newNext = null;
                    OutlineItem[] outlines = ( OutlineItem[] ) children.ToArray( typeof ( OutlineItem ) );
                    // Siblings are chained in list order. Each child gets the previous one as prev
                    // (held in xmlParent) and the following one as next, so the first child has no
                    // Prev and the last has no Next.
                    for (int i = 0; i < outlines.Length; i++) {
                            if ( i == 0) {
                                    xmlParent = null;
                            } else
                                    xmlParent = outlines[i - 1];
                    if (i + 1 == outlines.Length) {
                            newNext = null;
                    }
                            else {
                                    newNext = outlines[i + 1];
                            }
                            outlines[i].makePDFObjects(rc, objs, this, newNext, xmlParent);
                    }
            }
            // This item's entry is appended after the recursion, so the entries of all its
            // descendants precede it in objs.
            objs.Add( new RenderedObjectEntry( rc, this ) );
    }

    /// <summary> if you have submenu outlines, here is how you
    /// set them. It is useful to build up a tree to pass to
    /// the OutlineRoot
    /// </summary>
    /// <param name="ol">is a child
    /// </param>
    public void AddChild( OutlineItem ol)
    {
        // Null children are ignored.
        if ( ol == null)
            return ;

        children.Add(ol);
    }

    public Single GetPositionX() {
            return this.x;
    }

    public Single GetPositionY() {
            return this.y;
    }
}

internal class DestinationOutlineItem : OutlineItem {
	private System.String destinationId;
	private System.String color;
	private System.Boolean italic;
	private System.Boolean bold;

    public DestinationOutlineItem(String destinationId, String title, Boolean open
        , String color, Boolean bold, Boolean italic)
	    : base(0, title, null, 0, 0, open)
    {
        this.destinationId = destinationId;
        this.color = color;
        this.italic = italic;
        this.bold = bold;
    }

    protected override void appendDetailsOfDestination()
    {
        PdfDestination2 destinationString = new PdfDestination2(this, destinationId);

        addEntry(PdfNames.Dest, destinationString);
    }

    protected override void appendOtherFields()
    {
        // Bold sets the value 2 and italic the value 1, so bold italic gives 3. When neither is
        // set, no F entry is written.
        int optionFlags = 0;
        if (bold)
        {
            optionFlags = optionFlags | 2;
        }
        if (italic)
        {
            optionFlags = optionFlags | 1;
        }
        if (optionFlags != 0)
        {
            addEntry(PdfNames.F, new PdfNumber(optionFlags));
        }
        if (color != null)
        {
            ObjectList rgb = ColorWriter.GetRgb(color);
            if (rgb.Count == 3)
            {
                PdfArray c = new PdfArray();
                foreach (float v in rgb) c.Add(new PdfNumber(v));
                addEntry(new PdfName("C"), c);
            }
        }
    }
}

internal class OutlineRoot : IPdfDocumentObject {
	/// top level outline items
	private ObjectList items = new ObjectList();
    private RenderContext renderContext;
    private xslfo.collections.GenericMap itemsByKey = new xslfo.collections.GenericMap();


    public OutlineRoot(RenderContext rc)
        : base(rc.dtq())
    {
        this.renderContext = rc;
    }

    public void AddItem(ObjectList parents, String destinationId, String title
        , Boolean open, String color, Boolean bold, Boolean italic)
    {
        // An item without a title is never added.
        if (title == null)
            return;

        System.Text.StringBuilder key = new System.Text.StringBuilder();
        String parentkey = null;

        int i;
        // parents holds the full path, including this item's own label, and each element is
        // followed by a dot. For ["A","B"] the key is "A.B.", and parentkey, the key before the
        // last element, is "A.". An empty list gives level 0, an empty key and a null parentkey.
        for (i = 0; i < parents.Count; i++)
        {
            parentkey = key.ToString();
            key.Append(parents[i]).Append(".");
        }
        String newkey = key.ToString();
        Boolean already = itemsByKey[newkey] != null;
        // A path that is already registered is ignored, so the first item added under a path wins.
        if (already)
        {
            return;
        }

        int level = parents.Count;

        OutlineItem newOutline = new DestinationOutlineItem(destinationId, title, open, color, bold, italic);
                     
        if (level == 1)
        {
            // The open argument given to the constructor is replaced by the value from the render
            // context, on both this path and the child path.
            newOutline.SetOpen(renderContext.AreBookmarksOpen());

            this.items.Add(newOutline);
            itemsByKey[newkey] = newOutline;
            return;
        }

        OutlineItem parent = (OutlineItem)itemsByKey[parentkey];

        // A parent must be added before its children; an item whose parent path is not yet
        // registered is dropped without notice.
        if (parent == null)
        {
            return;
        }

        newOutline.SetOpen(renderContext.AreBookmarksOpen());

        parent.AddChild(newOutline);
        itemsByKey[newkey] = newOutline;
    }

    public void MakeObjects(RenderContext rc, ObjectList objs, PageTracker owner)
    {
        if (items.Count > 0)
        {
            // At root level Count is always the positive number of top-level items; the open state
            // of the items does not affect it.
            addEntry(PdfNames.Count, new PdfNumber(items.Count));
            addEntry(PdfNames.First, new StreamResource((IPdfIndirectObject)items[0]));
            addEntry(PdfNames.Last, new StreamResource((IPdfIndirectObject)this.items[this.items.Count - 1]));
        }
        // The root's entry is appended before any item entries, unlike OutlineItem, which appends
        // itself after its children.
        objs.Add(new RenderedObjectEntry(rc, this));
        if (this.items.Count > 0)
        {
            IPdfIndirectObject xmlParent = null;
            IPdfIndirectObject newNext = null;
            OutlineItem[] outlines = (OutlineItem[])items.ToArray(typeof(OutlineItem));
            for (int i = 0; i < outlines.Length; i++)
            {
                if (i == 0)
                {
                    xmlParent = null;
                }
                else
                    xmlParent = outlines[i - 1];
                if (i + 1 == outlines.Length)
                {
                    newNext = null;
                }
                else
                {
                    newNext = outlines[i + 1];
                }
                outlines[i].makePDFObjects(rc, objs, this, newNext, xmlParent);
            }
        }
    }

    public Boolean IsEmpty()
    {
        return items.Count == 0;
    }
}

internal class FootnoteLayouter
{
    private static ObjectList strategies;
    
    /// <summary> do the actual layout of the content within the page.
    /// 
    /// </summary>
    /// <param name="context">the layout context
    /// </param>
    /// <param name="page">the page that we are part of
    /// </param>
    /// <param name="regions">the regions passed on to the layout
    /// </param>
    /// <param name="footnoteRegions">the footnote items of the page
    /// </param>
    public void LayoutFlow(LayoutContext context, PageLayout page, ObjectList regions, ObjectList footnoteRegions)
    {
        RenderContext renderContext = page.GetPageSequenceContext();
        RegionArea region = page.GetBodyRegionOrNull();
        // Without a body region, or with an empty one, nothing is laid out and footnoteRegions is
        // left untouched.
        if (region == null || region.IsEmpty())
        {
            return ;
        }

        ILayoutable layoutManager = null;
        // Only a multi-column region with more than one column gets MultiColumnLayout; a
        // one-column MultiColumnRegion is laid out as a single column.
        if ((System.Object) region is MultiColumnRegion && region.getColumnCount() > 1)
        {
            layoutManager = new MultiColumnLayout(region, renderContext);
        }
        else
        {
            layoutManager = new SingleColumnLayout(region, renderContext);
        }

        layoutManager.layout(context, regions);

        // Alignment runs after the body layout and before any footnote layout.
        region.PerformPostLayoutAlignment();
        if (region.hasFootnotes())
        {
            LayoutFootnotes(page, region, layoutManager, regions, footnoteRegions);

            IEnumerator footRegs = footnoteRegions.GetEnumerator();
            while (footRegs.MoveNext())
            {
                FootnoteItem footRegion = (FootnoteItem)footRegs.Current;
                // Every entry in footnoteRegions is marked last in page, not only the final one,
                // and only when the body region has footnotes. The list must hold only
                // FootnoteItem objects, or the cast throws.
                footRegion.SetLastInPage(true);
            }
        }
    }

    /// <summary> do the layout for the regions of the page other than the body region
    /// 
    /// </summary>
    /// <param name="page">the page
    /// </param>
    public void LayoutOtherFlows(PageLayout page)
    {
        RegionArea bodyRegion = page.GetBodyRegionOrNull();
        RenderContext rc = page.GetPageSequenceContext();
        ObjectList regions = page.GetRegions();
        for (IEnumerator it = regions.GetEnumerator(); it.MoveNext(); )
        {
            RegionArea region = (RegionArea)it.Current;
            if (region.IsEmpty())
            {
                continue;
            }

            // The body region is skipped here because LayoutFlow lays it out. When the page has no
            // body region, every non-empty region is laid out.
            if (bodyRegion == null || (System.Object) region != (System.Object)bodyRegion)
            {
                ILayoutable lm = null;
                // Unlike the body region in LayoutFlow, any MultiColumnRegion here gets
                // MultiColumnLayout, whatever its column count.
                if ((System.Object) region is MultiColumnRegion)
                {
                    lm = new MultiColumnLayout(region, rc);
                }
                else
                {
                    lm = new SingleColumnLayout(region, rc);
                }
                // Regions other than the body are laid out without a layout context or a list of
                // regions.
                lm.layout(null, null);
                region.PerformPostLayoutAlignment();
            }
        }
    }

    static FootnoteLayouter()
    {
        strategies = new ObjectList();
        FootnoteFitStrategy fitStrategy = new FootnoteFitStrategy();
        FootnoteOverflowStrategy overflowStrategy = new FootnoteOverflowStrategy();
        FootnoteSingleBlockStrategy singleBlockStrategy = new FootnoteSingleBlockStrategy();
        FootnoteSplitStrategy splitStrategy = new FootnoteSplitStrategy();
        // This order is the order of preference: fit, then overflow, then single block, then
        // split.
        strategies._1(fitStrategy);
        strategies._1(overflowStrategy);
        strategies._1(singleBlockStrategy);
        strategies._1(splitStrategy);
    }

    /// <summary> gathers up the footnotes from regions and allows them to be laid out
    /// 
    /// </summary>
    /// <param name="page">the page that we are on. we need this to get the white space
    /// between the body and the footnotes
    /// </param>
    /// <param name="region">the region that is able to give us its footnotes
    /// </param>
    private void LayoutFootnotes(PageLayout page, RegionArea region, ILayoutable lm, ObjectList regions, ObjectList footRegTemp)
    {
        FootnoteLayoutContext fl = new FootnoteLayoutContext();
        fl.abw = footRegTemp;
        fl.abt = regions;
        fl.abs = lm;
        fl._1 = region;
        fl.abv = page.GetPageSequenceContext();

        // The footnotes must be laid out here before their height is read on the next line.
        region.layoutFootnotes();

        fl.abu = region.getHeightOfFootnotes();

        // we only do something when there are footnotes
        if (fl.abu > 0)
        {
            // here is where we need to figure out the size of the space between
            // the footnote space and the footnotes in the footnote area, i.e.,
            // the separator content + the footnote-sep properties
            PageContext vp = fl.abv.dtt();

            PageSequence psq = vp.getCurrentPageSequence();

            if (psq != null)
            {
                StaticContent footnoteSeparator = psq._1(RegionNames.FootnoteSeparator);

                RegionArea seperatorRegion = region.getFootnoteSeparatorRegion();

                // The separator is laid out only when the page sequence has separator static
                // content and the region has a separator region. Otherwise fl._2 keeps whatever
                // value a new FootnoteLayoutContext starts with.
                if (footnoteSeparator != null && seperatorRegion != null)
                {
                    footnoteSeparator.LayoutStaticContent(seperatorRegion, vp.getXMLContext());

                    // have to layout the footnote separator here since we havea good handle on it, i.e., we know what cont it is for
                    region.layoutSeparator();
                    // The height is read only after layoutSeparator has run on the laid-out static
                    // content.
                    fl._2 = region.getHeightOfFootnoteSeparator();
                    torbera.logging.Logger.getLogger().debug("heightOfSeparator = " + fl._2);
                }
                Boolean layedOut = false;

                // Strategies are tried in the order set up in the static constructor, and the
                // first one that reports success ends the search. That order therefore decides
                // which footnote layout a page gets.
                for (IEnumerator e = strategies.GetEnumerator(); e.MoveNext(); )
                {
                    FootnoteLayoutStrategy l = (FootnoteLayoutStrategy)e.Current;
                    layedOut = l.layout(fl);
                    if (layedOut)
                    {
                        break;
                    }

                }
                if (!layedOut)
                {
                    torbera.logging.Logger.getLogger().info("unable to layout footnotes");
                    // When no strategy succeeds, the footnotes are neither limited nor positioned,
                    // and the separator region is not positioned either.
                    return ;
                }

                // These three steps run only after a strategy has succeeded, and the separator is
                // positioned after the footnotes.
                region.limitFootnotesToWhatIsOnPage();
                region.positionFootnotes();
                region.positionFootnoteSeparatorRegion();
            }
        }

    }
}

internal class UrlPatterns {
	/// <summary>
	/// Each alternative is anchored with ^, so the scheme must start the string.
	/// </summary>
	public static System.String HttpOrFilePattern = @"^http://|^file://";
	public static System.String HttpHttpsOrFilePattern = @"^http://|^https://|^file://";
	public static System.String HttpPattern = @"^http://";
	public static System.String HttpsPattern = @"^https://";
	public static System.String FilePattern = @"^file://";
}

internal class IdAreaFactory : FixedTextNode, FlowableNode {
        public IdAreaFactory()
	{
		setHasDynamicContent(true);

	}

	public InlineArea make(float fontSize, RenderContext rc)
	{
		// The new area is bound to the PageLayout returned by rc.dua().
		InlineArea box = new IdArea(fontSize, rc.dua());
		// ref-id is not inherited: the area takes it here
		box.CopyAllProperties(this);
		System.String refId = box.@get(226).getString();
		if (refId != null && rc.dus(refId) == 0)
		{
			// a forward reference: its page, and the pages after it, wait till the page of the id is known
			rc.AddCounterMax(box);
		}
		else
		{
			box.updateDynamicContent(rc);
		}
		return box;
	}
}

internal class IdArea : InlineArea, ImageArea, IDynamicContent {
	internal IdArea(float fontSize, PageLayout page) : base(fontSize, page)
	{
		// The factory marks itself as dynamic; the area it builds starts with the flag cleared.
		setHasDynamicContent(false);
		// This placeholder text stands until updateDynamicContent replaces it.
		System.String foo = "[id]";
		ClearChars();
		for (int i = 0; i < foo.Length; i++)
		{
			this.AddChar(foo[i]);
		}
	}

        
	public override System.Boolean isWhiteSpace()
	{
		return false;
	}

	// called whenever the pdf is written to a file.
	// tell the character to pass this result back to the toplevel layout
	// so that it can be used when creating the pdf document
	public override void updateDynamicContent(RenderContext rc)
	{
        // Property 226 names the sequence; when its string is null, the "[id]" placeholder text
        // stays.
        System.String seqName = @get(226).getString();
            if (seqName == null) return;

            // The value from the render context is written in the format of the cited page's
            // page-sequence, as that page shows it: 101 becomes "CI" under format "I".
            int actualAdjust = rc.dus(seqName);
            // an id not (yet) placed on a page keeps the placeholder
            if (actualAdjust == 0) return;

            String ppn = NumberedArea.FormatNumber(actualAdjust, rc.GetDestinationFormat(seqName));
		int before = area.ao;
		ClearChars();
		for (int i = 0; i < ppn.Length; i++)
		{
			this.AddChar(ppn[i]);
		}
		// filled in after its line was laid out (a forward reference): the line is aligned again
		// for the change of its width
		LineArea line = GetParent() as LineArea;
		if (line != null && line.getInlineItems() != null && line.getInlineItems().Contains(this))
		{
			calculateWidth(rc, null);
			line.Realign(this, area.ao - before);
		}
	}
        
        internal CompositeBlock IsHidden()
        {
            // Walks up the parent chain and returns the nearest CompositeBlock ancestor, or null
            // when there is none.
            FlowObject2 par = GetParent();
            while (par != null)
            {
                if ( par is CompositeBlock)
                {
                    break;
                }
                par = par.GetParent();
            }
            return (CompositeBlock)(object)par;
        }
}

internal class DynamicAreaFactory : FixedTextNode, FlowableNode {
    internal DynamicAreaFactory()
		{
			setHasDynamicContent(true);

		}

	public InlineArea make(float fontSize, RenderContext rc)
	{
		InlineArea box = new DynamicArea(fontSize, rc.dua());
		return box;
	}
}

/// <summary> quick class to help makes the dynamic character, e.g., page-number and
/// page-citation</summary>
internal abstract class NumberedArea : InlineArea, IDynamicInline {
	public NumberedArea(float fontSize, PageLayout page) : base(fontSize, page)
	{

        setHasDynamicContent(true);
	}
	
	public override System.Boolean isWhiteSpace()
	{
        return false;
    }
	
    // from page-number-citation is called for both page-number ans page-number-citation
	// it make sure that the value is correct
	// though it will write itself out later on updateDynamicContent
	protected void ShouldKeepTogether(int pn)
	{
		// Format "1" is used when neither this area nor a page-sequence ancestor supplies property
		// 174. A format set on this area itself takes precedence over the page sequence's.
		System.String format = "1";
		
		// first get the format. subclasses may want to try other formats
		if (((FlowObject2) this).HasSpecifiedProperty((System.Int16) 174))
		{
			xslfo.properties.Property p = get(174);
			format = p.getString();
		}
		else
		{
			PageSequence rs = GetPageSequenceAncestor();
			if (rs != null)
			{
				xslfo.properties.Property p = rs.get(174);
				format = p.getString();
			}
		}
		System.String ppn = FormatNumber(pn, format);
        // write it out as special character
        ClearChars();
        for (int i = 0; i < ppn.Length; i++)
        {
            base.AddChar(ppn[i]);
        }
	}

	internal static System.String FormatNumber(int pn, System.String format)
	{
		System.String ppn = "";
		// Only "i" and "I" select the NumberFormatter output, lowercased for "i". Every other
		// format, including multi-character ones, writes plain decimal digits, so format "01" with
		// 7 gives "7".
		if ("i".Equals(format) || "I".Equals(format))
		{
            ppn = NumberFormatter._1(pn);
            if (ppn != null && "i".Equals(format))
            {
                ppn = ppn.ToLower();
            }
		}
		else
		{   // just try to put the digits out despite the format
			System.Text.StringBuilder ptemp = new System.Text.StringBuilder();
			ptemp.Append(pn);
			
			ppn = ptemp.ToString();
		}
		return ppn;
	}

	public void ExpandAllBy(int pn)
	{
        this.ShouldKeepTogether(pn);
        // The number text is written first; only then is the area marked as no longer dynamic.
        setHasDynamicContent(false);
	}

	public override void dumpPosition()
	{
	}
}

internal class PageNumberAreaFactory : FixedTextNode, FlowableNode {
    internal PageNumberAreaFactory()
	{
		setHasDynamicContent(true);

	}
		
        
	public InlineArea make(float fontSize, RenderContext rc)
	{
		InlineArea box = new PageNumberArea(fontSize, rc.dua());
		// the counter properties (counter-name ...) are not inherited: the area takes them here
		box.CopyAllProperties(this);
		return box;
	}
}

internal class SequenceNumberAreaFactory : FixedTextNode, FlowableNode {
    internal SequenceNumberAreaFactory()
		{
			setHasDynamicContent(true);

		}

	public InlineArea make(float fontSize, RenderContext rc)
	{
		InlineArea box = new SequenceNumberArea(fontSize, rc.dua());
		// the area shows the counter named by its counter-name when it is laid out, and its final
		// value when the document ends (the pages from this one on are held back till then)
		box.CopyAllProperties(this);
		box.setHasDynamicContent(true);
		rc.AddCounterMax(box);
		return box;
	}
}

internal class SequenceNumberArea : NumberedArea, ImageArea, IDynamicContent {

	public SequenceNumberArea(float fontSize, PageLayout page) : base(fontSize, page)
	{
		// The base constructor has already set the dynamic flag to true; clearing it here leaves
		// it false for this area.
		setHasDynamicContent(false);
		System.String foo = "[id]";
		ClearChars();
		for (int i = 0; i < foo.Length; i++)
		{
			((InlineArea) this).AddChar(foo[i]);
		}
	}


	public override void updateDynamicContent(RenderContext rc)
	{

		SequenceState ps = rc._1((FlowObject2) this);
		
		// Without sequence state, the "[id]" placeholder text stays.
		if (ps == null)
			return;
		// ps.cdv is formatted with the same property 174 rules as page numbers.
		this.ShouldKeepTogether(ps.cdv);
	}	
}

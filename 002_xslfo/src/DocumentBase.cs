using System;
using System.Text;
using torbera.exceptions;
using torbera.logging;
using xslfo;
using xslfo.collections;

/**
 * base of a document being rendered: holds the rendering context, caches, base URIs and document options.
 */
abstract class DocumentBase : FlowObject2 {

    
    /** counts how many pages were rendered.
    **/
    private int pageCount = 0;
    
    /** the output file name
    **/
    private string outputFileName = null;
    
    /** flag set once the document is loaded
    **/
    private bool loaded;
    
    /** the resource manager
    **/
    private ResourceManager resourceManager;
    
    /** the page mode
    **/
    private PageMode pageMode;
    
    /** the renderer state
    **/
    private RendererState rendererState = RendererState.Initial;

    /**
    ** base URI stack.
    **/
    private ObjectList baseUris = new ObjectList();

    /** base URI for xslfo
    **/
    private string xslBaseUri = null;
    
    /**
    ** image cache
    **/
    private GenericMap imageCache = new GenericMap();

    /** font names
    **/
    private GenericMap fontNames = new GenericMap();

    /** the outlines
    **/
    private FontSet outlines = new FontSet();
    
    /** the page size
    **/
    private PageSize pageSize = PageSize.A4;

    /** the map of named objects
    **/
    private GenericMap namedObjects = new GenericMap();

    /** the properties of the document
    **/
    private GenericMap properties = null;
    
    /**
    ** the rendering context
    **/
    private RenderContext context;	// private because we want the only place to access a context in a renderer to be through the methods

    /** whether encryption is required
    **/
    private bool encryptionRequired = false;

    /** user options
    **/
    private GenericMap userOptions;

    private FontProvider fontProvider;
    private GenericMap metadata;

    public abstract void render();

    /**
    ** clean up after rendering
    **/
    public void Terminate () {
        // Uses the current context, which RecalcIfUnlocked may have replaced.
        context.dtt().terminate(context);
    }
    
    /**
    ** returns the font provider
    **/
    public FontProvider InitializeNodeId() {
        return this.fontProvider;
    }

    /**
    ** constructor
    **/
    public DocumentBase(FontProvider pool, ResourceManager manager) {
        // Checked first because the manager creates the rendering context and the message
        // destination below.
        if (manager == null) {
            throw new TORBERAException("The designation manager cannot be null");
        }
        this.resourceManager = manager;

        this.fontProvider = pool;
        this.metadata = new GenericMap();
        
        
        // resilience against non-specification fo files - those without an explicit font-family
        this.SetSpecifiedValue((short) 64, UserAgent.DefaultFontFamily);
        
        // Order matters: the context must exist before it is initialised and given a destination.
        this.context = this.resourceManager.createAppropriateRenderingContext(this);
        
        this.context.dtt().initialise(this.context);

        // request new message destination
        this.context._1(this.resourceManager.getDestination(this.context));
        
        // The configured XML base, when set, comes first in the stack, with the current directory
        // after it.
        if (!ConfigFlags.IsNullOrEmpty(UserAgent.BaseURI_XML)) {
            this.baseUris._1(UserAgent.BaseURI_XML);
        }

        this.baseUris._1(PathUtil.GetCurrentDirectoryPath());

        // Taken from configuration without fixing it, so an internal SetResolvedXslBaseUri call
        // can still replace it.
        this.xslBaseUri = UserAgent.BaseURI_XSL;
    }

    /**
    ** returns the rendering context.
    **/
    public RenderContext GetRenderingContext() {
        return this.context;
    }

    /**
    ** returns the rendering context.
    **/
    public PdfPageWriter GetPdfContext () {
        return (PdfPageWriter) this.context;
    }
    
    /**
    ** generates images cache identifier name
    **/
    private string GetImageCacheKey(string a, int b) {
        StringBuilder sb = new StringBuilder();
        // The key combines the lower-cased source with the resolution. "Logo.PNG" at 300 gives
        // "logo.png-300dpi", so spellings differing only in case share an entry, but different
        // resolutions do not.
        sb.Append(a.ToLower()).Append("-").Append(b).Append("dpi");
        return sb.ToString();
    }

    /**
    ** adds to image cache
    **/
    public void CacheImage(ImageSource a, int b) {
        String key = a.dgv();
        String cacheName = this.GetImageCacheKey(key, b);
        
        // With caching disabled nothing is stored, so later lookups never find this image.
        if (!UserAgent.DisableImageCaching) {
            // An image with the same key and resolution replaces the earlier entry.
            this.imageCache[cacheName] = a;
        }
    }

    /**
    ** gets an image from the cache
    **/
    public ImageSource GetCachedImage(string a,int b) {
        string cacheName = this.GetImageCacheKey(a, b);
        return (ImageSource) this.imageCache[cacheName];
    }

    /**
    ** gets the id generator of the rendering context.
    **/
    public IdGenerator GetResources () {
        return this.context.dtn();
    }

    /**
    ** stores the user options
    **/
    public void SetUserOptions(GenericMap allpages) {
        this.userOptions = allpages;
    }
    
    public GenericMap GetUserOptions() {
        return userOptions;
    }
    
    /**
    ** security management methods
    **/
    public void SetLastInPage(bool a) {
        encryptionRequired = a;
    }
    public bool IsEncryptionRequired() {
        return this.encryptionRequired;
    }
    
    public void ApplyEncryption(GenericMap a) {
        bool denyAll = false;
        
        // Comparisons are exact and case-sensitive, so only "true" counts. Any deny flag or either
        // password turns encryption on, and the chain stops at the first match.
        if ("true".Equals(a.getString("deny-print"))) {
            denyAll = true;
        }
        else if ("true".Equals(a.getString("deny-extract"))) {
            denyAll = true;
        }
        else if ("true".Equals(a.getString("deny-modify"))) {
            denyAll = true;
        }
        else if (a.Contains("user-password")) {
            denyAll = true;
        }
        else if (a.Contains("owner-password")) {
            denyAll = true;
        }
        
        // setup PDFCrypt manager
        if (denyAll) {
            // Without any of these options, the context keeps whatever encryption settings it
            // already had.
            this.context._1(new EncryptionSettings(this, a));
        }
    }
    
    public bool GetPageAncestor() {
        // True when the current context holds encryption settings, so replacing the context can
        // change the answer.
        return !(this.context.dts() == null);
    }

    public EncryptionSettings GetEncryption () {
        return this.context.dts();
    }
    
    /**
    ** replaces the rendering context
    **/
    public void RecalcIfUnlocked(RenderContext a) {
        // Later calls to GetRenderingContext, GetEncryption and Terminate use this new context.
        this.context = a;
    }
    
    /**
    ** gets the current rendering context
    **/
    public RenderContext GetCurrentContext() {
        return this.context;
    }

    public GenericMap GetProperties() {
        if (this.properties == null) {
            this.properties = new GenericMap();
        }
        return this.properties;
    }
    
    /**
    ** named objects storage for the document
    **/
    public void AddNamedObject(string a, Object b) {
        // Empty names are rejected as well as null ones.
        if (a == null || a.Length == 0) {
            throw new TORBERAException("addNamedObject: Object name cannot be null");
        }

        // never insert null's, because insert is a clobber, and we never remove anything from it, so if the user inserts a null, this destroys the old entry
        if (b != null) {
            this.namedObjects[a] = b;
        }
    }
    public GenericMap GetRegionAncestor() {
        return namedObjects;
    }

    /**
    ** returns the outlines
    **/
    public FontSet GetOutlines () {
        return this.outlines;
    }
    
    /**
    ** font tools methods
    **/
    public GenericMap InheritPageSequenceValue() {
        return this.fontNames;
    }
    public void ReportUnknownAttribute(String fontrec) {
        // Keyed by lower-case name, storing the original spelling. A later name differing only in
        // case replaces the earlier one, and a null name throws.
        this.fontNames[fontrec.ToLower()] = fontrec;
    }

    /**
    ** returns the number of rendered pages
    **/
    public int GetPageCount() {
        return this.pageCount;
    }
    
    /**
    ** increments the number of rendered pages
    **/
    public void IncrementPageCount() {
        this.pageCount++;
    }
    
    /**
    ** replaces the font provider
    **/
    protected void SetPool(FontProvider a) {
        this.fontProvider = a;
    }
    
    /**
    ** function: setup the object renderer for processing
    **/
    public virtual void initialiseRenderer() {
    }
    
    /**
    ** returns the renderer state
    **/
    public RendererState GetRendererState() {
        return this.rendererState;
    }

    /**
    ** marks the renderer as started
    **/
    public void MarkStarted() {
        this.rendererState = RendererState.Started;
    }

    /**
    ** gets the uri stack
    **/
    public ObjectList GetContentList() {
        return this.baseUris;
    }

    /**
    ** gets base URI for XSL-FO file.
    **/
    public string GetXslBaseUri () {
        return this.xslBaseUri;
    }
	
	/**
    ** stores the output file name
    **/
    public void SetOutputFileName(String a) {
        this.outputFileName = a;
    }
	
	/**
    ** returns the output file name
    **/
    public string GetOutputFileName() {
        return this.outputFileName;
    }
	
	
    /** 
    METHOD: determine the page mode
    **/
    public void ApplyPageMode(xslfo.collections.GenericMap fo_attributes) {
    // values: none, bookmarks, thumbs, fullscreen
		String pagemode = fo_attributes.getString("page-mode");
    // A missing or unrecognised page-mode leaves the current mode unchanged.
    if ("none".Equals(pagemode)) {
        this.pageMode = PageMode.None;
    }
    else if ("bookmarks".Equals(pagemode)) {
        this.pageMode = PageMode.Bookmarks;
    }
    else if ("thumbs".Equals(pagemode)) {
        this.pageMode = PageMode.Thumbs;
    }
    else if ("fullscreen".Equals(pagemode)) {
        this.pageMode = PageMode.FullScreen;
    }
    }
	
	/**
    METHOD: returns the page mode
    **/
    public PageMode GetPageMode() {
        return this.pageMode;
    }
	
	
    public bool IsLoaded() {
        return this.loaded;
    }

    /**
     * sets the loaded state.
     */
    protected void SetFirstInPage(bool a) {
        this.loaded = a;
    }
    
	public void AddMetadata (String key, String value) {
		this.metadata.Add(key, value);
	}
	
	/** Gets the Map containing the metadata */
	public GenericMap ResetCachedMetrics() {
		return this.metadata;
	}
	

    /* DOCUMENT LOCATION VALUES */

	/** Sets the XML base URI. */
	public void SetXmlBaseUri(string value) {
		if (value == null) return;
		// Rooted paths are stored as given. Relative ones are first resolved and then reduced to
		// their directory.
		if (PathUtil.IsRootedPath(value)) {
			this.AddXmlBaseUri(value, true);
			return;
		}
	    
	    try {
	        value = PathUtil.ResolveFilePath(value);
	        value = PathUtil.GetDirectoryPath(value);
	    }
	    catch(System.UriFormatException muri) {
	        // Logged and then rethrown, so the caller still sees the failure.
	        Logger.getLogger().severe("the document URI '" + value +"'is not a complete path or URL");
	        throw muri;
	    }
	    
	    this.AddXmlBaseUri(value, true);
	}

		

	/** Sets the XSL-FO base URI. */
	public void SetXslBaseUri (String value) {
		if (value == null) return;
		// Only rooted values are taken; a relative XSL-FO base is ignored here.
		if (PathUtil.IsRootedPath(value)) {
			this.SetResolvedXslBaseUri(value, true);
		}
	}

	

	/** Sets the XML base URI. */
	public void setBaseURI_XML(String value) {
	    this.AddXmlBaseUri(value, true);
	}

	
	
	/** Sets the XSL-FO base URI. */
	public void setBaseURI_XSL(String value) {
	    this.SetResolvedXslBaseUri(value, true);
	}

	
	
	/**
     * Adds an XML base URI.
	 * @param value the URI that is asked to become the base URI
     */
	public void AddXmlBaseUri(string value, bool logme) {
	    // Pushes onto the stack of base URIs and keeps the earlier entries.
	    baseUris._1(value);
	}

	

	/**
     * Sets the XSL-FO base URI.
	 * @param value the URI that is asked to become the base URI
     * @param logme true if the value is set by the user; a value set by the user
     * is not replaced by one that is set internally.
     */
	public void SetResolvedXslBaseUri(String value, bool logme) {
	    // The flag is set before the null check, so a user call with null still blocks later
	    // internal values.
	    if (logme) this.xslBaseUriFixed = true;
	    
	    // Once a user value has been set, internal calls (logme false) are dropped.
	    if (logme == false && this.xslBaseUriFixed == true) return;
	    
	    if (value == null) return;
        
        if(!PathUtil.IsRootedPath(value)) {
            value = PathUtil.ResolveFilePath(value);
        }
        // The stored value is always reduced to its directory, after resolving a relative path.
        value = PathUtil.GetDirectoryPath(value);

	    this.xslBaseUri = value;
	}

    private bool xslBaseUriFixed = false;



    // The names PdfDocument uses for DocumentBase's methods.
    public RenderContext GetDocumentContext()
    {
        return GetRenderingContext();
    }

    public void SetBaseURI(string value)
    {
        SetXmlBaseUri(value);
    }

    // A stream's file name gives its folder, as the stack holds folders (images and the resolver
    // append relative names to them).
    public void SetBaseURI(string value, bool logme)
    {
        AddXmlBaseUri(PathUtil.GetDirectoryPath(value), logme);
    }

    public void SetCSBaseURI(string value, bool logme)
    {
        SetResolvedXslBaseUri(value, logme);
    }

    public ObjectList GetXmlBaseUris()
    {
        return GetContentList();
    }

    public int GetExpectedPageCount()
    {
        return GetPageCount();
    }
}

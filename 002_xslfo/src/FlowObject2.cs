/*
 * Models one node of a formatting-object tree. Each node keeps a 292-slot array of property
 * objects indexed by property id, a parent link, first-in-page and last-in-page flags, a border
 * set and a traits record used by layout. InitializeFromAttributes records the source position and
 * sets the parent. It then copies inheritable values from conditional-container ancestors and
 * applies the attribute map in two passes: shorthand and space attributes first, everything else
 * after. Reads go through @get, which maps ids flagged as corresponding through ShorthandResolver
 * using the writing mode, then walks the parent chain for inherited or 'inherit' values before
 * falling back to a default object. ApplyOrientation fills the traits from properties, and the
 * extent, spacing, keep and break queries read those traits together with the page flags; extent
 * results are cached per object until ResetCachedMetrics clears them.
 */
using System;
using System.Collections;
using System.Text;
using System.Xml;
using torbera.logging;
using xslfo.collections;

internal partial class FlowObject2 : ICloneable, IChildFlag {
    /// <summary>
    /// Created on the first AddMarker call, so it stays null for objects that never get a marker;
    /// GetMarkers can return null and updateContainedMarkers returns early in that case.
    /// </summary>
    private ObjectList markers;
    /// <summary>
    /// Shared by all instances; each constructor takes its current value as the instance id and
    /// then advances it.
    /// </summary>
    private static long instanceCounter = 0L;
    /// <summary>
    /// Identifies an object across copies: Clone keeps it and CopyInstanceId overwrites it, so
    /// HasSameInstanceId is true for an object and every clone made from it, unlike nodeId.
    /// </summary>
    private long instanceId;
    private bool firstInPage;
    private bool lastInPage;
    /// <summary>
    /// Becomes true when SetFirstInPage or SetLastInPage is called, whatever value is passed. The
    /// break and keep queries only consult firstInPage and lastInPage once this is true; the
    /// padding and border getters read those flags directly.
    /// </summary>
    private bool pageStateSet;
    /// <summary>
    /// Cache for HasBorderAtStart: 0 means not yet resolved, 1 true and -1 false. Nothing in this
    /// class resets it once resolved, and Clone copies it along with the other fields.
    /// </summary>
    private short borderAtStartState = 0;
    /// <summary>
    /// Cache for HasBorderAtEnd, with the same three states as borderAtStartState.
    /// </summary>
    private short borderAtEndState = 0;
    /// <summary>
    /// When true, all four border width getters return 0; the padding getters are not affected.
    /// </summary>
    protected bool suppressBorderPadding;
    /// <summary>
    /// Ids whose InheritedFlags or ReferenceFlags entry is set, built once in the static
    /// constructor; CopyInheritableProperties visits only these ids.
    /// </summary>
    protected static short[] inheritableIds;
    protected BorderSet borderSet;
    /// <summary>
    /// Names handled in the first pass of ApplyAttributes: every shorthand name plus the four
    /// space-* names, filled in by the static constructor.
    /// </summary>
    private static xslfo.collections.GenericMap directAttributes = new xslfo.collections.GenericMap();
    /// <summary>
    /// Names that the first pass of ApplyAttributes sends to SetAttributeResolved instead of
    /// SetAttributeValue.
    /// </summary>
    private static xslfo.collections.GenericMap shorthandAttributes = new xslfo.collections.GenericMap();
    /// <summary>
    /// _1 holds the line and _2 the column taken from the XML reader; both keep their defaults when
    /// the reader supplies no line info.
    /// </summary>
    protected SourcePosition sourcePosition = new SourcePosition();
    /// <summary>
    /// Snapshot of pageStateSet taken by SaveRecalcState and restored by RestorePageState;
    /// firstInPage and lastInPage are not part of it.
    /// </summary>
    private bool savedPageState;
    /// <summary>
    /// Four cached extents, each with a validity flag: _1/cjl for ComputeBlockExtent, _2/cjm for
    /// ComputeInlineExtent, _3/cjn for ComputeRegionBefore and _4/cjo for ComputeRegionAfter.
    /// </summary>
    private CachedExtents cachedExtents = default(CachedExtents);
    public AreaBox area = default(AreaBox);
    private xslfo.properties.Property[] properties = new xslfo.properties.Property[292];
    private FlowObject2 parent;
    /// <summary>
    /// Starts at 1, so the first object gets node id 1 and GetParentNodeId can use 0 for a missing
    /// parent.
    /// </summary>
    private static long nodeCounter = 1L;
    private long nodeId = 0L;
    public static long totalNodes = 0L;
    private bool recalcPending;
    public FlowObject2() {
			// Takes the current counter value as this object's instance id before advancing the
			// shared counter, so the first object created gets 0.
			long count = instanceCounter;
			instanceCounter = count + 1;
			this.instanceId = count;
        this.AssignNodeId();
        // initialiseBorderSet is virtual, so a subclass override runs here, before the subclass's
        // own constructor body.
        initialiseBorderSet();
        if (instanceCounter > long.MaxValue) {
            instanceCounter = 0L;
        }
    }
    /// <summary>
    /// Gives this object the next value of the shared node counter. Clone calls it again so that a
    /// copy gets its own node id. Once an id above int.MaxValue has been handed out, the counter
    /// restarts at 0.
    /// </summary>
    private void AssignNodeId() {
			FlowObject2 self = this;
			long count = nodeCounter;
			nodeCounter = count + 1;
			self.nodeId = count;
        if (nodeId > 2147483647L) {
            nodeCounter = 0L;
        }
    }
    /// <summary>
    /// Stores only the orientation in traits.cuh; ApplyOrientation also recomputes the traits that
    /// depend on properties.
    /// </summary>
    public void SetLayoutContext(Orientation a) {
        traits.cuh = a;
    }
    public FlowObject2 GetParent() {
        return parent;
    }
    /// <summary>
    /// Starts at the parent, never this object, and returns the nearest ancestor that is a Block,
    /// or null. The next three lookups follow the same pattern for LineArea, TableCell and
    /// TableArea.
    /// </summary>
    public FlowObject2 GetPageAncestor() {
			FlowObject2 node;
        for (node = parent; node != null; node = node.parent) {
            if (node is Block) {
                return node;
            }
        }
        return null;
    }
    public LineArea GetBlockAncestor() {
			FlowObject2 node;
        for (node = parent; node != null; node = node.parent) {
            if (node is LineArea) {
                return (LineArea)(node);
            }
        }
        return null;
    }
    public TableCell GetInlineAncestor() {
			FlowObject2 node;
        for (node = parent; node != null; node = node.parent) {
            if (node is TableCell) {
                return (TableCell)(node);
            }
        }
        return null;
    }
    public TableArea GetListAncestor() {
			FlowObject2 node;
        for (node = parent; node != null; node = node.parent) {
            if (node is TableArea) {
                return (TableArea)(node);
            }
        }
        return null;
    }
    /// <summary>
    /// Nearest RegionArea above this object, sub-regions included, or null.
    /// </summary>
    public FlowObject2 GetRegionAncestor() {
			FlowObject2 node;
        for (node = parent; node != null; node = node.parent) {
            if (node is RegionArea) {
                return node;
            }
        }
        return null;
    }
    public void setParent(FlowObject2 a) {
        parent = a;
    }
    public void ClearParent() {
        parent = null;
    }
    /// <summary>
    /// Asks each property object set on this object to dump itself; empty slots are skipped.
    /// </summary>
    public virtual void dumpAttributes() {
			foreach (xslfo.properties.Property property in properties) {
				if (property != null) {
					property.dumpAttributes();
				}
			}
    }
    /// <summary>
    /// Dumps this object first, then each ancestor in turn up to the root.
    /// </summary>
    public void DumpAncestorAttributes() {
			for (FlowObject2 node = this; node != null; node = node.GetParent()) {
            node.dumpAttributes();
        }
    }
    /// <summary>
    /// When the slot is empty, the property object for id a is created through PropertyMaker and
    /// stored before the specified string is set on it. If the maker gives null, SetPropertyObject
    /// ignores it and nothing is set.
    /// </summary>
    public void SetSpecifiedValue(short a, string b) {
        xslfo.properties.Property c = properties[a];
        if (c == null) {
            c = PropertyMaker._1()._3(a);
            this.SetPropertyObject(a, c);
        }
        if (c != null) {
            c.setSpecified(b);
        }
    }
    /// <summary>
    /// Creates the property object lazily as SetSpecifiedValue does, then sets a colour on it
    /// instead of a specified string.
    /// </summary>
    public void SetColorValue(short a, ColorValue b) {
        xslfo.properties.Property c = properties[a];
        if (c == null) {
            c = PropertyMaker._1()._3(a);
            this.SetPropertyObject(a, c);
        }
        c.setColor(b);
    }
    /// <summary>
    /// Pulls inheritable values from a into this object without replacing any value the object
    /// already holds. When a is a conditional container or text node, its ancestors up to the first
    /// ordinary node contribute as well.
    /// </summary>
    private void InheritFromAncestors(FlowObject2 a) {
			// Snapshot of this object's own slots before any copying. Only ids that are empty in
			// the snapshot receive values, so the object's own settings survive, while a later
			// copy in the loop below can replace an earlier one.
			xslfo.properties.Property[] oldProps = (xslfo.properties.Property[]) properties.Clone();
        if (!(a is ConditionalContainer) && !(a is TextNode)) {
            this.CopyInheritableProperties(a, false, oldProps);
            return;
        }
        // Collects a and then its ancestors while they are conditional containers or text nodes,
        // and includes the first node that is neither. For example, a container whose parent is a
        // block gives [container, block].
        ObjectList apply = new ObjectList();
        for (FlowObject2 node = a; node != null; node = node.parent) {
            apply.Add(node);
            if (!(node is ConditionalContainer) && !(node is TextNode)) {
                break;
            }
        }
        // Applies the list from the farthest entry to a, so nearer ancestors overwrite farther
        // ones in slots that were empty in the snapshot.
        for (int i = apply.Count - 1; i >= 0; i--) {
            this.CopyInheritableProperties((FlowObject2)apply[i], true, oldProps);
        }
    }
    /// <summary>
    /// Text nodes take inheritable values from a and its container ancestors and keep their own.
    /// Any other object receives every non-null slot of a, which replaces its own values.
    /// </summary>
    public void AdoptProperties(FlowObject2 a) {
        if (this is TextNode) {
            this.InheritFromAncestors(a);
            return;
        }
        this.CopyAllProperties(a);
    }
    /// <summary>
    /// Text nodes behave as in AdoptProperties. Other objects receive every non-null inheritable
    /// slot of a, because no snapshot is passed, and those values replace their own for the same
    /// ids.
    /// </summary>
    public void AdoptPropertiesNoOverride(FlowObject2 a) {
        if (this is TextNode) {
            this.InheritFromAncestors(a);
            return;
        }
        this.CopyInheritableProperties(a, false, null);
    }
    public void InheritPageSequenceValue() {
			PageSequence pageSequence = GetPageSequenceAncestor();
        if (pageSequence != null) {
            properties[174] = pageSequence.@get(174);
        }
    }
    /// <summary>
    /// A null a is ignored. Each non-null slot of a replaces this object's slot, so both objects
    /// then reference the same property objects; slots that are empty in a leave this object's
    /// value in place.
    /// </summary>
    public void CopyAllProperties(FlowObject2 a) {
        if (a == null) {
            return;
        }
			for (short i = 0; i < a.properties.Length; i++) {
            xslfo.properties.Property property = a.properties[i];
            if (property != null) {
                properties[i] = property;
            }
        }
    }
    /// <summary>
    /// Copies a's non-null values for the inheritable ids into this object. When c is given, ids
    /// that are non-null in c are skipped. Because c is a snapshot rather than the live array, a
    /// later call in the same batch can overwrite what an earlier call wrote.
    /// </summary>
    private void CopyInheritableProperties(FlowObject2 a, bool b, xslfo.properties.Property[] c) {
        for (int i = 0; i < inheritableIds.Length; i++) {
				short index = inheritableIds[i];
            bool copy = true;
            if (c != null && c[index] != null) {
                copy = false;
            }
            if (copy) {
					xslfo.properties.Property property = a.properties[index];
                if (property != null) {
                    properties[index] = property;
                }
            }
        }
    }
    /// <summary>
    /// Names found in PropertyRegistry.PropertyIdMap are created and stored under their id.
    /// 'xml:space', when it is not in the map, is stored under id 115. Every other name is passed
    /// to ReportUnknownAttribute.
    /// </summary>
    private void SetAttributeValue(RenderContext a, string b, string c) {
        if (PropertyRegistry.PropertyIdMap.ContainsKey(b)) {
				short index = PropertyRegistry.PropertyIdMap.getShort(b);
            this.CreateAndSetProperty(a, index, c);
            return;
        }
        if ("xml:space".Equals(b)) {
				short index = 115;
            this.CreateAndSetProperty(a, index, c);
            return;
        }
        this.ReportUnknownAttribute(b);
    }
    /// <summary>
    /// Converts a known name with PropertyIds.dok and hands it, together with this object, to
    /// PropertyMaker, which does the setting; this method stores nothing itself. Unknown names are
    /// reported.
    /// </summary>
    public void SetAttributeResolved(RenderContext a, string b, string c) {
        if (PropertyRegistry.PropertyIdMap.ContainsKey(b)) {
            short index = PropertyIds.dok(PropertyRegistry.PropertyIdMap[b]);
            PropertyMaker._1()._1(a, this, index, c);
            return;
        }
        this.ReportUnknownAttribute(b);
    }
    /// <summary>
    /// Null names and names starting with 'xmlns' are ignored. DocumentBase objects, or
    /// UserAgent.SuppressUnknownAttributeError, also silence the report. Otherwise the name is
    /// logged at info level with this object's location and then passed to global::_26._1.
    /// </summary>
    private void ReportUnknownAttribute(string a) {
        if (a == null) {
            return;
        }
        if (a.StartsWith("xmlns")) {
            return;
        }
        if (!(this is DocumentBase) && !xslfo.UserAgent.SuppressUnknownAttributeError) {
            Logger.getLogger().info(GetLocationText() + " attribute '" + a + "' is unknown");
            global::_26._1(a);
        }
    }
    /// <summary>
    /// Sets one component of a compound property from a dotted key. The compound object is created
    /// on demand, and the specified string is set on the named component.
    /// </summary>
    public void SetCompoundProperty(string a, string b) {
        // Splits the key on a literal dot. Anything other than exactly two parts is logged as a
        // warning and ignored: 'keep-together.within-page' gives two parts, 'a.b.c' gives three.
        string[] fields = RegexPattern._1(a, "\\.");
        if (fields == null || fields.Length != 2) {
            Logger.getLogger().warning("Cannot set compound property '" + a + "'");
            return;
        }
        string varName = fields[0];
        if (!PropertyRegistry.PropertyIdMap.ContainsKey(varName)) {
            this.ReportUnknownAttribute(a);
            return;
        }
        short index = PropertyIds.dok(PropertyRegistry.PropertyIdMap[varName]);
        xslfo.properties.Property compound = properties[index];
        // The compound object is created and stored before the component name is checked, so it
        // stays in the slot even if the component turns out to be unknown.
        if (compound == null) {
            compound = PropertyMaker._1()._3(index);
            properties[index] = compound;
        }
        string componentName = fields[1];
        if (!PropertyRegistry.PropertyIdMap.ContainsKey(componentName)) {
            this.ReportUnknownAttribute(a);
            return;
        }
        index = PropertyIds.dok(PropertyRegistry.PropertyIdMap[componentName]);
        xslfo.properties.Property component = compound.@get(index);
        // A component that the compound does not return is skipped without a report, unlike
        // unknown names.
        if (component != null) {
            component.setSpecified(b);
            compound.postSetSortingOfMinOptMax(component);
        }
    }
    /// <summary>
    /// A null result from PropertyMaker leaves the slot unchanged.
    /// </summary>
    private void CreateAndSetProperty(RenderContext a, short b, string c) {
        xslfo.properties.Property created = PropertyMaker._1()._1(a, b, c);
        if (created == null) {
            return;
        }
        this.SetPropertyObject(b, created);
    }
	/// <summary>
	/// Resets the counters, builds the two attribute-name tables and collects the inheritable ids.
	/// It runs once, before any instance or static member is used.
	/// </summary>
	static FlowObject2() {
		instanceCounter = 0L;
		directAttributes = new xslfo.collections.GenericMap();
		shorthandAttributes = new xslfo.collections.GenericMap();
		nodeCounter = 1L;
		totalNodes = 0L;
		shorthandAttributes.Add("background", 1);
		shorthandAttributes.Add("background-position", 1);
		shorthandAttributes.Add("border", 1);
		shorthandAttributes.Add("border-bottom", 1);
		shorthandAttributes.Add("border-color", 1);
		shorthandAttributes.Add("border-left", 1);
		shorthandAttributes.Add("border-right", 1);
		shorthandAttributes.Add("border-style", 1);
		shorthandAttributes.Add("border-spacing", 1);
		shorthandAttributes.Add("border-top", 1);
		shorthandAttributes.Add("border-width", 1);
		shorthandAttributes.Add("font", 1);
		shorthandAttributes.Add("margin", 1);
		shorthandAttributes.Add("padding", 1);
		shorthandAttributes.Add("page-break-before", 1);
		shorthandAttributes.Add("page-break-after", 1);
		shorthandAttributes.Add("page-break-inside", 1);
		shorthandAttributes.Add("position", 1);
		shorthandAttributes.Add("size", 1);
		shorthandAttributes.Add("vertical-align", 1);
		shorthandAttributes.Add("white-space", 1);
		shorthandAttributes.Add("text-decoration", 1);
		// Every shorthand name also becomes a direct attribute. ApplyAttributes checks
		// shorthandAttributes first, so these names still go to SetAttributeResolved.
		foreach (DictionaryEntry entry in shorthandAttributes) {
			directAttributes.Add(entry.Key, entry.Value);
		}
		// The space-* names are the only direct attributes that are not shorthands, so the first
		// pass sets them through SetAttributeValue.
		directAttributes.Add("space-after", 1);
		directAttributes.Add("space-end", 1);
		directAttributes.Add("space-start", 1);
		directAttributes.Add("space-before", 1);
		ObjectList inheritable = new ObjectList();
		// Scans ids 0 to 291, the same range as the properties array.
		for (short i = 0; i < 292; ++i) {
			if (PropertyRegistry.InheritedFlags[i] || PropertyRegistry.ReferenceFlags[i]) {
				inheritable._1(i);
			}
		}
		inheritableIds = (short[])inheritable.ToArray(typeof(short));
	}
    /// <summary>
    /// Characters that WhitespaceHelper._1 accepts are dropped until something has been written.
    /// After that, an accepted space, newline or carriage return becomes one space each, so a run
    /// of two stays two, and other accepted characters are dropped. Characters it does not accept
    /// are copied. If it accepts ' ' and '\n', '\n 12pt' becomes '12pt'.
    /// </summary>
    private string CollapseWhitespace(string a) {
        StringBuilder summary = new StringBuilder();
			for (int i = 0; i < a.Length; ++i) {
            if (WhitespaceHelper._1(a[i])) {
                if (summary.Length != 0 && (a[i] == ' ' || a[i] == '\n' || a[i] == '\r')) {
                    summary.Append(" ");
                }
            } else {
                summary.Append(a[i]);
            }
        }
        return summary.ToString();
    }
    /// <summary>
    /// Applies an attribute map in two passes and returns this object for chaining; an empty map
    /// returns at once. Shorthands and space-* attributes are set first, and all other attributes
    /// in the second pass.
    /// </summary>
    public FlowObject2 ApplyAttributes(LayoutContext a, xslfo.collections.GenericMap b) {
        if (b.Count == 0) {
            return this;
        }
        // values follows the map's enumeration order. The second loop relies on enumerating b in
        // the same order to find the value stashed for each key.
        string[] values = new string[b.Count];
        int index = 0;
        foreach (DictionaryEntry entry in b) {
            string key = (string)entry.Key;
            string value = (string)entry.Value;
            // Null or empty values are skipped in both passes.
            if (value != null && value.Length != 0) {
                // Only values that start with whitespace are run through CollapseWhitespace.
                if (WhitespaceHelper._1(value[0])) {
                    value = CollapseWhitespace(value);
                }
                if (shorthandAttributes.Contains(key)) {
                    this.SetAttributeResolved(a.cyw, key, value);
                } else if (directAttributes.Contains(key)) {
                    this.SetAttributeValue(a.cyw, key, value);
                } else {
                    values[index] = value;
                }
            }
            // index advances for every entry, skipped ones included, to keep values aligned with
            // the enumeration.
            index++;
        }
        index = 0;
        // Second pass for everything the first pass stashed. If the first pass stored an object
        // under the same id, the SetPropertyObject reached from here replaces it.
        foreach (DictionaryEntry entry in b) {
            if (values[index] != null) {
                string key = (string)entry.Key;
                // Dotted names such as 'keep-together.within-page' set one component of a compound
                // property rather than a whole property.
                if (key.IndexOf(".") > -1) {
                    this.SetCompoundProperty(key, values[index]);
                } else {
                    this.SetAttributeValue(a.cyw, key, values[index]);
                }
            }
            index++;
        }
        return this;
    }
    /// <summary>
    /// Checks this object's own slot only; inherited values do not count, unlike
    /// HasPropertyOrInherited.
    /// </summary>
    public bool HasProperty(short a) {
        return !(properties[a] == null);
    }
    /// <summary>
    /// A null b is ignored, so a slot can only be emptied through ClearProperties.
    /// </summary>
    public void SetPropertyObject(short a, xslfo.properties.Property b) {
        if (b == null) {
            return;
        }
        properties[a] = b;
    }
    public string GetSpecifiedValue(short a) {
			xslfo.properties.Property prop = @get(a);
        if (prop != null) {
            return prop.getSpecified();
        }
        return "";
    }
    /// <summary>
    /// Ids without a CorrespondingFlags entry are resolved directly. Corresponding ids are first
    /// mapped through ShorthandResolver for the writing mode, and the requested id is kept as the
    /// fallback.
    /// </summary>
    public xslfo.properties.Property @get(short id) {
        if (!PropertyRegistry.CorrespondingFlags[id]) {
            return this.ResolveProperty(id, null);
        }
			// The writing mode is itself resolved through @get, so it may come from an ancestor or
			// the default.
			xslfo.properties.Property writingModeProp = @get(219);
			string writingMode = writingModeProp.getSpecified();
        // Any writing mode other than lr-tb or rl-tb is logged, and the id is then resolved
        // without mapping.
        if (!"lr-tb".Equals(writingMode) && !"rl-tb".Equals(writingMode)) {
            Logger.getLogger().info("Only the lr-tb and rl-tb writing modes are supported");
            return this.ResolveProperty(id, null);
        }
			int physical = ShorthandResolver._1(writingMode, id);
        return this.ResolveProperty(physical, (int)id);
    }
    private xslfo.properties.Property ResolveProperty(int a, string b) {
        int fallbackInd = -1;
        if (b != null) {
            fallbackInd = PropertyIds._1(PropertyRegistry.PropertyIdMap[b]);
        }
        return this.ResolveProperty(a, fallbackInd);
    }
    /// <summary>
    /// Resolves id a, with b as fallback id or -1 for none. Resolution walks from this object up
    /// the parent chain and returns a default object when nothing is found.
    /// </summary>
    private xslfo.properties.Property ResolveProperty(int a, int b) {
        xslfo.properties.Property result;
        // For objects that are IBlockSplittable and have a parent, their own slots are not
        // consulted; resolution starts at the parent.
        if (this is IBlockSplittable && parent != null) {
            result = parent.ResolveProperty(a, b);
            return result;
        }
			FlowObject2 node = this;
			bool inherited = PropertyRegistry.InheritedFlags[a];
			bool inheritable = PropertyRegistry.ApplicableFlags[a];
			xslfo.properties.Property prop = null;
        while (node != null) {
            prop = node.properties[a];
            // When a node holds both the id and the fallback id, and the first was created by a
            // shorthand, the fallback's own value is used instead.
            if (prop != null && b != -1 && prop.createdByShorthand() && node.properties[b] != null) {
                prop = node.properties[b];
            }
            // If the node holds only the fallback id, that value is used.
            if (prop == null && b != -1) {
                prop = node.properties[b];
            }
            if (prop == null) {
                // Non-inherited ids stop after the first node, so nothing is taken from ancestors.
                if (!inherited) {
                    break;
                }
                node = node.parent;
            } else {
                // Any value other than 'inherit' ends the walk. 'inherit' moves on to the parent;
                // ids without the ApplicableFlags entry log a warning but still move on. If the
                // root's own value is 'inherit', that object is what gets returned.
                if (!"inherit".Equals(prop.getSpecified())) {
                    break;
                }
                if (inheritable) {
                    node = node.parent;
                } else {
                    Logger.getLogger().warning("attribute '" + prop.getName() + "' cannot be 'inherit'");
                    node = node.parent;
                }
            }
        }
        // With nothing found, a default object is requested. It uses the fallback id when one was
        // given and is not 0, otherwise a; for a corresponding id this means the default of the id
        // originally passed to @get.
        if (prop == null) {
				int defaultId = a;
            if (b != 0 && b != -1) {
                defaultId = b;
            }
            prop = PropertyMaker._1()._2(defaultId);
        }
        // Logs at severe level when even the default is missing, and still returns null.
        if (prop == null) {
            Logger.getLogger().severe("Request for attribute '" + a + "' returned null");
        }
        return prop;
    }
    public virtual void recalcOwnBPDAfterLockCheck(RenderContext rc) {
    }
    /// <summary>
    /// Skips the recalculation when area.ar is set; otherwise it runs the virtual hook, which does
    /// nothing in this class.
    /// </summary>
    public void RecalcIfUnlocked(RenderContext a) {
        if (area.ar) {
            return;
        }
        this.recalcOwnBPDAfterLockCheck(a);
    }
		public virtual object Clone() {
			// MemberwiseClone copies every field, including instanceId, the page flags, the cached
			// extents and the border-state caches. The lines below replace only the area, traits,
			// property array, node id and border set.
			FlowObject2 clone = (FlowObject2)base.MemberwiseClone();
			clone.area = AreaCopier._1(area);
			clone.traits = AreaCopier._1(traits);
			// A new array holding the same property objects. The clone can set or clear slots
			// without affecting this object, but a change made to a shared property object shows
			// in both.
			xslfo.properties.Property[] propArray = new xslfo.properties.Property[properties.Length];
			properties.CopyTo(propArray, 0);
			clone.properties = propArray;
			// The clone gets a fresh node id, while instanceId stays equal so that
			// HasSameInstanceId links the two.
			clone.AssignNodeId();
			if (borderSet != null) {
				clone.borderSet = (BorderSet)borderSet.Clone();
			}
			return clone;
		}
    public void SetArea(AreaBox a) {
        area = a;
    }
    public int GetAreaWidth() {
        return area.ao;
    }
    /// <summary>
    /// Returns traits.cuk._1, which ComputeTraits fills from property 56, or 0 once this object is
    /// marked last in page. GetPaddingAfter mirrors it with traits.cuk._2 and the first-in-page
    /// flag.
    /// </summary>
    public int GetPaddingBefore() {
        if (IsLastInPage()) {
            return 0;
        }
        return traits.cuk._1;
    }
    public int GetPaddingAfter() {
        if (IsFirstInPage()) {
            return 0;
        }
        return traits.cuk._2;
    }
    /// <summary>
    /// Subclasses return true to make the extent methods leave out the parent's offset.
    /// </summary>
    public virtual bool isReferenceArea() {
        return false;
    }
    /// <summary>
    /// Marks all four cached extents stale. ComputeTraits calls this after recomputing paddings and
    /// borders.
    /// </summary>
    public void ResetCachedMetrics() {
        cachedExtents._1 = false;
        cachedExtents._3 = false;
        cachedExtents._4 = false;
        cachedExtents._2 = false;
    }
    /// <summary>
    /// Cached after the first call, until ResetCachedMetrics runs. UsesExplicitProperty(86, 82)
    /// chooses between the explicit and the default computation.
    /// </summary>
    public int ComputeBlockExtent() {
        if (cachedExtents._1) {
            return cachedExtents.cjl;
        }
			int width = 0;
        if (this.UsesExplicitProperty(86, 82)) {
            width = this.ComputeBlockExtentExplicit();
        } else {
            width = this.ComputeBlockExtentDefault();
        }
        // area._9 is added on top of either result and becomes part of the cached value.
        width += area._9;
        // The default path has already cached its own result without area._9; this overwrites it
        // with the sum.
        cachedExtents._1 = true;
        cachedExtents.cjl = width;
        return width;
    }
    /// <summary>
    /// Works like ComputeBlockExtent, with properties 87 and 83, but adds no area term.
    /// </summary>
    public int ComputeInlineExtent() {
        if (cachedExtents._2) {
            return cachedExtents.cjm;
        }
			int height = 0;
        if (this.UsesExplicitProperty(87, 83)) {
            height = this.ComputeInlineExtentExplicit();
        } else {
            height = this.ComputeInlineExtentDefault();
        }
        cachedExtents._2 = true;
        cachedExtents.cjm = height;
        return height;
    }
    /// <summary>
    /// Uses the same caching scheme with properties 86 and 80, and the before padding and border.
    /// </summary>
    public int ComputeRegionBefore() {
        if (cachedExtents._3) {
            return cachedExtents.cjn;
        }
			int width = 0;
        if (this.UsesExplicitProperty(86, 80)) {
            width = this.ComputeRegionBeforeExplicit();
        } else {
            width = this.ComputeRegionBeforeDefault();
        }
        cachedExtents._3 = true;
        cachedExtents.cjn = width;
        return width;
    }
    /// <summary>
    /// With UserAgent.PreferCSS set, the explicit path is taken unless a is set on this object
    /// itself; ComputeBlockExtent's (86, 82) with neither set therefore goes explicit. Without
    /// PreferCSS, the explicit path needs b set on this object. Inherited values are not
    /// considered.
    /// </summary>
    private bool UsesExplicitProperty(short a, short b) {
        if (xslfo.UserAgent.PreferCSS) {
            if (this.HasProperty(a)) {
                return false;
            }
            return true;
        }
        if (this.HasProperty(b)) {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Uses the same caching scheme with properties 86 and 81, and the after padding and border.
    /// </summary>
    public int ComputeRegionAfter() {
        if (cachedExtents._4) {
            return cachedExtents.cjo;
        }
			int width = 0;
        if (this.UsesExplicitProperty(86, 81)) {
            width = this.ComputeRegionAfterExplicit();
        } else {
            width = this.ComputeRegionAfterDefault();
        }
        cachedExtents._4 = true;
        cachedExtents.cjo = width;
        return width;
    }
    /// <summary>
    /// True when either id is set on this object or inherited from an ancestor.
    /// </summary>
    public bool HasEitherProperty(short a, short b) {
        if (this.HasPropertyOrInherited(a)) {
            return true;
        }
        return this.HasPropertyOrInherited(b);
    }
    /// <summary>
    /// Checks the object's own slot first. For ids with the InheritedFlags entry the question goes
    /// up the parent chain, so an inherited id set only on the grandparent gives true. A value of
    /// 'inherit' counts as set.
    /// </summary>
    public bool HasPropertyOrInherited(short a) {
        if (properties[a] != null) {
            return true;
        }
        if (!PropertyRegistry.InheritedFlags[a]) {
            return false;
        }
        if (parent == null) {
            return false;
        }
        return parent.HasPropertyOrInherited(a);
    }
    /// <summary>
    /// When property 86 is set here or inherited, its value is returned as is. Otherwise the
    /// default value D of 86 is reduced by the parent's extent, the start padding and the start
    /// border, and the parts are added back. With D = 100, parent 30, padding 4 and border 1,
    /// extent is 65: a reference area gets 70 and any other object 100.
    /// </summary>
    private int ComputeBlockExtentDefault() {
        if (this.HasPropertyOrInherited(86)) {
            return @get(86).getMps(this);
        }
			int extent = 0;
			int border = this.GetPaddingStart();
        if (!xslfo.UserAgent.AllowPaddingOnRegions && this is RegionArea) {
            border = 0;
        }
			int padding = this.GetBorderStartWidth();
			int ret = 0;
			xslfo.properties.Property widthProp = @get(86);
        extent = widthProp.getMps(this);
        if (parent != null) {
            extent -= parent.ComputeBlockExtent();
        }
        extent -= border;
        extent -= padding;
        if (this.isReferenceArea()) {
            ret = extent + border + padding;
        } else {
					int paddingOffset = 0;
            if (parent != null) {
                paddingOffset = parent.ComputeBlockExtent();
            }
            ret = paddingOffset + extent + border + padding;
        }
        cachedExtents.cjl = ret;
        cachedExtents._1 = true;
        return ret;
    }
    /// <summary>
    /// Starts from 0 and subtracts the parent's value, the before padding and the before border
    /// width, then adds padding and border back. With parent 10, padding 4 and border 1, extent is
    /// -15: a reference area gets -10 and any other object 0.
    /// </summary>
    private int ComputeRegionBeforeDefault() {
			int height = GetPaddingBefore();
        if (!xslfo.UserAgent.AllowPaddingOnRegions && this is RegionArea) {
            height = 0;
        }
			int padding = this.GetMaxBorderWidthBefore();
			int ret = 0;
			int extent = 0;
        if (parent != null) {
            extent -= parent.ComputeRegionBefore();
        }
        extent -= height;
        extent -= padding;
        if (this.isReferenceArea()) {
            ret = extent + height + padding;
        } else {
					int parentOffset = 0;
            if (parent != null) {
                parentOffset = parent.ComputeRegionBefore();
            }
            ret = parentOffset + extent + height + padding;
        }
        cachedExtents.cjn = ret;
        cachedExtents._3 = true;
        return ret;
    }
    /// <summary>
    /// Mirrors ComputeRegionBeforeDefault, using the after padding and the after border width.
    /// </summary>
    private int ComputeRegionAfterDefault() {
			int height = GetPaddingAfter();
        if (!xslfo.UserAgent.AllowPaddingOnRegions && this is RegionArea) {
            height = 0;
        }
			int padding = this.GetMaxBorderWidthAfter();
			int ret = 0;
			int extent = 0;
        if (parent != null) {
            extent -= parent.ComputeRegionAfter();
        }
        extent -= height;
        extent -= padding;
        if (this.isReferenceArea()) {
            ret = extent + height + padding;
        } else {
					int parentOffset = 0;
            if (parent != null) {
                parentOffset = parent.ComputeRegionAfter();
            }
            ret = parentOffset + extent + height + padding;
        }
        cachedExtents.cjo = ret;
        cachedExtents._4 = true;
        return ret;
    }
    /// <summary>
    /// The value of property 82 plus start padding and start border. Non-reference areas also add
    /// the parent's offset. With 82 = 20, padding 4, border 1 and a non-IBlockArea parent whose
    /// block extent is 30, the result is 55, or 25 for a reference area.
    /// </summary>
    private int ComputeBlockExtentExplicit() {
			int extent = 0;
			int border = this.GetPaddingStart();
        if (!xslfo.UserAgent.AllowPaddingOnRegions && this is RegionArea) {
            border = 0;
        }
			int padding = this.GetBorderStartWidth();
			int ret = 0;
        extent = @get(82).getMps(this);
        if (this.isReferenceArea()) {
            ret = extent + border + padding;
        } else {
					int paddingOffset = 0;
            if (parent != null) {
                paddingOffset = parent.GetBlockExtentOffset();
            }
            ret = paddingOffset + extent + border + padding;
        }
        return ret;
    }
    /// <summary>
    /// Same as ComputeBlockExtentExplicit, using property 80, the before padding and the before
    /// border width.
    /// </summary>
    private int ComputeRegionBeforeExplicit() {
			int extent = 0;
			int height = GetPaddingBefore();
        if (!xslfo.UserAgent.AllowPaddingOnRegions && this is RegionArea) {
            height = 0;
        }
			int padding = this.GetMaxBorderWidthBefore();
			int ret = 0;
        extent = @get(80).getMps(this);
        if (this.isReferenceArea()) {
            ret = extent + height + padding;
        } else {
					int paddingOffset = 0;
            if (parent != null) {
                paddingOffset = parent.GetRegionBeforeOffset();
            }
            ret = paddingOffset + extent + height + padding;
        }
        return ret;
    }
    /// <summary>
    /// Same again, using property 81, the after padding and the after border width.
    /// </summary>
    private int ComputeRegionAfterExplicit() {
			int extent = 0;
			int height = GetPaddingAfter();
        if (!xslfo.UserAgent.AllowPaddingOnRegions && this is RegionArea) {
            height = 0;
        }
			int padding = this.GetMaxBorderWidthAfter();
			int ret = 0;
        extent = @get(81).getMps(this);
        if (this.isReferenceArea()) {
            ret = extent + height + padding;
        } else {
					int paddingOffset = 0;
            if (parent != null) {
                paddingOffset = parent.GetRegionAfterOffset();
            }
            ret = paddingOffset + extent + height + padding;
        }
        return ret;
    }
    /// <summary>
    /// An IBlockArea contributes no offset to its children's explicit extents. Any other parent
    /// passes down its own cached extent, so offsets add up along the chain until an IBlockArea is
    /// reached; the three methods below follow the same rule.
    /// </summary>
    private int GetBlockExtentOffset() {
        if (this is IBlockArea) {
            return 0;
        }
        return ComputeBlockExtent();
    }
    private int GetRegionBeforeOffset() {
        if (this is IBlockArea) {
            return 0;
        }
        return this.ComputeRegionBefore();
    }
    private int GetRegionAfterOffset() {
        if (this is IBlockArea) {
            return 0;
        }
        return this.ComputeRegionAfter();
    }
    private int GetInlineExtentOffset() {
        if (this is IBlockArea) {
            return 0;
        }
        return ComputeInlineExtent();
    }
    /// <summary>
    /// Same as ComputeBlockExtentExplicit, using property 83, end padding and end border.
    /// </summary>
    private int ComputeInlineExtentExplicit() {
			int extent = 0;
			int border = this.GetPaddingEnd();
        if (!xslfo.UserAgent.AllowPaddingOnRegions && this is RegionArea) {
            border = 0;
        }
			int padding = this.GetBorderEndWidth();
			int ret = 0;
        extent = @get(83).getMps(this);
        if (this.isReferenceArea()) {
            ret = extent + border + padding;
        } else {
					int paddingOffset = 0;
            if (parent != null) {
                paddingOffset = parent.GetInlineExtentOffset();
            }
            ret = paddingOffset + extent + border + padding;
        }
        return ret;
    }
    /// <summary>
    /// Returns traits.cuk._3, or traits.cuk._4 for the end side; unlike the before and after
    /// getters, the page flags do not affect these.
    /// </summary>
    public int GetPaddingStart() {
        return traits.cuk._3;
    }
    public int GetPaddingEnd() {
        return traits.cuk._4;
    }
    /// <summary>
    /// Returns property 87 directly when it is set here or inherited. Otherwise it does the same
    /// arithmetic as ComputeBlockExtentDefault with end padding and border. The result is not
    /// cached here; ComputeInlineExtent caches it.
    /// </summary>
    private int ComputeInlineExtentDefault() {
        if (this.HasPropertyOrInherited(87)) {
            return @get(87).getMps(this);
        }
			int extent = 0;
			int border = this.GetPaddingEnd();
        if (!xslfo.UserAgent.AllowPaddingOnRegions && this is RegionArea) {
            border = 0;
        }
			int padding = this.GetBorderEndWidth();
			int ret = 0;
			xslfo.properties.Property heightProp = @get(87);
        extent = heightProp.getMps(this);
        if (parent != null) {
            extent -= parent.ComputeInlineExtent();
        }
        extent -= border;
        extent -= padding;
        if (this.isReferenceArea()) {
            ret = extent + border + padding;
        } else {
					int paddingOffset = 0;
            if (parent != null) {
                paddingOffset = parent.ComputeInlineExtent();
            }
            ret = paddingOffset + extent + border + padding;
        }
        return ret;
    }
    /// <summary>
    /// Uses the start-side border and padding.
    /// </summary>
    public int GetTotalBeforeSpace() {
        return this.GetBorderStartWidth() + this.GetPaddingStart();
    }
    public int GetTotalAfterSpace() {
        return this.GetMaxBorderWidthAfter() + GetPaddingAfter();
    }
    public int GetTotalEndSpace() {
        return this.GetBorderEndWidth() + this.GetPaddingEnd();
    }
    /// <summary>
    /// Gives the same sum as GetTotalInlineSpaceBoth: start border and padding plus end border and
    /// padding.
    /// </summary>
    public int GetTotalInlineSpace() {
			int ret = this.GetTotalBeforeSpace();
        ret += this.GetBorderEndWidth();
        ret += this.GetPaddingEnd();
        return ret;
    }
    /// <summary>
    /// GetSpaceBeforeTotal plus GetTotalAfterSpace; the page flags can reduce either part to 0.
    /// </summary>
    public int ErrorHandler() {
        return this.GetSpaceBeforeTotal() + this.GetTotalAfterSpace();
    }
    public int GetTotalInlineSpaceBoth() {
        return this.GetTotalBeforeSpace() + this.GetTotalEndSpace();
    }
    public int GetMarginSpaceAfter() {
        return @get(82).getMps(this);
    }
    /// <summary>
    /// Sum of properties 83 and 82.
    /// </summary>
    public int GetInlineMargin() {
			xslfo.properties.Property heightProp = @get(83);
        return heightProp.getMps(this) + this.GetMarginSpaceAfter();
    }
    /// <summary>
    /// Starts at this object itself and skips sub-regions, so the first plain RegionArea up the
    /// chain is returned.
    /// </summary>
    public RegionArea GetRegionBody() {
			FlowObject2 node;
        for (node = this; node != null; node = node.GetParent()) {
            if (node is RegionArea && !(node is SubRegionArea)) {
                return (RegionArea)(node);
            }
        }
        return null;
    }
    /// <summary>
    /// Nearest StaticContent, this object included, or null.
    /// </summary>
    public StaticContent GetFlowContainer() {
			FlowObject2 node;
        for (node = this; node != null; node = node.GetParent()) {
            if (node is StaticContent) {
                return (StaticContent)(node);
            }
        }
        return null;
    }
    /// <summary>
    /// Nearest IBlockArea that is not a SubRegionArea, this object included.
    /// </summary>
    public FlowObject2 GetReferenceAncestor() {
			FlowObject2 node;
        for (node = this; node != null; node = node.GetParent()) {
            if (node is IBlockArea && !(node is SubRegionArea)) {
                return node;
            }
        }
        return null;
    }
    /// <summary>
    /// Nearest PageSequence, this object included; logs a warning when there is none.
    /// </summary>
    public PageSequence GetPageSequenceAncestor() {
			FlowObject2 node;
        for (node = this; node != null; node = node.GetParent()) {
            if (node is PageSequence) {
                return node as PageSequence;
            }
        }
        Logger.getLogger().warning("could not get containing page sequence");
        return null;
    }
    /// <summary>
    /// Sets area.an._2 to area._6 minus the before border and padding: _6 = 100 with border 2 and
    /// padding 5 gives 93.
    /// </summary>
    public void UpdateAreaOffset() {
        area.an._2 = area._6 - this.GetSpaceBeforeTotal();
    }
    /// <summary>
    /// GetPaddingBefore plus GetMaxBorderWidthBefore; both can be 0 when lastInPage is set.
    /// </summary>
    public int GetSpaceBeforeTotal() {
			int height = GetPaddingBefore();
			int before = this.GetMaxBorderWidthBefore();
        before += height;
        return before;
    }
    public int getX() {
        return area._5;
    }
    /// <summary>
    /// Compares area.aq with the region body's; false when there is no region body.
    /// </summary>
    public bool IsLargerThanRegion() {
			RegionArea region = GetRegionBody();
        if (region != null && region.area.aq < area.aq) {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Keep-with-next wins first. Then property 139's component 278 counts as 'always' or a
    /// positive integer, and component 279 as 'always' unless the object is larger than its region.
    /// A positive numeric 279 is read as a percentage of area.aq and compared with a.
    /// </summary>
    public bool ShouldKeepTogether(int a) {
        if (this.keepWithNextWithinPage()) {
            return true;
        }
			xslfo.properties.Property kt = @get(139);
        xslfo.properties.Property withinPage = kt.@get(278);
        if (!withinPage.isAuto()) {
            if ("always".Equals(withinPage.getSpecified()) || withinPage.getInteger() > 0) {
                return true;
            }
        }
        xslfo.properties.Property withinColumn = kt.@get(279);
        if (!withinColumn.isAuto()) {
            if ("always".Equals(withinColumn.getSpecified())) {
                if (this.IsLargerThanRegion()) {
                    Logger.getLogger().warning("block-level element has  keep-together='always' or keep-together.within-page='always' but is larger than containing region.  Block will be split over two pages");
                    return false;
                }
                return true;
            }
            if (withinColumn.getInteger() > 0) {
					// Only plain decimal strings such as '30', '-2.5' or '.5' are parsed. With aq
					// = 1000 and '30', p is 300, so the method returns false when a is 300 or more
					// and true below that.
					RegexPattern percentPat = RegexBuilder._1("^(-?\\d+(\\.\\d*)?|\\.\\d+)$");
                if (percentPat._1(withinColumn.getSpecified())) {
                    try {
                        double percent = NumberParser._1(withinColumn.getSpecified());
							int p = (int) (area.aq * percent / 100);
                        if (p <= a) {
                            return false;
                        }
                        return true;
						} catch (Exception) {
						}
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Runs the same property checks as ShouldKeepTogether, but any 'always' or positive integer in
    /// either component counts, with no size comparison or percentage.
    /// </summary>
    public bool HasKeepTogetherAlways() {
			xslfo.properties.Property kt;
			xslfo.properties.Property withinPage;
			xslfo.properties.Property withinColumn;

        if (this.keepWithNextWithinPage()) {
            return true;
        }
        kt = @get(139);
        withinPage = kt.@get(278);
        if (!withinPage.isAuto()) {
            if ("always".Equals(withinPage.getSpecified()) || withinPage.getInteger() > 0) {
                return true;
            }
        }
        withinColumn = kt.@get(279);
        if (!withinColumn.isAuto()) {
            if ("always".Equals(withinColumn.getSpecified()) || withinColumn.getInteger() > 0) {
                return true;
            }
        }
        return false;
    }
    public bool IsLastInPage() {
        return lastInPage;
    }
    public void SetLastInPage(bool a) {
        lastInPage = a;
        pageStateSet = true;
    }
    public bool IsFirstInPage() {
        return firstInPage;
    }
    /// <summary>
    /// Sets both flags, which also marks page state as set.
    /// </summary>
    public void SetPageBoundaries(bool a, bool b) {
        this.SetFirstInPage(a);
        this.SetLastInPage(b);
    }
    public void SetFirstInPage(bool a) {
        firstInPage = a;
        pageStateSet = true;
    }
    /// <summary>
    /// True once either page flag has been set, whatever its value; only RestorePageState can turn
    /// it back to false.
    /// </summary>
    public bool HasPageState() {
        return pageStateSet;
    }
    public bool PageStateUnset() {
        return !pageStateSet;
    }
    /// <summary>
    /// Matches the exact type, starting at the parent: a subclass of a does not match, and this
    /// object is never returned.
    /// </summary>
    public FlowObject2 FindAncestorOfType(Type a) {
			FlowObject2 node;
        for (node = parent; node != null; node = node.parent) {
            if (node.GetType().Equals(a)) {
                return node;
            }
        }
        return null;
    }
    /// <summary>
    /// This lookup and the next two include this object in the search, unlike GetListAncestor.
    /// </summary>
    public TableArea GetListSelfOrAncestor() {
			FlowObject2 node;
        for (node = this; node != null; node = node.parent) {
            if (node is TableArea) {
                return (TableArea)(node);
            }
        }
        return null;
    }
    public TableBody GetCellSelfOrAncestor() {
			FlowObject2 node;
        for (node = this; node != null; node = node.parent) {
            if (node is TableBody) {
                return (TableBody)(node);
            }
        }
        return null;
    }
    public TableHeaderOrFooter GetRowSelfOrAncestor() {
			FlowObject2 node;
        for (node = this; node != null; node = node.parent) {
            if (node is TableHeaderOrFooter) {
                return (TableHeaderOrFooter)(node);
            }
        }
        return null;
    }
    /// <summary>
    /// Same check as HasProperty: this object's own slot only.
    /// </summary>
    public bool HasSpecifiedProperty(short a) {
        return !(properties[a] == null);
    }
    /// <summary>
    /// Checks only this object's own slots for each id in a; an empty array gives false.
    /// </summary>
    public bool HasAnySpecifiedProperty(int[] a) {
        for (int i = 0; i < a.Length; i++) {
            if (properties[a[i]] != null) {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Resolves property 27 as a colour for this object and stores it in traits.cul.
    /// </summary>
    public void UpdateBackgroundColor() {
        traits.cul = @get(27).getColor(this);
    }
    protected void ClearRecalcFlag() {
        recalcPending = false;
    }
    /// <summary>
    /// True only when a recalculation is pending and no page state has been set.
    /// </summary>
    public bool NeedsRecalc() {
        if (!recalcPending) {
            return false;
        }
        if (HasPageState()) {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Copies the four border traits computed by ComputeTraits into the border set, in the order
    /// before, after, start, end. borderSet must be non-null, which ComputeTraits checks before
    /// calling.
    /// </summary>
    protected void ApplyBorderSet() {
        borderSet.setBorder(BorderSide.Before, traits.cuj);
        borderSet.setBorder(BorderSide.After, traits._2);
        borderSet.setBorder(BorderSide.Start, traits._3);
        borderSet.setBorder(BorderSide.End, traits._4);
    }
    /// <summary>
    /// Passes one side straight to the border set; traits are not updated.
    /// </summary>
    public void SetBorderSide(BorderSide a, BorderStyle b, int c, ColorValue d, int e) {
        borderSet.setBorder(a, b, c, d, e);
    }
    public virtual void dumpPosition() {
    }
	/// <summary>
	/// Walks up from this object to the first PdfDocument. If the chain ends without one, execution
	/// breaks into the debugger.
	/// </summary>
	public void AssertRootAncestor() {
		FlowObject2 node;
		for (node = this; node != null && !(node is PdfDocument); node = node.GetParent()) {
		}
		if (!(node is PdfDocument)) {
			System.Diagnostics.Debugger.Break();
		}
	}
    /// <summary>
    /// Once page state is set, only the fragment marked first in page reports a break; others get
    /// Auto. Property 138 maps 'page', 'odd-page' and 'even-page' to break types; 'auto', 'column'
    /// and anything else give Auto.
    /// </summary>
    public BreakType GetBreakAfterType() {
        if (HasPageState() && !IsFirstInPage()) {
            return BreakType.Auto;
        }
			xslfo.properties.Property position = @get(138);
			string value = position.getString();
        if ("auto".Equals(value)) {
            return BreakType.Auto;
        }
        if ("page".Equals(value)) {
            return BreakType.Page;
        }
        if ("odd-page".Equals(value)) {
            return BreakType.OddPage;
        }
        if ("even-page".Equals(value)) {
            return BreakType.EvenPage;
        }
        return BreakType.Auto;
    }
    /// <summary>
    /// Only the last fragment of a split keeps its break-after (137) as a page break: page, odd-page
    /// or even-page.
    /// </summary>
    public bool IsPageBreakBefore() {
        // With no page state the property is read directly; once set, only the fragment marked
        // last in page can report the break.
        if (HasPageState() && !IsLastInPage()) {
            return false;
        }
        string value = @get(137).getString();
        if ("page".Equals(value) || "odd-page".Equals(value) || "even-page".Equals(value)) {
            return true;
        }
        return false;
    }
    public int getBlockProgressionDimension() {
        return area.aq;
    }
    /// <summary>
    /// Only IBlockArea objects rotate; every other object returns a unchanged. Property 146 must be
    /// one of the six listed strings, and any other value adds nothing.
    /// </summary>
    public Orientation ApplyRotation(Orientation a) {
        Orientation direction = a;
        if (this is IBlockArea) {
				string rotation = @get(146).getString();
			int degree = AreaUtils._1(direction);
            if ("90".Equals(rotation)) {
                degree += 90;
            } else if ("180".Equals(rotation)) {
                degree += 180;
            } else if ("270".Equals(rotation)) {
                degree += 270;
            } else if ("-90".Equals(rotation)) {
                degree -= 90;
            } else if ("-180".Equals(rotation)) {
                degree -= 180;
            } else if ("-270".Equals(rotation)) {
                degree -= 270;
            }
            // If AreaUtils._1 gives 270 for the incoming orientation and the value is '180', the
            // sum 450 becomes 90 and the result is Rotate90. Starting from 0 with '-270', the sum
            // -270 is lifted to 90.
            degree %= 360;
            if (degree > 360) {
                degree -= 360;
            }
            if (degree < 0) {
                degree += 360;
            }
            // A result that is not a multiple of 90 leaves the incoming orientation unchanged.
            if (degree == 0) {
                direction = Orientation.Rotate0;
            } else if (degree == 90) {
                direction = Orientation.Rotate90;
            } else if (degree == 180) {
                direction = Orientation.Rotate180;
            } else if (degree == 270) {
                direction = Orientation.Rotate270;
            }
            return direction;
        }
        return a;
    }
    public string GetLocationText() {
			int line = sourcePosition._1;
			StaticContent flow = GetFlowContainer();
        if (flow != null && flow.sourcePosition != null) {
            line += flow.sourcePosition._1 - 1;
        }
			StringBuilder summary = new StringBuilder();
			StringBuilder builder = summary;
			object[] parts = new object[4];
			parts[0] = "line ";
			parts[1] = line;
			parts[2] = " pos ";
			parts[3] = sourcePosition._2;
			builder.Append(string.Concat(parts));
        return summary.ToString();
    }
    /// <summary>
    /// Order matters here: source position, parent, container ancestors, own attributes, then the
    /// stacking value in area.at.
    /// </summary>
    public void InitializeFromAttributes(GenericMap a, LayoutContext b) {
        if (b.cyt is IXmlLineInfo) {
            IXmlLineInfo lineInfo = (IXmlLineInfo)(b.cyt);
            if (lineInfo.HasLineInfo()) {
                sourcePosition._1 = lineInfo.LineNumber;
                sourcePosition._2 = lineInfo.LinePosition;
            }
        }
        // The parent must be set before the steps below: ApplyContainerAncestors walks the parent
        // chain, and unknown-attribute reports locate the object through it.
        setParent(b.eay());
        // Container ancestors' inheritable values go in first, so this object's own attributes,
        // applied next, replace them.
        ApplyContainerAncestors();
        this.ApplyAttributes(b, a);
        // A default derived from the context, replaced by property 230's integer when that
        // property is set on this object itself.
        area.at = b.ebc() * 5;
        if (this.HasSpecifiedProperty(230)) {
				int zIndex = @get(230).getInteger();
            area.at = zIndex;
        }
    }
    /// <summary>
    /// Moves this object's area, then lets a subclass move its children through the virtual
    /// offsetChildren, which does nothing in this class.
    /// </summary>
    public void OffsetBy(int a, int b) {
        this.ShiftArea(a, b);
        this.offsetChildren(a, b);
    }
    /// <summary>
    /// A horizontal shift moves area._5, area.an._1 and area._7 by the same amount; a vertical
    /// shift moves _6, an._2 and _8. Zero deltas leave those fields untouched.
    /// </summary>
    public void ShiftArea(int a, int b) {
        if (a != 0) {
            area._5 += a;
            area.an._1 += a;
            area._7 += a;
        }
        if (b != 0) {
            area._6 += b;
            area.an._2 += b;
            area._8 += b;
        }
    }
    public virtual void offsetChildren(int x, int y) {
    }
    /// <summary>
    /// False for a fragment marked first in page, or when property 140 is not set on this object
    /// itself. Otherwise true when component 278 or 279 holds a keep.
    /// </summary>
    public bool keepWithNextWithinPage() {
        if (HasPageState() && IsFirstInPage()) {
            return false;
        }
        if (!this.HasSpecifiedProperty(140)) {
            return false;
        }
			xslfo.properties.Property kt = @get(140);
        if (this.IsKeepWithinPage(kt)) {
            return true;
        }
        return this.HasSpaceAfterValue(kt);
    }
    /// <summary>
    /// Same gates as keepWithNextWithinPage, but checks components 280 and 278.
    /// </summary>
    public bool HasKeepWithNextOnPage() {
        if (HasPageState() && IsFirstInPage()) {
            return false;
        }
        if (!this.HasSpecifiedProperty(140)) {
            return false;
        }
			xslfo.properties.Property kt = @get(140);
        if (this.IsKeepWithinLine(kt)) {
            return true;
        }
        return this.IsKeepWithinPage(kt);
    }
    /// <summary>
    /// Same gates, checking only component 280.
    /// </summary>
    public bool HasKeepWithNextBlockOnly() {
        if (HasPageState() && IsFirstInPage()) {
            return false;
        }
        if (!this.HasSpecifiedProperty(140)) {
            return false;
        }
			xslfo.properties.Property kt = @get(140);
        return this.IsKeepWithinLine(kt);
    }
    /// <summary>
    /// Only the literal strings 'auto' and '0' mean no keep; any other specified value, such as '1'
    /// or 'always', counts. The next two methods apply the same test to components 279 and 280.
    /// </summary>
    private bool IsKeepWithinPage(xslfo.properties.Property a) {
			xslfo.properties.Property withinPageProp = a.@get(278);
        string withinPage = withinPageProp.getSpecified();
        if ("auto".Equals(withinPage) || "0".Equals(withinPage)) {
            return false;
        }
        return true;
    }
    public bool HasSpaceAfterValue(xslfo.properties.Property a) {
			xslfo.properties.Property withinColumnProp = a.@get(279);
        string withinColumn = withinColumnProp.getSpecified();
        if ("auto".Equals(withinColumn) || "0".Equals(withinColumn)) {
            return false;
        }
        return true;
    }
    private bool IsKeepWithinLine(xslfo.properties.Property a) {
			xslfo.properties.Property withinLineProp = a.@get(280);
        string withinLine = withinLineProp.getSpecified();
        if ("auto".Equals(withinLine) || "0".Equals(withinLine)) {
            return false;
        }
        return true;
    }
    public bool keepWithNextOnPageOrColumn() {
        if (HasPageState() && IsFirstInPage()) {
            return false;
        }
			xslfo.properties.Property kt = @get(140);
			xslfo.properties.Property withinColumnProp = kt.@get(279);
			string withinColumn = withinColumnProp.getSpecified();

        if ("auto".Equals(withinColumn) || "0".Equals(withinColumn)) {
				xslfo.properties.Property withinPageProp = kt.@get(278);
            withinColumn = withinPageProp.getSpecified();
            if ("auto".Equals(withinColumn) || "0".Equals(withinColumn)) {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Reads property 141, component 280 first and then 278, with the same first-in-page gate as
    /// the keep-with-next checks.
    /// </summary>
    public bool KeepWithPreviousOnPageOrColumn() {
        if (HasPageState() && IsFirstInPage()) {
            return false;
        }
			xslfo.properties.Property kt = @get(141);
			xslfo.properties.Property withinLineProp = kt.@get(280);
        string withinLine = withinLineProp.getSpecified();
        if ("auto".Equals(withinLine) || "0".Equals(withinLine)) {
				xslfo.properties.Property withinPageProp = kt.@get(278);
            withinLine = withinPageProp.getSpecified();
            if ("auto".Equals(withinLine) || "0".Equals(withinLine)) {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Saves only pageStateSet; RestorePageState puts it back.
    /// </summary>
    protected void SaveRecalcState() {
        savedPageState = pageStateSet;
    }
    protected void RestorePageState() {
        pageStateSet = savedPageState;
    }
    public xslfo.properties.Property GetPropertyRaw(short a) {
        return properties[a];
    }
    /// <summary>
    /// Reads property 116 and, for right-to-left content, turns 'start' into 'right' and 'end' into
    /// 'left'; other values pass through. ReversibleArea and IBlockSplittable objects with a parent
    /// use the parent's direction instead of their own.
    /// </summary>
    protected string GetEffectiveTextAlign() {
			string startEnd = @get(116).getSpecified();
			bool rightToLeft = traits.cui;
        if (this is ReversibleArea && parent != null) {
            rightToLeft = parent.traits.cui;
        }
        if (this is IBlockSplittable && parent != null) {
            rightToLeft = parent.traits.cui;
        }
        if (rightToLeft) {
            if ("start".Equals(startEnd)) {
                startEnd = "right";
            } else if ("end".Equals(startEnd)) {
                startEnd = "left";
            }
        }
        return startEnd;
    }
    protected void ClearProperties() {
        System.Array.Clear(properties, 0, properties.Length);
    }
    /// <summary>
    /// Called from the constructor; subclasses can override it to supply a different border set.
    /// </summary>
    public virtual void initialiseBorderSet() {
        borderSet = new BorderSet();
    }
    public BorderSet GetBorderSet() {
        return borderSet;
    }
    /// <summary>
    /// Collects the unbroken run of ConditionalContainer ancestors directly above this object,
    /// nearest first, and stops at the first other node. A container, then another container, then
    /// a block collects the two containers.
    /// </summary>
    private void ApplyContainerAncestors() {
        ObjectList apply = null;
			FlowObject2 node;
        for (node = this.parent; node != null; node = node.parent) {
            if (!(node is ConditionalContainer)) {
                break;
            }
            if (apply == null) {
                apply = new ObjectList();
            }
            apply.Add(node);
        }
        if (apply == null) {
            return;
        }
        this.ApplyAncestorList(apply);
    }
    /// <summary>
    /// Takes a nearest-first list and copies from its last entry to its first. Each copy fills only
    /// ids that were empty before the call, so own values survive and nearer ancestors win over
    /// farther ones. A null list, or one whose dmj() is 0, does nothing.
    /// </summary>
    public void ApplyAncestorList(ObjectList a) {
        if (a == null || a.dmj() == 0) {
            return;
        }
			xslfo.properties.Property[] oldProps = (xslfo.properties.Property[]) properties.Clone();
        for (int i = a.Count - 1; i >= 0; i--) {
            this.CopyInheritableProperties((FlowObject2)a[i], true, oldProps);
        }
    }
    public virtual void dumpBorders() {
        if (borderSet != null) {
            borderSet.dump();
        }
    }
    public void SetSuppressBorderPadding(bool a) {
        suppressBorderPadding = a;
    }
    /// <summary>
    /// Reads the width from the start-side border trait, or the end side below; both are 0 while
    /// suppressBorderPadding is set.
    /// </summary>
    public int GetBorderStartWidth() {
        if (suppressBorderPadding) {
            return 0;
        }
        return traits._3.cuc;
    }
    public int GetBorderEndWidth() {
        if (suppressBorderPadding) {
            return 0;
        }
        return traits._4.cuc;
    }
    /// <summary>
    /// 0 when this object is first in page and HasBorderAtStart is false, and also while
    /// suppressBorderPadding is set; otherwise the border set's largest after width.
    /// </summary>
    public int GetMaxBorderWidthAfter() {
        if (IsFirstInPage() && !this.HasBorderAtStart()) {
            return 0;
        }
        if (suppressBorderPadding) {
            return 0;
        }
			int ret = borderSet.getMaxBorderWidthAfter();
        return ret;
    }
    /// <summary>
    /// 0 while suppressBorderPadding is set, or when this object is last in page and HasBorderAtEnd
    /// is false; otherwise the border set's largest before width.
    /// </summary>
    public int GetMaxBorderWidthBefore() {
        if (suppressBorderPadding) {
            return 0;
        }
			int ret = borderSet.getMaxBorderWidthBefore();
        if (this.IsLastInPage() && !this.HasBorderAtEnd()) {
            ret = 0;
        }
        return ret;
    }
    /// <summary>
    /// Resolves property 37 once, with 37 also as fallback, treats it as a PropertyFlag and caches
    /// the answer. Later changes to the property are not seen.
    /// </summary>
    public bool HasBorderAtStart() {
        if (borderAtStartState == 0) {
				PropertyFlag displayAlign = (PropertyFlag)(this.ResolveProperty(37, 37));
            if (displayAlign._1()) {
                borderAtStartState = 1;
            } else {
                borderAtStartState = -1;
            }
        }
        return borderAtStartState == 1;
    }
    /// <summary>
    /// Same as HasBorderAtStart, using property 34 and borderAtEndState.
    /// </summary>
    public bool HasBorderAtEnd() {
        if (borderAtEndState == 0) {
				PropertyFlag lineHeight = (PropertyFlag)(this.ResolveProperty(34, 34));
            if (lineHeight._1()) {
                borderAtEndState = 1;
            } else {
                borderAtEndState = -1;
            }
        }
        return borderAtEndState == 1;
    }
    public virtual string getBlockDescriptionForErrorMessages() {
        return "object";
    }
    public virtual bool canContainCharacterData() {
        return false;
    }
    public string GetNodeNameValue() {
        return @get(221).getSpecified();
    }
    /// <summary>
    /// a must not be null, since Equals is called on it.
    /// </summary>
    public bool IsNodeNamed(string a) {
        if (a.Equals(this.GetNodeNameValue())) {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Always true for an IBlockArea. For other objects it is true when the before padding or
    /// border is non-zero, and both can be 0 on a last-in-page fragment.
    /// </summary>
    public bool HasLeadingSpace() {
        if (this is IBlockArea) {
            return true;
        }
			int height = GetPaddingBefore();
        if (height > 0) {
            return true;
        }
			int borderBefore = this.GetMaxBorderWidthBefore();
        return !(borderBefore == 0);
    }
    /// <summary>
    /// Mirrors HasLeadingSpace with the after padding and border, which can be 0 on a first-in-page
    /// fragment.
    /// </summary>
    public bool HasTrailingSpace() {
        if (this is IBlockArea) {
            return true;
        }
			int height = GetPaddingAfter();
        if (height > 0) {
            return true;
        }
			int borderAfter = this.GetMaxBorderWidthAfter();
        return !(borderAfter == 0);
    }
    /// <summary>
    /// Gives this object its own copy of a's border set. When a or its set is null, this object's
    /// set becomes null as well, and ComputeTraits then skips ApplyBorderSet.
    /// </summary>
    public void CopyBorderSetFrom(FlowObject2 a) {
        if (a != null && a.borderSet != null) {
            borderSet = (BorderSet)a.borderSet.Clone();
            return;
        }
        borderSet = null;
    }
    /// <summary>
    /// Only IPositionable objects with a writer are written; every other case logs a warning and
    /// draws nothing.
    /// </summary>
    public void Render(Page a) {
        if (this is IPositionable) {
				IPositionable positionable = (IPositionable)(this);
				AreaWriter writer = positionable.getWriter();
            if (writer != null) {
                writer.write(a, this);
                return;
            }
        }
        Logger.getLogger().warning("no writer found for object of class " + this.GetType().Name);
    }
    public AreaBox getAreaRO() {
        return area;
    }
    public long GetNodeId() {
        return nodeId;
    }
    /// <summary>
    /// 0 when there is no parent.
    /// </summary>
    public long GetParentNodeId() {
        if (parent == null) {
            return 0L;
        }
        return parent.GetNodeId();
    }
    /// <summary>
    /// False for null. True for this object itself, for its clones, and for objects given the same
    /// id through CopyInstanceId.
    /// </summary>
    public bool HasSameInstanceId(FlowObject2 other) {
        if (other != null && other.instanceId == instanceId) {
            return true;
        }
        return false;
    }
    public void CopyInstanceId(FlowObject2 a) {
        instanceId = a.instanceId;
    }
    public long GetInstanceId() {
        return instanceId;
    }
    public virtual bool prependImpl(FlowObject2 other) {
        return false;
    }
    /// <summary>
    /// A null a counts as success with nothing done. Otherwise both objects must be of the same
    /// class as ClassHelper.sameClass decides, and the work is left to the virtual prependImpl,
    /// which returns false in this class.
    /// </summary>
    public bool TryPrepend(FlowObject2 a) {
        if (a == null) {
            return true;
        }
        if (!xslfo.utils.helpers.ClassHelper.sameClass(this, a)) {
			Logger.getLogger().severe("failed to prepend a " + a.GetType().Name + " to a " + GetType().Name);
            return false;
        }
			bool prepended = this.prependImpl(a);
        return prepended;
    }
    /// <summary>
    /// area._6 minus area.aq when AreaUtils._2 holds for this object, otherwise area._6 minus
    /// area.ao.
    /// </summary>
    public int GetOverflowExtent() {
        if (AreaUtils._2(this)) {
            return area._6 - area.aq;
        }
        return area._6 - area.ao;
    }
    public void AddMarker(ExtentTracker a) {
        if (markers == null) {
            markers = new ObjectList();
        }
        markers._1(a);
    }
    public ObjectList GetMarkers() {
        return markers;
    }
    /// <summary>
    /// Passes the page number to each marker, along with whether this object is the marker's own
    /// parent.
    /// </summary>
    public void updateContainedMarkers(int logicalPageNumber) {
        if (markers == null) {
            return;
        }
			foreach (ExtentTracker marker in markers) {
            marker.Include(logicalPageNumber, marker.GetParent() == this);
        }
    }
    /// <summary>
    /// Checks own slots only. When AreaUtils._2 holds, property 100, or property 97 whose component
    /// 283 is not auto; otherwise property 108, or property 101 with the same component test.
    /// </summary>
    public bool HasPendingPageBreak() {
        if (AreaUtils._2(this)) {
            if (this.HasSpecifiedProperty(100)) {
                return true;
            }
            if (this.HasSpecifiedProperty(97) && !@get(97).@get(283).isAuto()) {
                return true;
            }
        } else {
            if (this.HasSpecifiedProperty(108)) {
                return true;
            }
            if (this.HasSpecifiedProperty(101) && !@get(101).@get(283).isAuto()) {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Same first-in-page gate as GetBreakAfterType, but only 'column' in property 138 gives a
    /// break.
    /// </summary>
    public BreakType GetColumnBreakAfter() {
        if (HasPageState() && !IsFirstInPage()) {
            return BreakType.Auto;
        }
			xslfo.properties.Property breakSpec = @get(138);
			string value = breakSpec.getString();
        if ("column".Equals(value)) {
            return BreakType.Column;
        }
        return BreakType.Auto;
    }
    /// <summary>
    /// Same last-in-page gate as IsPageBreakBefore, but only 'column' in property 137 gives a
    /// break.
    /// </summary>
    public BreakType GetColumnBreakBefore() {
        if (HasPageState() && !IsLastInPage()) {
            return BreakType.Auto;
        }
			xslfo.properties.Property breakSpec = @get(137);
			string value = breakSpec.getString();
        if ("column".Equals(value)) {
            return BreakType.Column;
        }
        return BreakType.Auto;
    }
    /// <summary>
    /// Reads this object's own slot of property 147 only, so an inherited 'all' does not count.
    /// </summary>
    public bool IsSpanAll() {
        if (!this.HasSpecifiedProperty(147)) {
            return false;
        }
			xslfo.properties.Property span = @get(147);
        if ("all".Equals(span.getSpecified())) {
            return true;
        }
        return false;
    }

	// The layout side of FlowObject2: the traits and the orientation setters.
	public Traits traits = default(Traits);

	/// <summary>
	/// All five return a reference to the same traits field, so assigning through any of them
	/// changes this object's traits.
	/// </summary>
	public ref Traits dk { get { return ref traits; } }
	public ref Traits positioning { get { return ref traits; } }
	public ref Traits Position { get { return ref traits; } }
	public ref Traits position { get { return ref traits; } }
	public ref Traits PositionType { get { return ref traits; } }

	/// <summary>
	/// Takes the orientation and works out the other traits from the properties (see
	/// ComputeTraits).
	/// </summary>
	public void ApplyOrientation(Orientation a)
	{
		SetLayoutContext(a);
		ComputeTraits();
	}

	/// <summary>
	/// Does exactly what ApplyOrientation does, as does _2 below.
	/// </summary>
	public void SetOrientation(Orientation a)
	{
		ApplyOrientation(a);
	}

	public void _2(Orientation a)
	{
		ApplyOrientation(a);
	}

	/// <summary>
	/// The traits that come from properties: the direction (writing-mode rl-tb) of blocks and
	/// regions; for areas that draw borders, the background colour, the colour, the four borders
	/// (a style of none or hidden gives no width) and the four paddings, then the border set.
	/// </summary>
	protected void ComputeTraits()
	{
		if (this is Block || this is RegionArea)
		{
			// Only Block and RegionArea set their direction here; other objects keep traits.cui as
			// it is.
			traits.cui = "rl-tb".Equals(@get(219).getSpecified());
		}
		// Objects that do not draw borders stop here, so their padding getters return whatever
		// traits.cuk already holds.
		if (!(this is IBorderedArea))
		{
			return;
		}
		UpdateBackgroundColor();
		traits.Color = @get(131).getColor(this);
		traits.cuj = ComputeBorder(32, 33, 34);
		traits._2 = ComputeBorder(35, 36, 37);
		traits._3 = ComputeBorder(38, 39, 40);
		traits._4 = ComputeBorder(41, 42, 43);
		traits.cuk._1 = @get(56).getMps(this);
		traits.cuk._2 = @get(57).getMps(this);
		traits.cuk._3 = @get(58).getMps(this);
		traits.cuk._4 = @get(59).getMps(this);
		if (borderSet != null)
		{
			ApplyBorderSet();
		}
		// Paddings and borders feed the cached extents, so those are marked stale after
		// recomputing.
		ResetCachedMetrics();
	}

	/// <summary>
	/// Reads one side's style, width and colour ids. With a none or hidden style, the width and
	/// colour keep their default values.
	/// </summary>
	private BorderCollapseState ComputeBorder(short colorId, short styleId, short widthId)
	{
		BorderCollapseState side = default(BorderCollapseState);
		side.style = BorderStyleParser.Parse(@get(styleId).getSpecified());
		if (side.style != BorderStyle.none && side.style != BorderStyle.hidden)
		{
			side.width = @get(widthId).getMps(this);
			side.color = @get(colorId).getColor(this);
		}
		return side;
	}

	/// <summary>
	/// absolute-position (id 3) is absolute or fixed: the area takes no space in the flow.
	/// </summary>
	public bool isAbsolutelyPositioned()
	{
		string value = @get(3).getSpecified();
		return "absolute".Equals(value) || "fixed".Equals(value);
	}

	// The FO side of FlowObject2 that the property functions read.
	/// <summary>
	/// whether any of the common border, padding and background properties is given
	/// </summary>
	internal struct BorderPaddingBackground
	{
		public bool isSet;
	}

	/// <summary>
	/// the common border, padding and background properties (ids 26 to 63)
	/// </summary>
	public BorderPaddingBackground commonBorderPaddingBackground
	{
		get
		{
			BorderPaddingBackground result = new BorderPaddingBackground();
			// Checks this object's own slots only, ignoring inherited values, and stops at the
			// first id that is set.
			for (short id = 26; id <= 63; id++)
			{
				if (HasSpecifiedProperty(id))
				{
					result.isSet = true;
					break;
				}
			}
			return result;
		}
	}

    // The post-layout display-align step of the table and list areas.
    /// <summary>
    /// display-align moves the content of a reference area only (a cell, a block-container, a
    /// region), and those align their own content after they have grown to their final size
    /// (a row stretches its cells before they align). The table, row group, row and list areas
    /// that call this are not reference areas, so their content stays where it is.
    /// </summary>
    public void dia()
    {
    }

    /// <summary>
    /// Both this and ApplyDisplayAlign call dia, which does nothing, so these areas' content keeps
    /// its position.
    /// </summary>
    public void ResolveAlignment()
    {
        dia();
    }

    public void ApplyDisplayAlign()
    {
        dia();
    }
}

internal partial class FormattingObject : System.ICloneable, IMarkerContainer {
    /// <summary>
    /// Set only by Clone to the object the clone was made from. It stays null for objects built by
    /// the constructor.
    /// </summary>
    private FormattingObject          cloneSource;
    /// <summary>
    /// Created on the first addMarker call, so getMarkers returns null for an object that never
    /// received a marker. MemberwiseClone in Clone makes a clone share this list with its source.
    /// </summary>
    private VisitableList       markers;
    /// <summary>
    /// Shared by every instance. Each constructor call takes its current value and then increments
    /// it.
    /// </summary>
    private static long  instanceCounter = 0;
    /// <summary>
    /// Identity used by isSameInstance. Clone keeps it through MemberwiseClone and copyInstanceId
    /// overwrites it, so several objects can share one value while their serial values stay
    /// distinct.
    /// </summary>
    private long          instanceId;
    /// <summary>
    /// Cache for isBorderAfterDefined: 0 means not yet resolved, 1 means the resolved border was
    /// discardable and -1 means it was not. Nothing shown here sets it back to 0.
    /// </summary>
    private short         borderAfterState = 0;
    /// <summary>
    /// Same three-state cache, used by isBorderBeforeDefined.
    /// </summary>
    private short         borderBeforeState = 0;
    protected bool        borderSuppressed;
    /// <summary>
    /// Filled once by the static constructor. copyInheritable iterates over exactly this list of
    /// ids.
    /// </summary>
    protected static short[] inheritablePropertyIds;
    protected ConditionalBorder        borderSet;
    /// <summary>
    /// Names applied in the first pass of applyAttributes through setAttribute. Every shorthand
    /// name is also copied in here, but shorthandAttributes is tested first, so only the four
    /// space-* names actually reach setAttribute through this map.
    /// </summary>
    private static xslfo.collections.GenericMap priorityAttributes = new xslfo.collections.GenericMap();
    /// <summary>
    /// Names whose values go to setAttributeInContext in the first pass of applyAttributes, instead
    /// of being parsed as a single property.
    /// </summary>
    private static xslfo.collections.GenericMap shorthandAttributes = new xslfo.collections.GenericMap();
    /// <summary>
    /// Line recorded from the XML reader or from setSourceLocation. getSourceLocation adds the
    /// enclosing StaticContentNode's line to it.
    /// </summary>
    private int               sourceLine;
    private int               sourcePosition;
    public CellBorders layoutTraits;
    public  bool         isRightToLeft;
    /// <summary>
    /// Each cached flag guards its stored value. Once set, the getters return the stored number
    /// until resetCachedFlags clears the flags, so a change to properties, parent or layoutTraits
    /// needs a reset before new values appear.
    /// </summary>
    public  bool          widthCached;
    public  int          cachedWidth;
    public  bool          heightCached;
    public  int          cachedHeight;
    public  bool          inlineStartCached;
    public  int          cachedInlineStart;
    public  bool          inlineEndCached;
    public  int          cachedInlineEnd;
    public  bool          isVerticalWriting;
    public  int          startOffset;
    public  bool          isFloating;
    public  int          inlineSize;
    public  int          blockSize;
    public  bool          isLocked;
    public  int          pageBase;
    public  int          xPosition;
    public  int          yPosition;
    public  int          innerOffset;
    public  int          spaceBefore;
    public  int          spaceAfter;
    public  int          innerStart;
    public  int          xEnd;
    public  int          yEnd;
    public  int          inlineEndPosition;
    public  int          blockEndPosition;
    /// <summary>
    /// Local values indexed by property id, with 305 slots. A null slot means not set on this node,
    /// and resolveProperty then climbs to the parent or falls back to a default. Clone shares this
    /// array with the copy.
    /// </summary>
    private xslfo.properties.Property[] properties;
    private FormattingObject         parent;
    /// <summary>
    /// Starts at 1, so serial values handed out before any wraparound are at least 1.
    /// </summary>
    private static long  serialCounter = 1;
    /// <summary>
    /// Per-object number from assignSerial. Unlike instanceId, Clone gives the copy a fresh value.
    /// </summary>
    private long serial=0;
    protected PdfWriter        context;
    public static long    createdCount = 0;
    /// <summary>
    /// Read by isLayoutPending and cleared by clearLayoutPending.
    /// </summary>
    private bool         layoutPending;
    /// <summary>
    /// initialiseBorderSet is virtual, so a subclass override runs here, before the subclass
    /// constructor body has run.
    /// </summary>
    public FormattingObject(PdfWriter rc) {
        instanceId = (instanceCounter++);
        context = rc;
        assignSerial();
        layoutTraits = new CellBorders();
        properties = new xslfo.properties.Property[305];
        initialiseBorderSet();
        if(instanceCounter>long.MaxValue){
            instanceCounter=0;
        }
    }
    /// <summary>
    /// Takes the next shared serial. Once a value above int.MaxValue has been handed out, the
    /// counter is reset, so the following object receives 0 and numbering restarts from there.
    /// </summary>
    private void assignSerial() {
        serial=(serialCounter++);
        if(serial>int.MaxValue){
            serialCounter=0;
        }
    }
    public void setContainer(Orientation orientation) {
        absoluteOrientation = orientation;
    }
    public FormattingObject getParent() {
        return parent;
    }
    /// <summary>
    /// Walks from the parent upward and never tests this node. Returns the first ancestor that is a
    /// BlockBox or a subclass of one, or null when the root is passed without a match. The other
    /// getAncestor methods below follow the same pattern with a different type.
    /// </summary>
    public    FormattingObject    getAncestorBlock() {
        FormattingObject ancestor;
        for (ancestor = parent; ancestor != null; ancestor = ancestor.parent) {
            if (ancestor is BlockBox) {
                return ancestor;
            }
        }
        return null;
    }
    public    BlockArea2     getAncestorGroup() {
        FormattingObject ancestor;
        for (ancestor = parent; ancestor != null; ancestor = ancestor.parent) {
            if (ancestor is BlockArea2) {
                return(BlockArea2)ancestor;
            }
        }
        return null;
    }
    public    TableCell     getAncestorListBody() {
        FormattingObject ancestor;
        for (ancestor = parent; ancestor != null; ancestor = ancestor.parent) {
            if (ancestor is TableCell) {
                return(TableCell)ancestor;
            }
        }
        return null;
    }
    public    TableBlock   getAncestorTable() {
        FormattingObject ancestor;
        for (ancestor = parent; ancestor != null; ancestor = ancestor.parent) {
            if (ancestor is TableBlock) {
                return(TableBlock)ancestor;
            }
        }
        return null;
    }
    public    FormattingObject    getAncestorRegion() {
        FormattingObject ancestor;
        for (ancestor = parent; ancestor != null; ancestor = ancestor.parent) {
            if (ancestor is RegionArea) {
                return ancestor;
            }
        }
        return null;
    }
    public void setParent(FormattingObject newParent) {
        parent = newParent;
    }
    public void clearParent() {
        parent = null;
    }
    /// <summary>
    /// Asks each non-null local property to dump itself. Inherited and default values are not
    /// visited.
    /// </summary>
    public    virtual    void     dumpAttributes() {
        xslfo.properties.Property[] a = properties;
        int b = a.Length;
        for (int c = 0; c < b; c++) {
            xslfo.properties.Property d = a[c];
            if (d != null) {
                d.dumpAttributes();
            }
        }
    }
    /// <summary>
    /// Dumps this node and then each ancestor in turn, up to the root.
    /// </summary>
    public void dumpAllAttributes() {
        FormattingObject node;
        for (node = this; node != null;) {
            long nodeSerial=node.serial;
            node.dumpAttributes();
            node = node.getParent();
        }
    }
    /// <summary>
    /// xml:space is not in the PropertyNames.IndexByName table, so it is routed to its fixed id directly.
    /// Names found in neither place go to logUnknownAttribute.
    /// </summary>
    private void setAttribute(PdfWriter rc, string name, string value) {
        if (PropertyNames.IndexByName.ContainsKey(name)) {
            short propertyId = PropertyNames.IndexByName.getShort(name);
            this.setPropertyFromString(rc, propertyId, value);
            return;
        }
        if ("xml:space".Equals(name)) {
            short whiteSpaceTreatment = 115;
            this.setPropertyFromString(rc, whiteSpaceTreatment, value);
            return;
        }
        this.logUnknownAttribute(name);
    }
    /// <summary>
    /// Unlike setAttribute, the value goes to the factory's CreateRealProperties together with this
    /// node, which is the route taken by shorthand names. xml:space has no special route here and
    /// is logged as unknown.
    /// </summary>
    public    void setAttributeInContext(PdfWriter rc, string name, string value) {
        if (PropertyNames.IndexByName.ContainsKey(name)) {
            short shortValue = IntConverter.ToShort(PropertyNames.IndexByName[name]);
            context.GetFontValueFactory().CreateRealProperties(rc, this, shortValue, value);
        }
        else {
            this.logUnknownAttribute(name);
        }
    }
    /// <summary>
    /// Stays silent for a null name, for any name beginning with xmlns, for RenderedDocument nodes,
    /// when there is no context, and when the user agent sets SuppressUnknownAttributeError.
    /// </summary>
    private void logUnknownAttribute(string name) {
        if (name == null) {
            return;
        }
        if (name.StartsWith("xmlns")) {
            return;
        }
        if (!(this is RenderedDocument) && context != null && !context.GetUserAgent().SuppressUnknownAttributeError) {
            torbera.logging.Logger.getLogger().info(getSourceLocation() + " attribute '" + name + "' is unknown");
            AttributeAliasChecker.logUnrecognisedAttribute(name);
        }
    }
    /// <summary>
    /// Handles dotted names. The name must split into exactly two parts: "a.b" is accepted, while
    /// "a" or "a.b.c" only produce a warning.
    /// </summary>
    public    void setCompoundProperty(System.String name, System.String value) {
        string[] parts = RegexMatcher.Split(name, "\\.");
        if (parts == null || parts.Length != 2) {
            torbera.logging.Logger.getLogger().warning("Cannot set compound property '" + name + "'");
            return;
        }
        string compoundName = parts[0];
        if (!PropertyNames.IndexByName.ContainsKey(compoundName)) {
            this.logUnknownAttribute(name);
            return;
        }
        short shortValue = IntConverter.ToShort(PropertyNames.IndexByName[compoundName]);
        // The compound property is created in the local slot when it is absent, even if the
        // component name then turns out to be unknown.
        xslfo.properties.Property property = properties[shortValue];
        if (property == null) {
            property = context.GetFontValueFactory().CreateWriterProperty(shortValue);
            properties[shortValue] = property;
        }
        string componentName = parts[1];
        if (!PropertyNames.IndexByName.ContainsKey(componentName)) {
            this.logUnknownAttribute(name);
        }
        else {
            shortValue = IntConverter.ToShort(PropertyNames.IndexByName[componentName]);
            // A component that the compound property does not expose is ignored without any
            // message.
            xslfo.properties.Property component = property.@get(shortValue);
            if (component != null) {
                component.setSpecified(context, value);
                // After a component changes, the compound property re-sorts its min, opt and max
                // values against it.
                property.postSetSortingOfMinOptMax(context, component);
            }
        }
    }
    /// <summary>
    /// When the factory cannot build a property from value it returns null, and the existing slot
    /// is left unchanged.
    /// </summary>
    private void setPropertyFromString(PdfWriter rc, short propertyId, string value) {
        xslfo.properties.Property property = context.GetFontValueFactory().GetSpecifiedProperty(propertyId, value);
        if (property == null) {
            return;
        }
        setProperty(propertyId, property);
    }
    /// <summary>
    /// Copies inheritable values from source without replacing anything this node already holds. The
    /// snapshot records what was set locally before the copy started.
    /// </summary>
    public    void inheritPropertiesFrom(FormattingObject source) {
        // Shallow copy: it holds the same Property references and only the array is new, so later
        // writes to properties do not change it.
        xslfo.properties.Property[] snapshot = (xslfo.properties.Property[])properties.Clone();
        if (!(source is CharacterContainerArea) && !(source is TextNode)) {
            this.copyInheritable(source, false, snapshot);
            return;
        }
        // For character containers and text nodes, the chain runs from source up through such nodes and
        // includes the first ancestor of another kind. It is applied outermost first, so nearer
        // ancestors overwrite farther ones.
        VisitableList chain = new VisitableList();
        FormattingObject ancestor=source;
        while (ancestor != null) {
            chain.Add(ancestor);
            if (!(ancestor is CharacterContainerArea) && !(ancestor is TextNode)) break;
            ancestor = ancestor.parent;
        }
        for (int i = chain.Count - 1; i >= 0; i--) {
            copyInheritable((FormattingObject)chain[i], true, snapshot);
        }
    }
    /// <summary>
    /// Copies from a only the ids listed in inheritablePropertyIds. An id is skipped when c is
    /// non-null and has a value for it, and also when a holds null there. With c null, every
    /// non-null inheritable value in a overwrites the local one.
    /// </summary>
    private void copyInheritable(FormattingObject a, System.Boolean b, xslfo.properties.Property[] c) {
        short shortValue;
        xslfo.properties.Property property;
        for (int i = 0; i < inheritablePropertyIds.Length; i++) {
            shortValue = inheritablePropertyIds[i];
            bool copy = true;
            if (c != null && c[shortValue] != null) {
                copy = false;
            }
            if (!copy) continue;
            property = a.properties[shortValue];
            if (property != null) {
                properties[shortValue] = property;
            }
        }
    }
    /// <summary>
    /// TextNode takes inheritable values only. Every other type copies every non-null property of
    /// source.
    /// </summary>
    public    void inheritFromSource(FormattingObject source) {
        if (this is TextNode) {
            inheritPropertiesFrom(source);
            return;
        }
        this.copyAllProperties(source);
    }
    /// <summary>
    /// Non-text nodes call copyInheritable with no snapshot, so inheritable values of source
    /// replace values already set here. TextNode goes through inheritPropertiesFrom, which keeps
    /// local values.
    /// </summary>
    public    void applyInheritance(FormattingObject source) {
        if (this is TextNode) {
            this.inheritPropertiesFrom(source);
        }
        else {
            copyInheritable(source, false, null);
        }
    }
    /// <summary>
    /// Copies slot 174 of the enclosing PageSequence directly into the local slot. When no
    /// PageSequence is found, getPageSequence logs a warning and nothing changes.
    /// </summary>
    public    void copyPageSequenceProperty() {
        PageSequence sequence = getPageSequence();
        if (sequence != null) {
            properties[174] = sequence.getProperty(174);
        }
    }
    /// <summary>
    /// Copies Property references, not copies of the objects, so both nodes then point at the same
    /// values. Slots where source is null keep their local value, and a null source does nothing.
    /// </summary>
    public    void copyAllProperties(FormattingObject source) {
        if (source == null) {
            return;
        }
        for (short id = 0; id < source.properties.Length; id++) {
            xslfo.properties.Property property = source.properties[id];
            if (property != null) {
                properties[id] = property;
            }
        }
    }
    /// <summary>
    /// Creates an empty local property when none exists and then parses value into it. setProperty
    /// ignores a null result from the factory, and the null check below then skips parsing.
    /// </summary>
    public    void setSpecifiedProperty(short propertyId, string value) {
        xslfo.properties.Property property= properties[propertyId];
        if (property == null) {
            property = context.GetFontValueFactory().CreateWriterProperty(propertyId);
            setProperty(propertyId, property);
        }
        if (property != null) {
            property.setSpecified(context, value);
        }
    }
    /// <summary>
    /// Like setSpecifiedProperty, but stores a color value instead of parsing a string.
    /// </summary>
    public    void setColorProperty(short propertyId, ColorValue color) {
        xslfo.properties.Property property = properties[propertyId];
        if (property == null) {
            property = context.GetFontValueFactory().CreateWriterProperty(propertyId);
            this.setProperty(propertyId, property);
        }
        property.setColor(color);
    }
    /// <summary>
    /// Runs once, before the type is first used. The PropertyNames tables must cover ids 0 to 304,
    /// because the loop below indexes them up to that id.
    /// </summary>
    static FormattingObject() {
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
        // Shorthand names are copied into priorityAttributes before the space-* names are added,
        // and before the two ibex names are added to shorthandAttributes. Those two names are
        // therefore shorthand only.
        System.Collections.IDictionaryEnumerator enumerator = shorthandAttributes.GetEnumerator();
        while (enumerator.MoveNext()) {
            var item = (System.Collections.DictionaryEntry)enumerator.Current;
            priorityAttributes.Add(item.Key, item.Value);
        }
        priorityAttributes.Add("space-after", 1);
        priorityAttributes.Add("space-end", 1);
        priorityAttributes.Add("space-start", 1);
        priorityAttributes.Add("space-before", 1);
        shorthandAttributes.Add("ibex:bleed-width", 1);
        shorthandAttributes.Add("ibex:trim-width", 1);
        // Collects every id below 305, the size of the properties array, that is flagged in
        // PropertyNames.IsInherited or PropertyNames.NeedsSpecialHandling. copyInheritable walks only these ids.
        VisitableList ids = new VisitableList();
        for (short id = 0; id < 305; id++) {
            if (PropertyNames.IsInherited[id] || PropertyNames.NeedsSpecialHandling[id]) {
                ids.AddItem(id);
            }
        }
        inheritablePropertyIds = (short[])ids.ToArray(typeof(System.Int16));
    }
    /// <summary>
    /// Drops every character WhitespaceHelper treats as whitespace, but emits one space for each
    /// space, newline or carriage return once any output exists. Runs are not merged: "  x\n y"
    /// becomes "x", then "x ", then "x  ", and finally "x  y". Leading whitespace is removed and
    /// inner runs keep one space per character.
    /// </summary>
    private string collapseWhitespace(string text) {
        System.Text.StringBuilder collapsed = new System.Text.StringBuilder();
        for (int i = 0; i < text.Length; i++) {
            if (WhitespaceHelper.IsWhitespace(text[i])) {
                if (collapsed.Length != 0 && (text[i] == ' ' || text[i] == '\n' || text[i] == '\r')) {
                    collapsed.Append(" ");
                }
            }
            else {
                collapsed.Append(text[i]);
            }
        }
        return collapsed.ToString();
    }
    /// <summary>
    /// Applies attributes in two passes, so shorthand and space-* attributes are set before all
    /// other attributes of the same element, which then write their slots afterwards.
    /// </summary>
    public FormattingObject applyAttributes(XmlContext xmlContext, xslfo.collections.GenericMap attributes) {
        if (attributes.Count == 0) {
            return this;
        }
        // deferred is indexed by enumeration position, so the second pass must enumerate attributes in the same
        // order as the first. attributes must not change between the two passes.
        string[] deferred = new string[attributes.Count];
        int index = 0;
        System.Collections.IDictionaryEnumerator enumerator = attributes.GetEnumerator();
        while (enumerator.MoveNext()) {
            var entry = (System.Collections.DictionaryEntry)enumerator.Current;
            string name = (string)entry.Key;
            string value = (string)entry.Value;
            // Null or empty values are neither applied nor deferred, so both passes skip them. A
            // value whose first character is whitespace is first passed through
            // collapseWhitespace.
            if (value != null && value.Length != 0) {
                if (WhitespaceHelper.IsWhitespace(value[0])) {
                    value = this.collapseWhitespace(value);
                }
                if (shorthandAttributes.Contains(name)) {
                    this.setAttributeInContext(xmlContext.Renderer, name, value);
                }
                else if (priorityAttributes.Contains(name)) {
                    this.setAttribute(xmlContext.Renderer, name, value);
                }
                else {
                    deferred[index] = value;
                }
            }
            // index advances for every entry, applied or not, so positions in deferred line up
            // with enumeration positions.
            index++;
        }
        index = 0;
        enumerator = attributes.GetEnumerator();
        while (enumerator.MoveNext()) {
            var entry = (System.Collections.DictionaryEntry)enumerator.Current;
            if (deferred[index] != null) {
                string deferredName = (string)entry.Key;
                // A name containing a dot, such as "a.b", is treated as a compound property. Any
                // other name goes through setAttribute.
                if (deferredName.IndexOf(".") > -1) {
                    this.setCompoundProperty(deferredName, deferred[index]);
                }
                else {
                    this.setAttribute(xmlContext.Renderer, deferredName, deferred[index]);
                }
            }
            index++;
        }
        return this;
    }
    /// <summary>
    /// Checks only the local slot. isPropertyDefined also climbs the parent chain.
    /// </summary>
    public    bool hasProperty(System.Int16 shortValue) {
        return properties[shortValue] != null;
    }
    /// <summary>
    /// A null property is ignored, so this never empties a slot. clearProperties is the only shown
    /// way to empty one.
    /// </summary>
    public    void setProperty(short propertyId, xslfo.properties.Property property) {
        if (property == null) {
            return;
        }
        properties[propertyId] = property;
    }
    /// <summary>
    /// Resolves with inheritance and defaults through getProperty, and returns an empty string only
    /// when that still yields null.
    /// </summary>
    public             string      getPropertyString(short propertyId) {
        xslfo.properties.Property property = this.getProperty(propertyId);
        if (property != null) {
            return property.getString(this);
        }
        return "";
    }
    /// <summary>
    /// Ids flagged in PropertyNames.HasCorresponding depend on writing mode and are mapped through property 219
    /// before lookup. Only lr-tb and rl-tb are mapped. Any other mode logs a message and resolves
    /// the id unmapped.
    /// </summary>
    public xslfo.properties.Property getProperty(short id) {
        if (!PropertyNames.HasCorresponding[id]) {
            return resolveProperty(id, null);
        }
        // The writing-mode value is itself resolved through getProperty, so it can come from an
        // ancestor or from the default.
        string a = getProperty((System.Int16)219).getString(this);
        if (!"lr-tb".Equals(a) && !"rl-tb".Equals(a)) {
            torbera.logging.Logger.getLogger().info("Only the lr-tb and rl-tb writing modes are supported");
            return resolveProperty(id, null);
        }
        // The mapped id becomes the primary lookup and the original id the alternate, so both are
        // checked at each level of the chain.
        int b = WritingModeResolver.ResolveWritingMode(a, id);
        return this.resolveProperty(b, (int)id);
    }
    /// <summary>
    /// Converts an alternate property name to its id. A null name gives -1, meaning no alternate.
    /// </summary>
    private xslfo.properties.Property resolveProperty(int propertyId, string alternateName) {
        int alternateId = -1;
        if (alternateName != null) {
            alternateId = IntConverter.ToInt(PropertyNames.IndexByName[alternateName]);
        }
        return this.resolveProperty(propertyId, alternateId);
    }
    /// <summary>
    /// Resolves property id propertyId for this node. When alternateId is not -1, it is an alternate id (the
    /// writing-mode mapped form) that is checked at each level along with propertyId. DelegatingNode
    /// instances own no values and always answer from their parent.
    /// </summary>
    private xslfo.properties.Property resolveProperty(int propertyId, int alternateId) {
        if (this is DelegatingNode && parent != null) {
            return parent.resolveProperty(propertyId, alternateId);
        }
        FormattingObject node = this;
        bool inherited = PropertyNames.IsInherited[propertyId];
        bool supported = PropertyNames.IsSupported[propertyId];
        xslfo.properties.Property property = null;
        while (node != null) {
            property = node.properties[propertyId];
            // When the primary value came from a shorthand expansion and the alternate is set
            // explicitly on the same node, the alternate wins.
            if (property != null && alternateId != -1 && property.createdByShorthand() && node.properties[alternateId] != null) {
                property = node.properties[alternateId];
            }
            if (property == null && alternateId != -1) {
                property = node.properties[alternateId];
            }
            // A missing value climbs to the parent only for ids flagged in PropertyNames.IsInherited. For
            // any other id the search stops here and the default below is used.
            if (property == null) {
                if (!inherited) {
                    break;
                }
                node = node.parent;
            }
            else {
                // An explicit 'inherit' keeps climbing. Ids not flagged in PropertyNames.IsSupported log a
                // warning but still climb, so the result is the same either way.
                if (!property.isInherit()) {
                    break;
                }
                if (supported) {
                    node = node.parent;
                }
                else {
                    torbera.logging.Logger.getLogger().warning("attribute '" + property.getName() + "' cannot be 'inherit'");
                    node = node.parent;
                }
            }
        }
        // Nothing was found on the chain. The default is built for the alternate id when one was
        // given, otherwise for propertyId. An alternate id of 0 is treated as absent.
        if (property == null) {
            int id = propertyId;
            if (alternateId != 0 && alternateId != -1) {
                id = alternateId;
            }
            property = context.GetFontValueFactory().CreateDefaultProperty(id);
        }
        // Reached only when the factory also returned null. The severe message names the requested
        // id, and null is still returned to the caller.
        if (property == null) {
            torbera.logging.Logger.getLogger().severe("Request for attribute '" + PropertyNames.Names[propertyId] + "' returned null");
        }
        return property;
    }
    /// <summary>
    /// Empty here, and subclasses override it. recalcBpdIfUnlocked calls it only when isLocked is
    /// false.
    /// </summary>
    public    virtual    void     recalcOwnBPDAfterLockCheck(PdfWriter rc)  {
    }
    /// <summary>
    /// A locked object keeps its current size. Only unlocked objects reach
    /// recalcOwnBPDAfterLockCheck.
    /// </summary>
    public    void recalcBpdIfUnlocked(PdfWriter rc)  {
        if (isLocked) {
            return;
        }
        recalcOwnBPDAfterLockCheck(rc);
    }
    /// <summary>
    /// Shallow copy through MemberwiseClone. layoutTraits and borderSet are cloned, but the
    /// properties array and the markers list stay shared with this object, so setProperty or
    /// clearProperties on either object affects both. The copy gets a new serial, keeps instanceId,
    /// and records this object as its cloneSource.
    /// </summary>
    public    virtual    object     Clone() {
        FormattingObject clone = (FormattingObject)base.MemberwiseClone();
        clone.cloneSource = this;
        clone.layoutTraits = (CellBorders)layoutTraits.Clone();
        clone.properties = properties;
        clone.assignSerial();
        if (borderSet != null) {
            clone.borderSet = (ConditionalBorder)borderSet.Clone();
        }
        return clone;
    }
    /// <summary>
    /// Copies fifteen position and size fields from source. Cached extents, their flags and the
    /// writing-mode flags are not copied. A null source changes nothing.
    /// </summary>
    public    void copyLayoutFrom(FormattingObject source) {
        if (source != null) {
            xEnd=source.xEnd;
            yEnd=source.yEnd;
            blockEndPosition=source.blockEndPosition;
            inlineEndPosition=source.inlineEndPosition;
            inlineSize=source.inlineSize;
            innerOffset=source.innerOffset;
            blockSize=source.blockSize;
            isLocked=source.isLocked;
            startOffset=source.startOffset;
            innerStart=source.innerStart;
            spaceAfter=source.spaceAfter;
            spaceBefore=source.spaceBefore;
            xPosition=source.xPosition;
            yPosition=source.yPosition;
            pageBase=source.pageBase;
        }
    }
    public int getStartOffset() {
        return startOffset;
    }
    /// <summary>
    /// A continuation reports no space before. Otherwise the value comes from
    /// layoutTraits.TopWidth.
    /// </summary>
    public int getSpaceBefore() {
        if (isContinuation()) {
            return 0;
        }
        return layoutTraits.TopWidth;
    }
    /// <summary>
    /// Returns 0 when this object has a continuation, otherwise layoutTraits.RightWidth.
    /// </summary>
    public int getSpaceAfter() {
        if (hasContinuation()) {
            return 0;
        }
        return layoutTraits.RightWidth;
    }
    public    virtual    bool     isReferenceArea()  {
        return false;
    }
    public    void resetCachedFlags() {
        widthCached = false;
        inlineStartCached = false;
        inlineEndCached = false;
        heightCached = false;
    }
    /// <summary>
    /// The stored value includes the spaceBefore field. computeWidth sets cachedWidth itself
    /// without that addition, and this method then overwrites it with the sum.
    /// </summary>
    public    int getOuterWidth() {
        if (widthCached) {
            return cachedWidth;
        }
        int i = 0;
        if (this.useAlternateProperty((short)86, (short)82)) {
            i = this.computeAlternateWidth();
        }
        else {
            i = this.computeWidth();
        }
        i += spaceBefore;
        widthCached = true;
        cachedWidth = i;
        return i;
    }
    /// <summary>
    /// Unlike the width and inline extents, this does not check heightCached first. It computes on
    /// every call and then stores the result.
    /// </summary>
    public    int getOuterHeight() {
        int i = 0;
        if (this.useAlternateProperty((short)87, (short)83)) {
            i = this.computeAlternateHeight();
        }
        else {
            i = this.computeHeight();
        }
        heightCached = true;
        cachedHeight = i;
        return i;
    }
    public    int getInlineStartExtent() {
        if (inlineStartCached) {
            return cachedInlineStart;
        }
        int i = 0;
        if (this.useAlternateProperty((short)86, (short)80)) {
            i = this.computeAlternateInlineStart();
        }
        else {
            i = this.computeInlineStart();
        }
        inlineStartCached = true;
        cachedInlineStart = i;
        return i;
    }
    /// <summary>
    /// Chooses between the plain and the alternate computation for an extent. With PreferCSS on,
    /// the alternate is used whenever a is not set locally. With it off, the alternate is used only
    /// when b is set locally. Only local slots are checked, and a null context counts as PreferCSS
    /// off.
    /// </summary>
    private bool useAlternateProperty(short a, short b) {
        var preferCss = false;
        if (context != null) {
            preferCss = context.GetUserAgent().PreferCSS;
        }
        if (preferCss) {
            if (this.hasProperty((System.Int16)a)) {
                return false;
            }
            return true;
        }
        if (this.hasProperty((System.Int16)b)) {
            return true;
        }
        return false;
    }
    public    int getInlineEndExtent() {
        if (inlineEndCached) {
            return cachedInlineEnd;
        }
        int i = 0;
        if (this.useAlternateProperty((short)86, (short)81)) {
            i = this.computeAlternateInlineEnd();
        }
        else {
            i = this.computeInlineEnd();
        }
        inlineEndCached = true;
        cachedInlineEnd = i;
        return i;
    }
    /// <summary>
    /// Unlike isPropertySpecified, this also looks up the parent chain for ids flagged in
    /// PropertyNames.IsInherited.
    /// </summary>
    public   bool isPropertyDefined(short propertyId) {
        // The recursion ends at the first node with a local value, at an id not flagged as
        // inherited, or at the root.
        if (properties[propertyId] != null) {
            return true;
        }
        if (!PropertyNames.IsInherited[propertyId]) {
            return false;
        }
        if (parent == null) {
            return false;
        }
        return parent.isPropertyDefined(propertyId);
    }
    /// <summary>
    /// True when either id is defined locally or, for inherited ids, on an ancestor.
    /// </summary>
    public    bool hasAnyProperty(short first, short second) {
        if (this.isPropertyDefined(first)) {
            return true;
        }
        return this.isPropertyDefined(second);
    }
    /// <summary>
    /// When property 86 is defined locally or inherited, its value is returned directly, without
    /// margins, borders or caching. Otherwise the value starts from getProperty(86). Example with
    /// that value 100, parent outer width 30, margin 5 and border 2: i = 100 - 30 - 5 - 2 = 63. A
    /// reference area then gets 63 + 5 + 2 = 70, and any other node gets 30 + 63 + 5 + 2 = 100.
    /// </summary>
    private int computeWidth() {
        if (this.isPropertyDefined((System.Int16)86)) {
            return getProperty(86).getMps(this);
        }
        int i = 0;
        int j = this.getMarginBefore();
        // RegionArea nodes drop this term unless the user agent allows padding on regions. The
        // same rule recurs in every compute method below.
        if (!context.GetUserAgent().AllowPaddingOnRegions && this is RegionArea) {
            j = 0;
        }
        int k = this.getBorderBeforeWidth();
        int l = 0;
        i = getProperty(86).getMps(this);
        if (parent != null) {
            i -= parent.getOuterWidth();
        }
        i -= j;
        i -= k;
        if (isReferenceArea()) {
            l = i + j + k;
        }
        else {
            int parentExtent = 0;
            if (parent != null) {
                parentExtent = parent.getOuterWidth();
            }
            l = parentExtent + i + j + k;
        }
        cachedWidth = l;
        widthCached = true;
        return l;
    }
    /// <summary>
    /// The parent's inline-start extent is subtracted and, for non-reference areas, added back, so
    /// the space and border terms cancel. Example with parent extent 20, space 4 and border 1: l =
    /// -20 - 4 - 1 = -25. A reference area gets -25 + 4 + 1 = -20, and any other node gets 20 - 25
    /// + 4 + 1 = 0.
    /// </summary>
    private int computeInlineStart() {
        int i = getSpaceBefore();
        if (!context.GetUserAgent().AllowPaddingOnRegions && this is RegionArea) {
            i = 0;
        }
        int j = this.getMaxBorderBefore();
        int k = 0;
        int l = 0;
        if (parent != null) {
            l -= parent.getInlineStartExtent();
        }
        l -= i;
        l -= j;
        if (isReferenceArea()) {
            k = l + i + j;
        }
        else {
            int parentExtent = 0;
            if (parent != null) {
                parentExtent = parent.getInlineStartExtent();
            }
            k = parentExtent + l + i + j;
        }
        cachedInlineStart = k;
        inlineStartCached = true;
        return k;
    }
    /// <summary>
    /// Same arithmetic as computeInlineStart, using the after space, the maximum after border and
    /// the parent's inline-end extent.
    /// </summary>
    private int computeInlineEnd() {
        int i = getSpaceAfter();
        if (!context.GetUserAgent().AllowPaddingOnRegions && this is RegionArea) {
            i = 0;
        }
        int j = this.getMaxBorderAfter();
        int k = 0;
        int l = 0;
        if (parent != null) {
            l -= parent.getInlineEndExtent();
        }
        l -= i;
        l -= j;
        if (isReferenceArea()) {
            k = l + i + j;
        }
        else {
            int parentExtent = 0;
            if (parent != null) {
                parentExtent = parent.getInlineEndExtent();
            }
            k = parentExtent + l + i + j;
        }
        cachedInlineEnd = k;
        inlineEndCached = true;
        return k;
    }
    /// <summary>
    /// Adds the value of property 82 to the margin and border. A non-reference area also adds the
    /// parent's containing width, which is 0 when the parent is IPositioned. Example with 82 giving
    /// 50, margin 5, border 2 and parent width 30: a reference area gets 57, and any other node
    /// gets 87.
    /// </summary>
    private int computeAlternateWidth() {
        int i = 0;
        int j = this.getMarginBefore();
        if (!context.GetUserAgent().AllowPaddingOnRegions && this is RegionArea) {
            j = 0;
        }
        int k = this.getBorderBeforeWidth();
        int m = 0;
        i = getProperty(82).getMps(this);
        if (isReferenceArea()) {
            m = i + j + k;
        }
        else {
            int parentExtent = 0;
            if (parent != null) {
                parentExtent = parent.getContainingWidth();
            }
            m = parentExtent + i + j + k;
        }
        return m;
    }
    /// <summary>
    /// Same pattern as computeAlternateWidth, with property 80, the before space, the maximum
    /// before border and the parent's containing inline start.
    /// </summary>
    private int computeAlternateInlineStart() {
        int i = 0;
        int j = getSpaceBefore();
        if (!context.GetUserAgent().AllowPaddingOnRegions && this is RegionArea) {
            j = 0;
        }
        int k = this.getMaxBorderBefore();
        int m = 0;
        i = getProperty(80).getMps(this);
        if (isReferenceArea()) {
            m = i + j + k;
        }
        else {
            int parentExtent = 0;
            if (parent != null) {
                parentExtent = parent.getContainingInlineStart();
            }
            m = parentExtent + i + j + k;
        }
        return m;
    }
    /// <summary>
    /// Same pattern, with property 81, the after space, the maximum after border and the parent's
    /// containing inline end.
    /// </summary>
    private int computeAlternateInlineEnd() {
        int i = 0;
        int j = getSpaceAfter();
        if (!context.GetUserAgent().AllowPaddingOnRegions && this is RegionArea) {
            j = 0;
        }
        int k = this.getMaxBorderAfter();
        int m = 0;
        i = getProperty(81).getMps(this);
        if (isReferenceArea()) {
            m = i + j + k;
        }
        else {
            int parentExtent = 0;
            if (parent != null) {
                parentExtent = parent.getContainingInlineEnd();
            }
            m = parentExtent + i + j + k;
        }
        return m;
    }
    /// <summary>
    /// IPositioned nodes contribute nothing to a child's alternate extent, and other nodes pass
    /// their full outer width. The three methods below apply the same rule to their own extent.
    /// </summary>
    private int getContainingWidth() {
        if (this is IPositioned) {
            return 0;
        }
        return getOuterWidth();
    }
    private int getContainingInlineStart() {
        if (this is IPositioned) {
            return 0;
        }
        return this.getInlineStartExtent();
    }
    private int getContainingInlineEnd() {
        if (this is IPositioned) {
            return 0;
        }
        return this.getInlineEndExtent();
    }
    private int getContainingHeight() {
        if (this is IPositioned) {
            return 0;
        }
        return getOuterHeight();
    }
    /// <summary>
    /// Same pattern as computeAlternateWidth, with property 83, the after margin, the after border
    /// width and the parent's containing height.
    /// </summary>
    private int computeAlternateHeight() {
        int i = 0;
        int j = this.getMarginAfter();
        if (!context.GetUserAgent().AllowPaddingOnRegions && this is RegionArea) {
            j = 0;
        }
        int k = this.getBorderAfterWidth();
        int m = 0;
        i = getProperty(83).getMps(this);
        if (isReferenceArea()) {
            m = i + j + k;
        }
        else {
            int parentExtent = 0;
            if (parent != null) {
                parentExtent = parent.getContainingHeight();
            }
            m = parentExtent + i + j + k;
        }
        return m;
    }
    /// <summary>
    /// The before margin is read from layoutTraits.BottomWidth, and getMarginAfter below reads
    /// LeftWidth.
    /// </summary>
    public int getMarginBefore() {
        return layoutTraits.BottomWidth;
    }
    public int getMarginAfter() {
        return layoutTraits.LeftWidth;
    }
    /// <summary>
    /// Mirrors computeWidth for property 87, using the after margin and after border. The height
    /// cache is written by getOuterHeight, not here.
    /// </summary>
    private int computeHeight() {
        if (this.isPropertyDefined((System.Int16)87)) {
            return getProperty(87).getMps(this);
        }
        int i = 0;
        int j = this.getMarginAfter();
        if (!context.GetUserAgent().AllowPaddingOnRegions && this is RegionArea) {
            j = 0;
        }
        int k = this.getBorderAfterWidth();
        int m = 0;
        i = getProperty(87).getMps(this);
        if (parent != null) {
            i -= parent.getOuterHeight();
        }
        i -= j;
        i -= k;
        if (isReferenceArea()) {
            m = i + j + k;
        }
        else {
            int parentExtent = 0;
            if (parent != null) {
                parentExtent = parent.getOuterHeight();
            }
            m = parentExtent + i + j + k;
        }
        return m;
    }
    public    int getLeadingExtent() {
        return this.getBorderBeforeWidth() + this.getMarginBefore();
    }
    public    int getTrailingExtent() {
        return this.getMaxBorderAfter() + getSpaceAfter();
    }
    public    int getBlockEndExtent() {
        return this.getBorderAfterWidth() + this.getMarginAfter();
    }
    /// <summary>
    /// Adds the same four terms as getTotalInlineExtent, so the two methods return equal values.
    /// </summary>
    public    int getTotalBlockExtent() {
        int i = this.getLeadingExtent();
        i += this.getBorderAfterWidth();
        i += this.getMarginAfter();
        return i;
    }
    /// <summary>
    /// Sums the before space, the maximum before border, the maximum after border and the after
    /// space.
    /// </summary>
    public    int ErrorReporter() {
        return this.getOuterBeforeExtent() + this.getTrailingExtent();
    }
    public    int getTotalInlineExtent() {
        return this.getLeadingExtent() + this.getBlockEndExtent();
    }
    public    int getMpsAfter() {
        return getProperty(82).getMps(this);
    }
    /// <summary>
    /// Sum of properties 83 and 82, each resolved through getProperty.
    /// </summary>
    public    int getCombinedMps() {
        xslfo.properties.Property property = getProperty(83);
        return property.getMps(this) + this.getMpsAfter();
    }
    /// <summary>
    /// Unlike the getAncestor methods, this starts with the node itself, and it skips RegionArea
    /// nodes that are also ExcludedArea. The next two lookups also include the node itself.
    /// </summary>
    public    RegionArea     getNonSpecialRegion() {
        FormattingObject ancestor;
        for (ancestor = this; ancestor != null; ancestor = ancestor.getParent()) {
            if (ancestor is RegionArea && !(ancestor is ExcludedArea)) {
                return(RegionArea)ancestor;
            }
        }
        return null;
    }
    public    StaticContentNode     getEnclosingSequence() {
        FormattingObject ancestor;
        for (ancestor = this; ancestor != null; ancestor = ancestor.getParent()) {
            if (ancestor is StaticContentNode) {
                return(StaticContentNode)ancestor;
            }
        }
        return null;
    }
    public    FormattingObject     getNearestBlockArea() {
        FormattingObject ancestor;
        for (ancestor = this; ancestor != null; ancestor = ancestor.getParent()) {
            if (ancestor is IPositioned && !(ancestor is ExcludedArea)) {
                return ancestor;
            }
        }
        return null;
    }
    /// <summary>
    /// Includes this node. Logs a warning before returning null when no PageSequence is on the
    /// chain.
    /// </summary>
    public    PageSequence     getPageSequence() {
        FormattingObject ancestor;
        for (ancestor = this; ancestor != null; ancestor = ancestor.getParent()) {
            if (ancestor is PageSequence) {
                return ancestor as PageSequence;
            }
        }
        torbera.logging.Logger.getLogger().warning("could not get containing page sequence");
        return null;
    }
    public int getOuterBeforeExtent() {
        int i = getSpaceBefore();
        int j = this.getMaxBorderBefore();
        j += i;
        return j;
    }
    public int getX() {
        return xPosition;
    }
    /// <summary>
    /// True when this node's block size exceeds that of its region. False when there is no region.
    /// </summary>
    public    bool isOverflowingRegion() {
        RegionArea region = getNonSpecialRegion();
        if (region != null && region.blockSize < blockSize) {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Decides whether the block must stay together, with a in the same units as blockSize.
    /// Keep-with-next within page wins when blockSize does not exceed the region's
    /// blockEndPosition. Then the two components of property 139 are checked. A within-column value
    /// of "always" or a positive integer keeps the block together. A within-page value of "always"
    /// keeps it together unless isOverflowingRegion holds, in which case a warning is logged and
    /// splitting is allowed.
    /// </summary>
    public    bool shouldKeepTogether(int a) {
        if (keepWithNextWithinPage()) {
            var fitsRegion = true;
            RegionArea region = getNonSpecialRegion();
            if (region != null && blockSize > region.blockEndPosition) {
                fitsRegion = false;
            }
            if (fitsRegion) {
                return true;
            }
        }
        xslfo.properties.Property keepTogether = getProperty(139);
        xslfo.properties.Property withinColumn = keepTogether.@get(278);
        if (!withinColumn.isAuto()) {
            if ("always".Equals(withinColumn.getString(this))) {
                return true;
            }
            if (withinColumn.getInteger() > 0) {
                return true;
            }
        }
        xslfo.properties.Property withinPage = keepTogether.@get(279);
        if (!withinPage.isAuto()) {
            if ("always".Equals(withinPage.getString(this))) {
                if (isOverflowingRegion()) {
                    torbera.logging.Logger.getLogger().warning("block-level element has  keep-together='always' or keep-together.within-page='always' but is larger than containing region.  Block will be split over two pages");
                    return false;
                }
                return true;
            }
            // A positive within-page value that matches the plain decimal pattern is read as a
            // percentage of blockSize. With blockSize 1000 and "50", i = 500, so an a of 400 gives
            // true and an a of 600 gives false. A parse failure is swallowed and the method falls
            // through to false.
            if (withinPage.getInteger() > 0) {
                RegexMatcher matcher = RegexFactory.CreateMatcher("^(-?\\d+(\\.\\d*)?|\\.\\d+)$");
                if (matcher.IsMatch(withinPage.getString(this))) {
                    try {
                        double percent = NumberParser.ToDouble(withinPage.getString(this));
                        int i = (System.Int32)(blockSize*percent/100);
                        if (i <= a) {
                            return false;
                        }
                        return true;
                    } catch(System.Exception) {}
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Same tests as shouldKeepTogether without the region-fit, overflow and percentage checks, so
    /// any non-auto value of "always" or a positive integer counts.
    /// </summary>
    public    bool hasKeepAttributes() {
        if (keepWithNextWithinPage()) {
            return true;
        }
        xslfo.properties.Property keepTogether = getProperty(139);
        xslfo.properties.Property withinColumn = keepTogether.@get(278);
        if (!withinColumn.isAuto()) {
            if ("always".Equals(withinColumn.getString(this))) {
                return true;
            }
            if (withinColumn.getInteger() > 0) {
                return true;
            }
        }
        xslfo.properties.Property withinPage = keepTogether.@get(279);
        if (!withinPage.isAuto()) {
            if ("always".Equals(withinPage.getString(this))) {
                return true;
            }
            if (withinPage.getInteger() > 0) {
                return true;
            }
        }
        return false;
    }
    public    void setBreakPolicy(BreakPolicy policy) {
        breakPolicy = policy;
    }
    /// <summary>
    /// Matches the exact runtime type only; subclasses of type do not match, and this node itself is
    /// not checked.
    /// </summary>
    public    FormattingObject     findAncestorOfType(System.Type type) {
        FormattingObject ancestor;
        for (ancestor = parent; ancestor != null; ancestor = ancestor.parent) {
            if (ancestor.GetType().Equals(type)) {
                return ancestor;
            }
        }
        return null;
    }
    /// <summary>
    /// Includes this node and matches subclasses, because it uses is. The three methods below do
    /// the same for their own types.
    /// </summary>
    public    TableBlock   getSelfOrTable() {
        FormattingObject node;
        for (node = this; node != null; node = node.parent) {
            if (node is TableBlock) {
                return(TableBlock)node;
            }
        }
        return null;
    }
    public    TableCell     getSelfOrListBody() {
        FormattingObject node;
        for (node = this; node != null; node = node.parent) {
            if (node is TableCell) {
                return(TableCell)node;
            }
        }
        return null;
    }
    public    TableBody    getSelfOrLeader() {
        FormattingObject node;
        for (node = this; node != null; node = node.parent) {
            if (node is TableBody) {
                return(TableBody)node;
            }
        }
        return null;
    }
    public    TableHeaderOrFooter   getSelfOrFootnote() {
        FormattingObject node;
        for (node = this; node != null; node = node.parent) {
            if (node is TableHeaderOrFooter) {
                return(TableHeaderOrFooter)node;
            }
        }
        return null;
    }
    /// <summary>
    /// Checks the local slot only. Inherited values and defaults are ignored.
    /// </summary>
    public    bool isPropertySpecified(short propertyId) {
        return properties[propertyId] != null;
    }
    /// <summary>
    /// Each entry must be a valid index into properties. Only local slots are checked.
    /// </summary>
    public    bool hasAnyPropertyIn(int[] propertyIds) {
        for (int i = 0; i < propertyIds.Length; i++) {
            if (properties[propertyIds[i]] != null) {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Stores the resolved color of property 27 into layoutTraits.StartColor.
    /// </summary>
    public    void captureBackgroundColor() {
        layoutTraits.StartColor = getProperty(27).getColor(this);
    }
    public    void clearLayoutPending() {
        layoutPending = false;
    }
    /// <summary>
    /// Pending layout is reported only while the flag is set and hasBeenSplit() is false.
    /// </summary>
    public    bool isLayoutPending() {
        if (!layoutPending) {
            return false;
        }
        if (hasBeenSplit()) {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Pushes the four edges of layoutTraits into the borderSet slots: before to 0, end to 1, after
    /// to 2 and start to 3. borderSet must be non-null here, and copyBorderSet can set it to null.
    /// </summary>
    protected    void applyBorderSet() {
        borderSet.setBorder(0, layoutTraits.BeforeEdge);
        borderSet.setBorder(2, layoutTraits.AfterEdge);
        borderSet.setBorder(3, layoutTraits.StartEdge);
        borderSet.setBorder(1, layoutTraits.EndEdge);
    }
    public    void setBorderSegment(BorderSide which, BorderStyle style, int width, ColorValue color, int column) {
        borderSet.setBorder(which, style, width, color, column);
    }
    public    virtual    void     dumpPosition() {
    }
    /// <summary>
    /// Walks upward until it finds an XslDocumentRenderer. When the chain ends without one,
    /// Debugger.Break is called.
    /// </summary>
    public    void checkPageSequenceAncestor() {
        FormattingObject node = this;
        for (; node != null && !(node is XslDocumentRenderer); node = node.getParent()) {
        }
        if (!(node is XslDocumentRenderer)) {
            System.Diagnostics.Debugger.Break();
        }
    }
    /// <summary>
    /// A split node without a continuation reports Auto. Otherwise property 138 is mapped: auto,
    /// page, odd-page and even-page are recognised, and any other string, including column, gives
    /// Auto.
    /// </summary>
    public BreakType getPageBreakType() {
        if (hasBeenSplit() && !hasContinuation()) {
            return BreakType.Auto;
        }
        xslfo.properties.Property property = getProperty(138);
        string str = property.getString(this);
        if ("auto".Equals(str)) {
            return BreakType.Auto;
        }
        if ("page".Equals(str)) {
            return BreakType.Page;
        }
        if ("odd-page".Equals(str)) {
            return BreakType.OddPage;
        }
        if ("even-page".Equals(str)) {
            return BreakType.EvenPage;
        }
        return BreakType.Auto;
    }
    /// <summary>
    /// Reports true only when property 137 resolves to "page". A split node that is not a
    /// continuation always reports false.
    /// </summary>
    public    bool shouldBreakOnPage() {
        if (hasBeenSplit() && !isContinuation()) {
            return false;
        }
        string str = getProperty(137).getString(this);
        if ("page".Equals(str)) {
            return true;
        }
        return false;
    }
    public    int getBlockProgressionDimension() {
        return blockSize;
    }
    /// <summary>
    /// For IPositioned nodes, rotates n by the value of property 146. Other nodes return n
    /// unchanged. Only the six listed strings change the angle.
    /// </summary>
    public Orientation applyReferenceOrientation(Orientation n) {
        Orientation value=n;
        if (this is IPositioned) {
            string s = getProperty(146).getString(this);
            int i = ReferenceOrientationHelper.ToDegrees(value);
            if ("90".Equals(s)) {
                i += 90;
            } else if ("180".Equals(s)) {
                i += 180;
            } else if ("270".Equals(s)) {
                i += 270;
            } else if ("-90".Equals(s)) {
                i -= 90;
            } else if ("-180".Equals(s)) {
                i -= 180;
            } else if ("-270".Equals(s)) {
                i -= 270;
            }
            // Normalises the angle into 0 to 359. Example: n at 270 with "180" gives 450, and 450
            // % 360 = 90, so Rotate90. n at 0 with "-90" gives -90, then -90 + 360 = 270, so
            // Rotate270. An angle matching none of the four cases leaves value as n.
            i %= 360;
            if (i > 360) {
                i -= 360;
            }
            if (i < 0) {
                i += 360;
            }
            if (i == 0) {
                value = Orientation.Rotate0;
            } else if (i == 90) {
                value = Orientation.Rotate90;
            } else if (i == 180) {
                value = Orientation.Rotate180;
            } else if (i == 270) {
                value = Orientation.Rotate270;
            }
            return value;
        }
        return n;
    }
    public    string     getSourceLocation() {
        int line = sourceLine;
        StaticContentNode sequence = getEnclosingSequence();
        if (sequence != null) {
            line += sequence.getSourceLine() - 1;
        }
        return new System.Text.StringBuilder().Append("line ").Append(line).Append(" pos ").Append(sourcePosition).ToString();
    }
    /// <summary>
    /// Order matters. The parent is set first because inheritFromCharacterAncestors walks from it.
    /// Attributes are applied after that copy, so values stored through setProperty replace
    /// inherited ones.
    /// </summary>
    public    void      initialiseFromSource(xslfo.collections.GenericMap attributes, XmlContext xmlContext) {
        var lineInfo=xmlContext.Reader as System.Xml.IXmlLineInfo;
        if(lineInfo!=null){
            if (lineInfo.HasLineInfo()) {
                sourceLine=lineInfo.LineNumber;
                sourcePosition=lineInfo.LinePosition;
            }
        }
        setParent(xmlContext.GetFlowArea());
        inheritFromCharacterAncestors();
        applyAttributes(xmlContext, attributes);
        // The default page base is five times the context's current offset, so an offset of 4
        // gives 20. A local value for property 230 replaces it.
        this.pageBase = xmlContext.GetCurrentOffset() * 5;
        if (this.isPropertySpecified((short)230)) {
            pageBase = getProperty(230).getInteger();
        }
    }
    /// <summary>
    /// Moves this object, then lets subclasses move their children through offsetChildren, which
    /// does nothing here.
    /// </summary>
    public    void     offsetBy(int dx, int dy) {
        shiftPosition(dx, dy);
        offsetChildren(dx, dy);
    }
    /// <summary>
    /// innerOffset follows the x shift in vertical writing and the y shift otherwise. Example: dx
    /// 10 and dy 0 in horizontal writing moves xPosition and xEnd by 10 and leaves innerOffset
    /// alone.
    /// </summary>
    public    void      shiftPosition(int dx, int dy) {
        if (dx != 0) {
            xPosition += dx;
            xEnd += dx;
            if (isVerticalWriting) {
                innerOffset += dx;
            }
        }
        if (dy != 0) {
            yPosition+=dy;
            yEnd += dy;
            if (!isVerticalWriting) {
                innerOffset += dy;
            }
        }
    }
    public    virtual    void     offsetChildren(int x, int y)  {
    }
    /// <summary>
    /// Property 140 must be set on this node, since an inherited value does not count. Returns true
    /// when its component 278 or 279 is neither "auto" nor "0". A split node with a continuation
    /// always returns false.
    /// </summary>
    public    bool     keepWithNextWithinPage() {
        if (hasBeenSplit() && hasContinuation()) {
            return false;
        }
        if (!this.isPropertySpecified((System.Int16)140)) {
            return false;
        }
        xslfo.properties.Property property = getProperty(140);
        if (this.isKeepWithinColumn(property)) {
            return true;
        }
        return this.isSpaceAfterNonZero(property);
    }
    /// <summary>
    /// Same preconditions as keepWithNextWithinPage, but tests components 280 and 278.
    /// </summary>
    public    bool isKeepWithNextActive() {
        if (hasBeenSplit() && hasContinuation()) {
            return false;
        }
        if (!this.isPropertySpecified((System.Int16)140)) {
            return false;
        }
        xslfo.properties.Property property = getProperty(140);
        if (this.isKeepWithinLine(property)) {
            return true;
        }
        return this.isKeepWithinColumn(property);
    }
    /// <summary>
    /// Same preconditions, testing only component 280.
    /// </summary>
    public    bool hasKeepWithNextInline() {
        if (hasBeenSplit() && hasContinuation()) {
            return false;
        }
        if (!this.isPropertySpecified((System.Int16)140)) {
            return false;
        }
        xslfo.properties.Property property = getProperty(140);
        return this.isKeepWithinLine(property);
    }
    /// <summary>
    /// Only the literal strings "auto" and "0" count as off. Any other string, including "always"
    /// or "1", counts as on. isSpaceAfterNonZero and isKeepWithinLine apply the same rule to
    /// components 279 and 280.
    /// </summary>
    private    bool isKeepWithinColumn(xslfo.properties.Property keep) {
        xslfo.properties.Property component = keep.@get(278);
        string value = component.getString(this);
        if ("auto".Equals(value) || "0".Equals(value)) {
            return false;
        }
        return true;
    }
    public    bool isSpaceAfterNonZero(xslfo.properties.Property keep) {
        xslfo.properties.Property component = keep.@get(279);
        string value = component.getString(this);
        if ("auto".Equals(value) || "0".Equals(value)) {
            return false;
        }
        return true;
    }
    private    bool isKeepWithinLine(xslfo.properties.Property keep) {
        xslfo.properties.Property component = keep.@get(280);
        string value = component.getString(this);
        if ("auto".Equals(value) || "0".Equals(value)) {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Unlike keepWithNextWithinPage, this resolves property 140 through inheritance and defaults.
    /// It returns false only when both component 279 and component 278 are "auto" or "0".
    /// </summary>
    public    bool     keepWithNextOnPageOrColumn() {
        if (hasBeenSplit() && hasContinuation()) {
            return false;
        }
        xslfo.properties.Property keep = getProperty(140);
        xslfo.properties.Property withinPage = keep.@get(279);
        string str = withinPage.getString(this);
        if ("auto".Equals(str) || "0".Equals(str)) {
            xslfo.properties.Property withinColumn = keep.@get(278);
            str = withinColumn.getString(this);
            if ("auto".Equals(str) || "0".Equals(str)) {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Same test on property 141, with components 280 and 278.
    /// </summary>
    public    bool     keepWithPreviousOnPageOrColumn() {
        if (hasBeenSplit() && hasContinuation()) {
            return false;
        }
        xslfo.properties.Property keep = getProperty(141);
        xslfo.properties.Property withinLine = keep.@get(280);
        string str = withinLine.getString(this);
        if ("auto".Equals(str) || "0".Equals(str)) {
            xslfo.properties.Property withinColumn = keep.@get(278);
            str = withinColumn.getString(this);
            if ("auto".Equals(str) || "0".Equals(str)) {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Pairs with restoreLayoutState, which copies the saved break policy back. Only one level is
    /// saved.
    /// </summary>
    protected    void saveLayoutState() {
        savedBreakPolicy = breakPolicy;
    }
    protected    void restoreLayoutState() {
        breakPolicy = savedBreakPolicy;
    }
    /// <summary>
    /// Returns the local slot without inheritance or defaults, so the result may be null.
    /// </summary>
    public    xslfo.properties.Property getRawProperty(short propertyId) {
        return properties[propertyId];
    }
    /// <summary>
    /// BidiContext and DelegatingNode nodes take the direction from their parent. In right-to-left
    /// text, "start" becomes "right" and "end" becomes "left". Other values are returned unchanged.
    /// </summary>
    protected    string getTextAlignment() {
        string str = getProperty(116).getString(this);
        bool rightToLeft = isRightToLeft;
        if (this is BidiContext && parent != null) {
            rightToLeft = parent.isRightToLeft;
        }
        if (this is DelegatingNode && parent != null) {
            rightToLeft = parent.isRightToLeft;
        }
        if (rightToLeft) {
            if ("start".Equals(str)) {
                str = "right";
            } else if ("end".Equals(str)) {
                str = "left";
            }
        }
        return str;
    }
    /// <summary>
    /// Clears every local slot. Clone shares the array, so this also clears the values seen by
    /// clones and by the object they were cloned from.
    /// </summary>
    protected    void clearProperties() {
        System.Array.Clear(properties,0,properties.Length);
    }
    public    virtual    void     initialiseBorderSet()  {
        borderSet = new ConditionalBorder();
    }
    public    ConditionalBorder     getBorderSet() {
        return borderSet;
    }
    /// <summary>
    /// Collects the unbroken run of CharacterContainerArea ancestors starting at the parent,
    /// stopping at the first node of another kind. Nothing happens when the parent is not one.
    /// </summary>
    private    void     inheritFromCharacterAncestors()  {
        VisitableList ancestors = null;
        for (FormattingObject ancestor = parent; ancestor != null; ancestor = ancestor.parent) {
            if (!(ancestor is CharacterContainerArea)) {
                break;
            }
            if (ancestors == null) {
                ancestors = new VisitableList();
            }
            ancestors.Add(ancestor);
        }
        if (ancestors == null) {
            return;
        }
        inheritFromCollection(ancestors);
    }
    /// <summary>
    /// Applies sources from the last entry to the first, so the first entry wins; when the list was
    /// collected upward, that is the nearest ancestor. The snapshot keeps every value that was
    /// already set locally.
    /// </summary>
    public    void inheritFromCollection(VisitableList sources) {
        if (sources == null || sources.Size() == 0) {
            return;
        }
        xslfo.properties.Property[] snapshot = (xslfo.properties.Property[])properties.Clone();
        for (int i = sources.Count - 1; i >= 0; i--) {
            this.copyInheritable((FormattingObject)sources[i], true, snapshot);
        }
    }
    public    virtual    void     dumpBorders() {
        if (borderSet != null) {
            borderSet.dump();
        }
    }
    public    void setBorderSuppressed(bool suppressed) {
        borderSuppressed = suppressed;
    }
    /// <summary>
    /// Returns 0 while borders are suppressed, otherwise the pending width of
    /// layoutTraits.StartEdge. getBorderAfterWidth below uses EndEdge the same way.
    /// </summary>
    public int getBorderBeforeWidth() {
        if (borderSuppressed) {
            return 0;
        }
        return layoutTraits.StartEdge.PendingBorders;
    }
    public int getBorderAfterWidth() {
        if (borderSuppressed) {
            return 0;
        }
        return layoutTraits.EndEdge.PendingBorders;
    }
    /// <summary>
    /// A node with a continuation drops the after border unless isBorderAfterDefined is true.
    /// </summary>
    public int getMaxBorderAfter() {
        if (hasContinuation() && !isBorderAfterDefined()) {
            return 0;
        }
        if (borderSuppressed) {
            return 0;
        }
        return borderSet.getMaxBorderWidthAfter();
    }
    /// <summary>
    /// A continuation drops the before border unless isBorderAfterDefined is true.
    /// </summary>
    public int getMaxBorderBefore() {
        if (borderSuppressed) {
            return 0;
        }
        int i = borderSet.getMaxBorderWidthBefore();
        if (isContinuation() && !isBorderAfterDefined()) {
            i = 0;
        }
        return i;
    }
    /// <summary>
    /// Resolves property 37, with itself as the alternate, once, and caches the answer in
    /// borderAfterState. Returns true when the border is discardable. The result must be a
    /// BorderProperty or the cast throws.
    /// </summary>
    public    bool isBorderAfterDefined() {
        if (borderAfterState==0) {
            BorderProperty border = (BorderProperty)this.resolveProperty(37, 37);
            if (border.IsDiscardable()) {
                borderAfterState=1;
            } else {
                borderAfterState=-1;
            }
        }
        return borderAfterState==1;
    }
    /// <summary>
    /// Same cached pattern, with property 34 and borderBeforeState.
    /// </summary>
    public    bool isBorderBeforeDefined() {
        if (borderBeforeState == 0) {
            BorderProperty border = (BorderProperty)this.resolveProperty(34, 34);
            if (border.IsDiscardable()) {
                borderBeforeState=1;
            } else {
                borderBeforeState=-1;
            }
        }
        return borderBeforeState == 1;
    }
    public    virtual    string     getBlockDescriptionForErrorMessages() {
        return "object";
    }
    public    virtual    bool     canContainCharacterData() {
        return false;
    }
    public    string getId() {
        return getProperty(221).getString(this);
    }
    /// <summary>
    /// targetId must be non-null, because Equals is called on it.
    /// </summary>
    public    bool matchesId(string targetId) {
        if (targetId.Equals(getId())) {
            return true;
        }
        return false;
    }
    /// <summary>
    /// IPositioned nodes always report true. Others report true for a positive before space or a
    /// non-zero maximum before border.
    /// </summary>
    public    bool hasSpaceBeforeOrBorder() {
        if (this is IPositioned) {
            return true;
        }
        int i = getSpaceBefore();
        if (i > 0) {
            return true;
        }
        int j = this.getMaxBorderBefore();
        return !(j == 0);
    }
    /// <summary>
    /// Same test on the after side.
    /// </summary>
    public    bool hasSpaceAfterOrBorder() {
        if (this is IPositioned) {
            return true;
        }
        int i = getSpaceAfter();
        if (i > 0) {
            return true;
        }
        int j = this.getMaxBorderAfter();
        return !(j == 0);
    }
    /// <summary>
    /// The border set is cloned, not shared. A source that is null or has no border set leaves this
    /// object with a null borderSet.
    /// </summary>
    public    void copyBorderSet(FormattingObject source) {
        if (source != null && source.borderSet != null) {
            borderSet = (ConditionalBorder)source.borderSet.Clone();
            return;
        }
        borderSet = null;
    }
    /// <summary>
    /// Only IWriterProvider nodes whose getWriter returns non-null are written. Every other case
    /// logs a warning.
    /// </summary>
    public    void writeTo(PdfPage page) {
        if (this is IWriterProvider) {
            IWriterProvider provider = (IWriterProvider)this;
            IObjectWriter writer = provider.getWriter();
            if (writer != null) {
                writer.write(page, this);
                return;
            }
        }
        torbera.logging.Logger.getLogger().warning("no writer found for object of class " + GetType().Name);
    }
    public    long getSerial() {
        return serial;
    }
    /// <summary>
    /// Returns 0 for a node without a parent.
    /// </summary>
    public    long getParentSerial() {
        if (parent == null) {
            return 0L;
        }
        return parent.getSerial();
    }
    /// <summary>
    /// Compares instanceId rather than references, so a clone, or a node given copyInstanceId,
    /// matches its source.
    /// </summary>
    public    bool isSameInstance(FormattingObject other) {
        if (other != null && other.instanceId == instanceId) {
            return true;
        }
        return false;
    }
    public    void copyInstanceId(FormattingObject source) {
        instanceId = source.instanceId;
    }
    public    long getInstanceId() {
        return instanceId;
    }
    public    virtual    bool     prependImpl(FormattingObject other) {
        return false;
    }
    /// <summary>
    /// A null sibling counts as success with nothing done. Differing classes log a severe message
    /// and return false. Otherwise the virtual prependImpl decides, and its base version returns
    /// false.
    /// </summary>
    public    bool prependSibling(FormattingObject sibling) {
        if (sibling == null) {
            return true;
        }
        if (!xslfo.utils.helpers.ClassHelper.sameClass(this, sibling)) {
            torbera.logging.Logger.getLogger().severe("failed to prepend a " + sibling.GetType().Name + " to a " + GetType().Name);
            return false;
        }
        return prependImpl(sibling);
    }
    /// <summary>
    /// Sideways nodes return yPosition minus blockSize. Others return yPosition minus startOffset.
    /// </summary>
    public int getOverflowWidth() {
        if (ReferenceOrientationHelper.IsSideways(this)) {
            return yPosition - blockSize;
        }
        return yPosition - startOffset;
    }
    public    void addMarker(Marker marker) {
        if (markers == null) {
            markers = new VisitableList();
        }
        markers.AddItem(marker);
    }
    public    VisitableList getMarkers() {
        return markers;
    }
    /// <summary>
    /// Passes logicalPageNumber to each stored marker. Nothing happens before the first addMarker.
    /// </summary>
    public    void     updateContainedMarkers(int logicalPageNumber) {
        if (markers == null) {
            return;
        }
        foreach(Marker a in markers) {
            a.Include(logicalPageNumber);
        }
    }
    /// <summary>
    /// All checks use local slots only. Sideways nodes test property 100, or property 97 with a
    /// non-auto component 283. Other nodes test 108, or 101 with a non-auto component 283.
    /// </summary>
    public    bool hasSpaceOrWidthOverride() {
        if (ReferenceOrientationHelper.IsSideways(this)) {
            if (this.isPropertySpecified((System.Int16)100)) {
                return true;
            }
            if (this.isPropertySpecified((System.Int16)97) && !getProperty(97).@get(283).isAuto()) {
                return true;
            }
        } else {
            if (this.isPropertySpecified((System.Int16)108)) {
                return true;
            }
            if (this.isPropertySpecified((System.Int16)101) && !getProperty(101).@get(283).isAuto()) {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Checks property 138 for "column". A split node without a continuation reports Auto.
    /// </summary>
    public BreakType getColumnBreakBefore() {
        if (hasBeenSplit() && !hasContinuation()) {
            return BreakType.Auto;
        }
        xslfo.properties.Property property = getProperty(138);
        string str = property.getString(this);
        if ("column".Equals(str)) {
            return BreakType.Column;
        }
        return BreakType.Auto;
    }
    /// <summary>
    /// Checks property 137 for "column". A split node that is not a continuation reports Auto.
    /// </summary>
    public BreakType getColumnBreakAfter() {
        if (hasBeenSplit() && !isContinuation()) {
            return BreakType.Auto;
        }
        xslfo.properties.Property property = getProperty(137);
        string str = property.getString(this);
        if ("column".Equals(str)) {
            return BreakType.Column;
        }
        return BreakType.Auto;
    }
    /// <summary>
    /// Needs a local value for property 147, so an inherited "all" is not seen.
    /// </summary>
    public    bool isSpanAll() {
        if (!this.isPropertySpecified((System.Int16)147)) {
            return false;
        }
        string str = getProperty(147).getString(this);
        if ("all".Equals(str)) {
            return true;
        }
        return false;
    }
    public int getPageNumber() {
        return pageBase;
    }
    /// <summary>
    /// Offsets pageBase by a fixed amount: 1 here, then 200 and 3 in the two methods below.
    /// </summary>
    public int getPageNumberPlus1() {
        return pageBase + 1;
    }
    public int getPageNumberPlus200() {
        return pageBase + 200;
    }
    public int getPageNumberPlus3() {
        return pageBase + 3;
    }
    /// <summary>
    /// Returns the immediate source only, so a clone of a clone points at the clone it was made
    /// from.
    /// </summary>
    public    FormattingObject     getCloneSource() {
        return cloneSource;
    }
    public    void setSourceLocation(int line, int position) {
        sourceLine=line;
        sourcePosition=position;
    }
    public    int getSourceLine() {
        return sourceLine;
    }
    /// <summary>
    /// Collects every ancestor up to the root and copies their inheritable values through
    /// inheritFromCollection. The nearest ancestor wins, and local values are kept.
    /// </summary>
    public    void     detachAncestorChain() {
        VisitableList ancestors = new VisitableList();
        FormattingObject ancestor;
        for (ancestor=getParent();ancestor != null;ancestor=ancestor.getParent()) {
            ancestors.AddItem(ancestor);
        }
        inheritFromCollection(ancestors);
    }
}

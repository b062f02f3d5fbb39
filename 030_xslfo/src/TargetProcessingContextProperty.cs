/// <summary>
/// Names the "target-processing-context" property with a fixed short id. Its constructor body is
/// empty, and initialise stays as inherited.
/// </summary>
internal class TargetProcessingContextProperty : xslfo.properties.Property {
    //ATTLIST
    public static string PropertyName() { return "target-processing-context"; }
    public override short getId() { return 166; }
    public TargetProcessingContextProperty(PdfWriter rc) : base(rc) {
        
    }
    public override string getName() { return PropertyName(); }
} // class

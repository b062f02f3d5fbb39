/*
 * Base for shorthand handlers: subclasses parse a specified value in createRealProperties and
 * write results through SetLonghand, which decides whether a new value may replace one already on
 * the container. The level comes from each call unless SetShorthandLevel has put an override in
 * force, which lasts until ClearShorthandLevel.
 */
using xslfo.properties;
using torbera.logging;

internal abstract class OperatorHandler
{
    public abstract string getName();
    public abstract void createRealProperties(PdfWriter rc, FormattingObject container, string specified);
    
    /// <summary>
    /// Writes the same value to idToSet and, unless the second id is 0, to that property as well.
    /// </summary>
    protected void SetLonghands(PdfWriter rc, FormattingObject container, short idToSet, short idOfShorthandProperty, string valueToSet, short precisionLevel) {
        this.SetLonghand(rc, container, idToSet, valueToSet, precisionLevel);
        if (idOfShorthandProperty != 0) {
            this.SetLonghand(rc, container, idOfShorthandProperty, valueToSet, precisionLevel);
        }
    }
    
    protected void SetLonghand(PdfWriter rc, FormattingObject container, short propertyId, string value, short precisionLevel) {
        if (value == null || container == null) {
            return;
        }
        short level = precisionLevel;
        if (this.useShorthandLevel) {
            level = this.shorthandLevel;
        }
        // Replaces only when the property is not yet specified, or when the existing one reports
        // createdByLowerPrecisionLevel(level). The new property is stamped with level so that
        // later writes can make the same comparison. A null result from the factory writes
        // nothing.
        bool overwrite = false;
        if (!container.isPropertySpecified(propertyId)) {
            overwrite = true;
        }
        else {
            Property property = container.getProperty(propertyId);
            if (property.createdByLowerPrecisionLevel(level)) {
                overwrite = true;
            }
        }
        if (overwrite) {
            Property created = rc.GetFontValueFactory().GetSpecifiedProperty((int) propertyId, value);
            if (created != null) {
                created.setCreatedByShorthandLevel(level);
                container.setProperty(propertyId, created);
            }
        }
    }
    
    public void SetShorthandLevel(short level) {
        this.shorthandLevel = level;
        this.useShorthandLevel = true;
    }
    
    public void ClearShorthandLevel() {
        this.useShorthandLevel = false;
    }
    
    private short shorthandLevel;
    private bool useShorthandLevel;
}

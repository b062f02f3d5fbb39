/*
 * Compound property pairing block- and inline-progression parts. Id 259 selects inline and 260
 * block; other ids throw TORBERAException naming the attribute through PropertyNames.
 */
using xslfo.properties;
using torbera.exceptions;
internal abstract class SpacePairProperty : Property, CompoundProperty{private Property blockProgression;private Property inlineProgression;public SpacePairProperty(PdfWriter rc):base(rc) {
	this.blockProgression = new BsepBlockProgressionDirectionProperty(rc);
	inlineProgression = new BsepInlineProgressionDirectionProperty(rc);
	_type = 21;
}public override Property get(int id)
	{
	                switch (id)
                        {
                                    case 259: return inlineProgression;
                                    case 260: return blockProgression;
                default: throw new TORBERAException("No attribute is called '"+getName()+"."+PropertyNames.Names[id]);
                }
	}public override void setSpecified(PdfWriter rc, string s)
	{
    // Both parts receive the same value, so one string sets both alike.
    blockProgression.setSpecified(rc, s);
inlineProgression.setSpecified(rc,s);}}

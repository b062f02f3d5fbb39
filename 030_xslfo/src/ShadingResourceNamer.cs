/*
 * Names a resource as sh followed by this object's number; for example, number 12 gives sh12.
 */
using torbera.logging;
using xslfo.collections;

internal class ShadingResourceNamer : PdfDictionary2 {
    public PdfName CreateName(){
            System.Text.StringBuilder buff = new System.Text.StringBuilder("sh");
            buff.Append(getNumber());
            return new PdfName(buff.ToString());
        }
    }

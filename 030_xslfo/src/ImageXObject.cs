/*
 * Holds one image as a PDF stream object: the raw stream bytes, pixel and unit dimensions, flags
 * for filtering, encryption and compression, and child objects such as a palette that must be
 * written with it. getRenderedObjects gives numbers to the image and its children and lists the
 * children before the image. writeAsPDF then emits the dictionary, with a Length that matches the
 * bytes, followed by the stream. Both writeAsPDF and freeSpace drop the stream bytes.
 */
using torbera.exceptions;

using xslfo.util;

internal class ImageXObject : ImageBase,IFileBacked{
    /// <summary>
    /// Shared by all instances; each constructor takes the current value as its instanceId, so ids
    /// count up from 0 in creation order.
    /// </summary>
    private static long instanceCounter = 0;
    private bool writtenToFile;

    private long instanceId;
    private int heightInUnits;
    private int widthInUnits;
    private int height;
    private int width;
    private string spotColor;
    private bool filterApplied;
    private bool encrypted;
    private bool compressed;
    private VisitableList childObjects;
    private byte[] streamData;


    public ImageXObject(int objNumber) : base(objNumber) {
        this.instanceId = instanceCounter++;
    }

    public void SetStreamData(byte[] data){
        this.streamData = data; 
    }


    public void SetSpotColor(string spotcolor) {
        this.spotColor = spotcolor;
    }
    public int GetHeightInUnits() {
        return this.heightInUnits;
    }
    public int GetWidthInUnits() {
        return this.widthInUnits;
    }
    
    /**
     * Specify the original image width as set in the image file (w0).
     * @param width original width in pixel 
     */
    public void SetWidth(int width) {
        this.width = width;
        // Units are pixels times 1000; for example, a width of 640 pixels gives 640000 units, and
        // SetHeight scales the same way.
        this.SetWidthInUnits(width * 1000);
    }

    /**
     * Specify the original image height as set in the image file (h0).
     * @param height original height in pixel 
     */
    public void SetHeight(int height) {
        this.height = height;
        this.SetHeightInUnits(height * 1000);
    }

    public void SetWidthInUnits(int width) {
        this.widthInUnits = width;
    }

    public void SetHeightInUnits(int height) {
        this.heightInUnits = height;
    }

    public int GetWidth() {
        return this.width;
    }

    public int GetHeight() {
        return this.height;
    }

    protected override bool usesFonts() {
        return false;
    }

    public override void writeAsPDF(PdfWriter rc)
    {
        rc.WriteObjectStart(this.getNumber());
        // Length is set from the stream bytes, or to 0 when there are none, before the entries are
        // written, so the dictionary matches the stream that follows.
        if (this.streamData == null) {
            this.addEntry(PdfNames.Length, new PdfInteger(0)); 
        }else{
            this.addEntry(PdfNames.Length, new PdfInteger(this.streamData.Length));
        }
        rc.WriteSeparator();
        this.writeEntries(rc);
        rc.WriteAltSeparator();
        rc.WriteStreamKeyword();

        if (this.streamData != null) {
            rc.WriteEncryptedBytes(this, this.streamData);
        }
        rc.WriteEndStreamKeyword();
        rc.WriteEndObject();
        // The bytes are released after writing, so a second write would give Length 0 and an empty
        // stream.
        this.streamData = null;
    }

    public void AddChildObject(object obj) {
        if (this.childObjects == null) {
            this.childObjects = new VisitableList();
        }
        this.childObjects.Add(obj);
    }

    public override  VisitableList getRenderedObjects(PdfWriter rc) {
        VisitableList returnList = new VisitableList();
        // An object number is taken from the render options only while it is still 0.
        if (this.getNumber() == 0) {
            this.setNumber(rc.GetRenderOptions().Next());
        }
        if (this.childObjects != null) {
            // Only PdfIndirectObject children are rendered. Each is numbered if needed and added
            // before this image, so a palette or other child comes earlier in the list; other
            // child types are skipped.
            foreach (object obj in this.childObjects) {
                if (obj is PdfIndirectObject)  {
                    PdfIndirectObject child;
                    child = (PdfIndirectObject) obj;
                    if(child.getNumber() == 0) {
                        child.setNumber(rc.GetRenderOptions().Next());
                    }
                    returnList.AddRange(child.getRenderedObjects(rc));
                }
            }
        }
        returnList.Add(new PdfObjectEntry(rc, this));
        return returnList;
    }

    public bool IsFilterApplied(){
        return this.filterApplied;
    }

    public bool IsEncrypted(){
        return this.encrypted;
    }

    public bool IsCompressed(){
        return this.compressed;
    }

    public void SetFilterApplied(bool flag){
        this.filterApplied = flag;
    }

    public void SetEncrypted(bool flag){
        this.encrypted = flag;
    }
    public void SetCompressed(bool flag){
        this.compressed = flag;
    }
    
    public bool hasBeenWrittenToFile() {
        return this.writtenToFile;
    }
    public void setWrittenToFile(bool b) {
        this.writtenToFile = b; 
    }

    public override void freeSpace() {
        if (this.childObjects != null){
            this.childObjects = null;
        }
        this.streamData = null;
        base.freeSpace();
    }
}

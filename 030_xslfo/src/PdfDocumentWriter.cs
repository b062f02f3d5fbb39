/*
 * Writes the outer structure of a PDF file around the page objects: the header first, then at the
 * end the info dictionary, optional output intents, AcroForm and encryption entries, the pending
 * objects, the cross-reference table and the trailer. BeginDocument must run first, because it
 * sets Document, which the writing methods use. Objects are queued as PdfObjectEntry items in the
 * catalog's output list. FlushPendingObjects writes their bytes, records their offsets and moves
 * them to the extra list, from which the cross-reference table is built.
 */
using xslfo.collections;
using System;
using System.Collections;
using System.Text;
using torbera.exceptions;
using torbera.logging;
using xslfo;

internal class PdfDocumentWriter {
    /// <summary>
    /// Built in WriteCrossReferenceTable and read by WriteTrailer for the Size value and the
    /// startxref offset, so the trailer must be written after the table.
    /// </summary>
    private CrossReferenceTable crossReferenceTable;
    /// <summary>
    /// Created by WriteInfoDictionary. The trailer writes a reference to it under Info.
    /// </summary>
    private PdfDictionary2 infoDictionary;
    /// <summary>
    /// Stays null unless WriteEncryption builds it. The trailer adds an Encrypt entry only when
    /// this is set.
    /// </summary>
    private PdfDictionary2 encryptDictionary;
    /// <summary>
    /// Holds two copies of the same document ID, set by WriteEncryption. The trailer writes the ID
    /// entry only when this is non-null.
    /// </summary>
    private PdfObjectList documentIds;
    protected PdfWriter Document;
    protected void WriteText(string text) {
        this.WriteBytes(PdfStreamWriter.GetAsciiBytes(text));
    }
    private void WriteBytes(byte[] bytes) {
        Document.WriteBytes(bytes);
    }
    private void WriteObject(IPdfWritable writable) {
        writable.writeAsPDF(Document);
    }
    /// <summary>
    /// Falls back to version 1.3 when there is no Document or no renderer. A fixed comment line is
    /// written after the version line.
    /// </summary>
    protected virtual void outputDocumentHeader() {
        string version = "1.3";
        if (Document != null) {
            RenderedDocument renderer = Document.GetRenderer();
            if (renderer != null) {
                version = renderer.GetPdfVersion();
            }
        }

        this.WriteText("%PDF-" + version + "\n");
        this.WriteText("%\\342\\343\n");
    }

    /// <summary>
    /// Builds the info dictionary from several sources: producer and date entries; the renderer's
    /// string properties 262 to 266 as Subject, Author, Title, Creator and Keywords; PDF/X entries
    /// when IsFontSubsetting is true; and any custom entries. It then queues the dictionary for
    /// output.
    /// </summary>
    private void WriteInfoDictionary(PdfWriter writer) {
        RenderedDocument renderer = writer.GetRenderer();
        infoDictionary = new PdfDictionary2();
        infoDictionary.setNumber(writer.GetVersion());
        infoDictionary.addEntry(PdfNames.Producer, (PdfValue)PdfObjectFactory.CreateTextObject(DocumentIdGenerator.GetProductDescription(), renderer, (PdfIndirectObject)infoDictionary));
        infoDictionary.addEntry(PdfNames.CreationDate, (PdfValue)PdfObjectFactory.CreateDateObject(renderer, (PdfIndirectObject)infoDictionary));
        infoDictionary.addEntry(PdfNames.ModDate, (PdfValue)PdfObjectFactory.CreateDateObject(renderer, (PdfIndirectObject)infoDictionary));
        string value;
        // Each property becomes an entry only when its string is non-empty.
        if (renderer != null) {
            value = renderer.getProperty(262).getString(renderer);
            if (!StringUtil.IsNullOrEmpty(value)) {
                infoDictionary.addEntry(PdfNames.Subject, (PdfValue)PdfObjectFactory.CreateEscapedTextObject(value, renderer, infoDictionary));
            }

            value = renderer.getProperty(263).getString(renderer);
            if (!StringUtil.IsNullOrEmpty(value)) {
                infoDictionary.addEntry(PdfNames.Author, (PdfValue)PdfObjectFactory.CreateEscapedTextObject(value, renderer, infoDictionary));
            }

            value = renderer.getProperty(265).getString(renderer);
            if (value != null && value.Length > 0) {
                infoDictionary.addEntry(PdfNames.Title, (PdfValue)PdfObjectFactory.CreateEscapedTextObject(value, renderer, infoDictionary));
            } else if (writer.IsFontSubsetting()) {
                infoDictionary.addEntry(PdfNames.Title, (PdfValue)PdfObjectFactory.CreateEscapedTextObject("required-pdfx-title", renderer, infoDictionary));
            }

            value = renderer.getProperty(266).getString(renderer);
            if (!StringUtil.IsNullOrEmpty(value)) {
                infoDictionary.addEntry(PdfNames.Creator, (PdfValue)PdfObjectFactory.CreateEscapedTextObject(value, renderer, infoDictionary));
            }

            value = renderer.getProperty(264).getString(renderer);
            if (!StringUtil.IsNullOrEmpty(value)) {
                infoDictionary.addEntry(PdfNames.Keywords, (PdfValue)PdfObjectFactory.CreateEscapedTextObject(value, renderer, infoDictionary));
            }

            // Trapped is set to False under the same IsFontSubsetting condition.
            if (writer.IsFontSubsetting()) {
                infoDictionary.addEntry(PdfNames.Trapped, (PdfValue)PdfNames.False);
            }
        }

        if (writer.IsFontSubsetting()) {
            infoDictionary.addEntry(PdfNames.GTS_PDFXVersion, (PdfValue)new PdfString(infoDictionary, "PDF/X-3:2002"));
        }

        // Each custom entry is added on its own. If a key fails as a PdfName or a value fails to
        // convert, the error is logged at info level and the loop moves on to the next entry.
        GenericMap customProperties = renderer.GetDocumentInfoEntries();
        if (customProperties != null) {
            IDictionaryEnumerator enumerator = customProperties.GetEnumerator();
            while (enumerator.MoveNext()) {
                DictionaryEntry entry = (DictionaryEntry)enumerator.Current;
                string key = (string)entry.Key;
                string propertyValue = (string)entry.Value;
                try {
                    PdfName name = new PdfName(key);
                    infoDictionary.addEntry(name, (PdfValue)PdfObjectFactory.CreateEscapedTextObject(propertyValue, renderer, infoDictionary));
                } catch (Exception ex) {
                    Logger.getLogger().info("error adding customer property [" + key + "] " + ex.Message);
                }
            }
        }

        // Queuing the dictionary on the output list is what makes FlushPendingObjects write it and
        // give it an offset.
        PdfPageObject catalog = writer.GetResourceCatalog();
        if (catalog != null) {
            catalog.GetOutputObjects().Add((object)new PdfObjectEntry(writer, (PdfIndirectObject)infoDictionary));
        }
    }

    /// <summary>
    /// Runs only when IsFontSubsetting is true. It builds one output intent dictionary from the
    /// ColorProfileSettings strings and embeds the profile file's bytes in a stream. It queues the
    /// stream and sets the catalog's OutputIntents to a one-item array.
    /// </summary>
    private void WriteOutputIntents(PdfWriter writer) {
        if (!writer.IsFontSubsetting()) {
            return;
        }

        PdfPageObject catalog = writer.GetResourceCatalog();
        if (catalog != null) {
            ColorProfileSettings profile = writer.GetOutlineBuilder();
            PdfObjectList intents = new PdfObjectList();
            PdfDictionary intent = new PdfDictionary();
            intent.SetEntry(PdfNames.Type, (PdfValue)PdfNames.OutputIntent);
            intent.SetEntry(PdfNames.Style, (PdfValue)PdfNames.GTS_PDFX);
            intent.SetEntry(PdfNames.Info, (PdfValue)new PdfString(catalog, profile.ProfileDescription));
            intent.SetEntry(PdfNames.OutputConditionIdentifier, (PdfValue)new PdfString(catalog, profile.ProfileRegistry));
            intent.SetEntry(PdfNames.OutputCondition, (PdfValue)new PdfString(catalog, profile.ProfileCopyright));
            intent.SetEntry(PdfNames.RegistryName, (PdfValue)new PdfString(catalog, profile.ProfileName));
            PdfStream profileStream = new PdfStream(writer.GetVersion());
            profileStream.addEntry(PdfNames.NormalAppearance, (PdfValue)new PdfInteger(4));
            string profilePath = profile.ProfilePath;
            // The whole profile file is read into memory in 1024-byte chunks before being written
            // to the stream.
            try {
                System.IO.MemoryStream buffer = new System.IO.MemoryStream();
                byte[] chunk = new byte[1024];
                using (System.IO.FileStream input = new System.IO.FileStream(profilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read)) {
                    int read = 0;
                    while ((read = input.Read(chunk, 0, chunk.Length)) > 0) {
                        buffer.Write(chunk, 0, read);
                    }

                    input.Close();
                }
                byte[] profileBytes = buffer.ToArray();
                if (profileBytes != null) {
                    Logger.getLogger().info("uncompressed size of color profile file is " + profileBytes.Length);
                }

                profileStream.WriteBytes(profileBytes);
            } catch (Exception ex) {
                Logger logger = Logger.getLogger();
                string[] parts = new string[5];
                parts[0] = "failed to read color profile from file ";
                parts[1] = profilePath;
                parts[2] = " PDF will be corrupted [";
                parts[3] = ex.Message;
                parts[4] = "]";
                logger.severe(string.Concat(parts));
            }

            catalog.GetOutputObjects().Add((object)new PdfObjectEntry(writer, (PdfIndirectObject)profileStream));
            intent.SetEntry(PdfNames.DestOutputProfile, new PdfIndirectRef(profileStream));
            intents.AddItem((IPdfWritable)intent);
            catalog.addEntry(PdfNames.OutputIntents, (PdfValue)intents);
        }
    }

    /// <summary>
    /// Makes sure the writer has a PdfEncryption, so a document ID exists even when nothing is
    /// encrypted. When skipDictionary is false, it also builds and queues the Standard encrypt
    /// dictionary with the owner and user keys and the permission bits.
    /// </summary>
    private void WriteEncryption(PdfWriter writer, bool skipDictionary) {
        PdfEncryption encryption = writer.GetEncryption();
        if (encryption == null) {
            encryption = writer.SetEncryption(new PdfEncryption(writer.GetRenderer()));
        }

        if (!skipDictionary) {
            encryptDictionary = new PdfDictionary2();
            encryptDictionary.addEntry(PdfNames.Filter, (PdfValue)new PdfName("Standard"));
            encryptDictionary.addEntry(PdfNames.ValueKey, (PdfValue)new PdfInteger(1));
            encryptDictionary.addEntry(PdfNames.OwnerKey, (PdfValue)new PdfHexBytes(encryption.GetOwnerEntry()));
            encryptDictionary.addEntry(PdfNames.UserKey, (PdfValue)new PdfHexBytes(encryption.GetUserEntry()));
            int permissions = (int)encryption.GetPermissions();
            encryptDictionary.addEntry(PdfNames.Permissions, (PdfValue)new PdfInteger(permissions));
            encryptDictionary.addEntry(PdfNames.Rotate, (PdfValue)new PdfInteger(2));
            encryptDictionary.setNumber(writer.GetVersion());
            writer.GetResourceCatalog().GetOutputObjects().Add((object)new PdfObjectEntry(writer, (PdfIndirectObject)encryptDictionary));
        }

        // The ID entry is an array of two hex strings that hold the same document ID.
        documentIds = new PdfObjectList();
        byte[] documentId = writer.GetEncryption().GetDocumentId();
        documentIds.AddItem((IPdfWritable)new PdfHexBytes(documentId));
        documentIds.AddItem((IPdfWritable)new PdfHexBytes(documentId));
    }

    /// <summary>
    /// Must be called before any other writing, because it sets Document and writes the header at
    /// the current position.
    /// </summary>
    public void BeginDocument(PdfWriter writer) {
        Document = writer;
        outputDocumentHeader();
    }

    /// <summary>
    /// Writes every queued object of the catalog at the current end of the file.
    /// </summary>
    public void FlushPendingObjects() {
        PdfPageObject catalog = Document.GetResourceCatalog();
        this.WriteAndMoveObjects(catalog.GetOutputObjects(), catalog.GetExtraObjects());
    }

    /// <summary>
    /// The order of steps matters. Objects queued by the output intents, registered objects and
    /// AcroForm steps are written only by the flush near the end. The cross-reference table needs
    /// every offset recorded by that flush, and the trailer then reads the table, the info
    /// dictionary and the optional encryption values.
    /// </summary>
    public virtual void endPDFFile() {
        PdfPageObject catalog = Document.GetResourceCatalog();
        this.WriteOutputIntents(Document);
        this.AddRegisteredObjects(Document);
        if (RenderingDefaults.SecurityEnableDigitalSigning) {
            this.AddDefaultAppearance(Document);
        }

        catalog.WriteCatalog(Document);
        this.WriteInfoDictionary(Document);
        bool encrypted = Document.GetRenderer().IsEncrypted();
        // The encrypt dictionary is built only for an encrypted document. When IsFontSubsetting or
        // digital signing alone leads here, only the document IDs are made.
        if (encrypted || Document.IsFontSubsetting() || RenderingDefaults.SecurityEnableDigitalSigning) {
            bool skipDictionary = !encrypted;
            this.WriteEncryption(Document, skipDictionary);
        }

        this.FlushPendingObjects();
        this.WriteCrossReferenceTable(catalog);
        this.WriteTrailer(catalog);
    }

    /// <summary>
    /// Each pending entry is stamped with the byte count written so far before its content goes
    /// out, so its offset points at its own start. For example, with 500 bytes already written and
    /// contents of 120 and 80 bytes, the offsets become 500 and 620. Entries with null or empty
    /// content still get an offset but write nothing. All entries then move to written and pending
    /// is emptied.
    /// </summary>
    public void WriteAndMoveObjects(VisitableList pending, VisitableList written) {
        byte[] content;
        foreach (PdfObjectEntry entry in pending) {
            entry.SetOffset(Document.GetBytesWritten());
            content = entry.GetContent();
            if (content != null && content.Length != 0) {
                this.WriteBytes(entry.GetContent());
                entry.ClearContent();
            }
        }

        written.AddRange((ICollection)pending);
        pending.Clear();
    }

    /// <summary>
    /// Sizes the table from the number of written objects and fills each offset slot by object
    /// number. An entry whose number is not below the length of the offsets array is logged as
    /// severe and left out.
    /// </summary>
    private void WriteCrossReferenceTable(PdfPageObject catalog) {
        VisitableList written = catalog.GetExtraObjects();
        crossReferenceTable = new CrossReferenceTable(written.Count);
        long[] offsets = crossReferenceTable.GetOffsets();
        foreach (PdfObjectEntry entry in catalog.GetExtraObjects()) {
            int number = entry.GetNumber();
            if (number >= offsets.Length) {
                Logger.getLogger().severe("internal error: object " + number + " was created but not added to catalog");
            } else {
                offsets[entry.GetNumber()] = entry.GetOffset();
            }
        }

        // The start offset is taken before the table is written, so it is the table's own position
        // for startxref.
        crossReferenceTable.SetStartXref(Document.GetBytesWritten());
        this.WriteObject((IPdfWritable)crossReferenceTable);
    }

    /// <summary>
    /// Writes Size, Info, the optional Encrypt and ID entries, and Root, followed by startxref and
    /// the end marker. Any exception is rethrown wrapped in a TORBERAException.
    /// </summary>
    private void WriteTrailer(PdfPageObject catalog) {
        try {
            Document.WriteString("trailer\n<<\n");
            PdfNames.Size.writeAsPDF(Document);
            Document.WriteBytes(PdfTokens.Space);
            PdfColorOperators.WriteLong(Document, (long)crossReferenceTable.GetEntryCount());
            Document.WriteBytes(PdfTokens.SpaceNewline);
            PdfNames.Info.writeAsPDF(Document);
            Document.WriteBytes(PdfTokens.Space);
            infoDictionary.getReference(Document);
            Document.WriteBytes(PdfTokens.SpaceNewline);
            if (encryptDictionary != null) {
                PdfNames.Encrypt.writeAsPDF(Document);
                // The Encrypt key is followed by a space, as the other keys are.
                Document.WriteSpace();
                encryptDictionary.getReference(Document);
                Document.WriteBytes(PdfTokens.SpaceNewline);
            }

            if (documentIds != null) {
                PdfNames.Id.writeAsPDF(Document);
                Document.WriteBytes(PdfTokens.Space);
                documentIds.writeAsPDF(Document);
                Document.WriteBytes(PdfTokens.SpaceNewline);
            }

            PdfNames.Root.writeAsPDF(Document);
            Document.WriteBytes(PdfTokens.Space);
            catalog.getReference(Document);
            Document.WriteString("\n>>\nstartxref\n");
            PdfColorOperators.WriteLong(Document, crossReferenceTable.GetStartXref());
            Document.WriteString("\n%%EOF\n");
        } catch (Exception ex) {
            throw new TORBERAException(ex);
        }
    }

    /// <summary>
    /// Builds the AcroForm dictionary, which holds a Fields array with one reference to the
    /// writer's AcroFormDictionary, default resources listing fonts, and a default appearance that
    /// selects the default font at size 0 with gray fill 0. The catalog's AcroForm entry points to
    /// this dictionary, and both objects are queued.
    /// </summary>
    public void AddDefaultAppearance(PdfWriter writer) {
        PdfDictionary2 form = new PdfDictionary2();
        form.setNumber(writer.GetVersion());
        IList outputObjects = writer.GetResourceCatalog().GetOutputObjects();
        PdfObjectList fields = new PdfObjectList();
        AcroFormDictionary acroForm = writer.GetAcroForm();
        fields.AddItem((IPdfWritable)new PdfIndirectRef(acroForm));
        form.addEntry(PdfNames.Fields, (PdfValue)fields);
        PdfDictionary resources = new PdfDictionary();
        IFontMetrics font = writer.GetDefaultFont();
        StringBuilder appearance = new StringBuilder("/");
        appearance.Append(font.getUniqueName());
        appearance.Append(" 0 Tf 0 g");
        PdfString appearanceString = new PdfString(form, appearance.ToString());
        // The default font is added to the session font map and the fonts are resolved before the
        // list is built, so the resources include that font.
        FontResourceMap fonts = writer.GetRenderer().GetSessionState();
        fonts.AddEntry(font);
        fonts.ApplyResolvedFonts(writer);
        resources.SetEntry(PdfNames.Font, (PdfValue)fonts.BuildFontList(writer));
        form.addEntry(PdfNames.DefaultResources, (PdfValue)resources);
        new PdfString(form, "/" + font.getUniqueName() + " 0 Tf 0 g ");
        form.addEntry(PdfNames.DefaultAppearance, (PdfValue)appearanceString);
        writer.GetResourceCatalog().addEntry(PdfNames.AcroForm, new PdfIndirectRef(form));
        outputObjects.Add((object)new PdfObjectEntry(writer, (PdfIndirectObject)form));
        outputObjects.Add((object)new PdfObjectEntry(writer, (PdfIndirectObject)acroForm));
    }

    /// <summary>
    /// Wraps every object registered with the catalog in an entry and queues it. The registered
    /// list itself is left unchanged.
    /// </summary>
    private void AddRegisteredObjects(PdfWriter writer) {
        VisitableList registered = writer.GetResourceCatalog().GetRegisteredObjects();
        if (registered != null && registered.Size() > 0) {
            IList outputObjects = writer.GetResourceCatalog().GetOutputObjects();
            foreach (PdfIndirectObject item in registered) {
                outputObjects.Add((object)new PdfObjectEntry(writer, item));
            }
        }
    }

    public PdfWriter GetDocument() {
        return Document;
    }
}

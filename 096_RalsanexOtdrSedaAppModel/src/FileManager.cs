namespace Ralsanex.Otdr.Seda.AppModel
{
    using System.IO;
    using System.Windows.Forms;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Kernos.Serialization;
    using Ralsanex.Otdr.CD;
    using Ralsanex.Otdr.Pmd;

    /// <summary>Define a file manager.</summary>
    public class FileManager
    {
        /// <summary>Event just at the major changed (i.e. a new path).</summary>
        public event System.EventHandler<FiberEventArgs> MajorChanged;

        /// <summary>Event just before a fiber is deleted.</summary>
        public event System.EventHandler<FiberEventArgs> FiberDeleted;

        /// <summary>Event just after a fiber is added.</summary>
        public event System.EventHandler<FiberEventArgs> FiberAdded;

        /// <summary>Event just after a fiber is updated.</summary>
        public event System.EventHandler<FiberEventArgs> FiberChanged;

        /// <summary>The list of fiber data opened.</summary>
        private Fibers fibers = null;

        /// <summary>
        /// Open some serialized fibers to the file manager.
        /// </summary>
        /// <param name="paths">Files to open.</param>
        /// <param name="fibers">The list where to open.</param>
        /// <param name="form">The form in which a message box can be shown.</param>
        public void OpenFiles(string[] paths, Fibers fibers, Form form)
        {
            // Paths must carry the application extension, compared without regard to case. The
            // first path that does not throws an IOException, which stops the loop; fibers already
            // added stay in the list. A null array opens nothing.
            if (null == fibers)
            {
                fibers = new Fibers();
            }

            if (null != paths)
            {
                foreach (string f in paths)
                {
                    bool fileUnique = false;
                    if (System.IO.Path.GetExtension(f).Equals(AppModel.GetFileAppExtension(), System.StringComparison.OrdinalIgnoreCase))
                    {
                        try
                        {
                            // Read and parse errors of one file are shown in a message box with
                            // the file name, and the loop goes on with the next path.
                            Fiber tFiber = this.OpenFiber(f);
                            for (int i = 0; i < fibers.Count; i++)
                            {
                                // fileUnique becomes true when a fiber with the same path is
                                // already listed, and only then is the new fiber skipped. The
                                // comparison is ordinal and case-sensitive.
                                if (fibers[i].FileName == tFiber.FileName)
                                {
                                    fileUnique = true;
                                }
                            }

                            if (!fileUnique)
                            {
                                fibers.Add(tFiber);
                            }
                        }
                        catch (System.IO.IOException ioe)
                        {
                            MessageBox.Show(form, ioe.Message + " File name: " + f, form.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        catch (System.Runtime.Serialization.SerializationException se)
                        {
                            MessageBox.Show(form, se.Message + " File name: " + f, form.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        throw new System.IO.IOException(Ralsanex.Otdr.Seda.AppModel.Properties.Resources.ErrorFileExtension);
                    }
                }
            }
        }

        /// <summary>
        /// Open a serialized fiber to a list of fiber.
        /// </summary>
        /// <param name="path">File to open.</param>
        /// <param name="fibers">The list where to open.</param>
        public void OpenFile(string path, Fibers fibers)
        {
            if (null == fibers)
            {
                fibers = new Fibers();
            }

            // Unlike OpenFiles, errors from reading the file are not caught here and reach the
            // caller. A null path opens nothing.
            if (null != path)
            {
                bool fileUnique = false;
                Fiber tFiber = this.OpenFiber(path);
                for (int i = 0; i < fibers.Count; i++)
                {
                    if (fibers[i].FileName == tFiber.FileName)
                    {
                        fileUnique = true;
                        break;
                    }
                }

                if (!fileUnique)
                {
                    // When ten or more fibers are open, the one at index 0 is closed through the
                    // application file manager before the new fiber is added.
                    if (fibers.Count >= 10)
                    {
                        AppModel.FileManager.CloseFiber(fibers[0]);
                    }

                    fibers.Add(tFiber);
                }
            }
        }

        /// <summary>
        /// Open a fiber with the lightserialization format.
        /// </summary>
        /// <param name="fileName">Full path of fiber to open.</param>
        /// <returns>Fiber.</returns>
        private Fiber OpenFiber(string fileName)
        {
            SerializeLightFile serializeLightFile = new SerializeLightFile();
            OpticalData opticalData = (OpticalData)serializeLightFile.Load(fileName);
            SingleEndedCD cd = new SingleEndedCD();
            SingleEndedPmd pmd = new SingleEndedPmd();
            Fiber fiber = new Fiber();
            fiber.FileName = fileName;

            // A file must hold one or two measures, at most one CD and one PMD, in either order.
            // Types are matched by full name. An unknown type, or two measures of the same type,
            // throws an IOException naming the file. A file with no measure or more than two gives
            // a fiber with neither acquisition set.
            if (opticalData.Measures.Count > 0 && opticalData.Measures.Count <= 2)
            {
                if (opticalData.Measures[0].GetType().FullName == cd.GetType().FullName)
                {
                    fiber.AcquisitionCd = opticalData.Measures[0] as SingleEndedCD;
                }
                else if (opticalData.Measures[0].GetType().FullName == pmd.GetType().FullName)
                {
                    fiber.AcquisitionPmd = opticalData.Measures[0] as SingleEndedPmd;
                }
                else
                {
                    throw new IOException(string.Format(Ralsanex.Otdr.Seda.AppModel.Properties.Resources.ErrorMessageInvalidFile, fileName));
                }

                if (opticalData.Measures.Count > 1)
                {
                    if (opticalData.Measures[0].GetType().FullName == opticalData.Measures[1].GetType().FullName)
                    {
                        throw new IOException(string.Format(Ralsanex.Otdr.Seda.AppModel.Properties.Resources.ErrorMessageInvalidFile, fileName));
                    }

                    if (opticalData.Measures[1].GetType().FullName == cd.GetType().FullName)
                    {
                        fiber.AcquisitionCd = opticalData.Measures[1] as SingleEndedCD;
                    }
                    else if (opticalData.Measures[1].GetType().FullName == pmd.GetType().FullName)
                    {
                        fiber.AcquisitionPmd = opticalData.Measures[1] as SingleEndedPmd;
                    }
                    else
                    {
                        throw new IOException(string.Format(Ralsanex.Otdr.Seda.AppModel.Properties.Resources.ErrorMessageInvalidFile, fileName));
                    }
                }
            }

            fiber.UpdateField();
            return fiber;
        }

        /// <summary>
        /// Fires the MajorChanged event.
        /// </summary>
        /// <param name="e">FiberEventArgs that contains the event data.</param>
        protected virtual void OnMajorChanged(FiberEventArgs e)
        {
            if (null != this.MajorChanged)
            {
                this.MajorChanged(this, e);
            }
        }

        /// <summary>
        /// Fires the FiberDeleted event.
        /// </summary>
        /// <param name="e">FiberEventArgs that contains the event data.</param>
        protected virtual void OnFiberDeleted(FiberEventArgs e)
        {
            if (null != this.FiberDeleted)
            {
                this.FiberDeleted(this, e);
            }
        }

        /// <summary>
        /// Fires the FiberChanged event.
        /// </summary>
        /// <param name="e">FiberEventArgs that contains the event data.</param>
        protected virtual void OnFiberChanged(FiberEventArgs e)
        {
            if (null != this.FiberChanged)
            {
                this.FiberChanged(this, e);
            }
        }

        /// <summary>
        /// Fires the FiberAdded event.
        /// </summary>
        /// <param name="e">FiberEventArgs that contains the event data.</param>
        protected virtual void OnFiberAdded(FiberEventArgs e)
        {
            if (null != this.FiberAdded)
            {
                this.FiberAdded(this, e);
            }
        }

        /// <summary>Gets a list of fiber opened.</summary>
        public Fibers Fibers
        {
            get
            {
                // The list is created on first read. DeleteFiber, CloseFiber and SaveAs use the
                // field directly, so this getter must have been read before them.
                if (null == this.fibers)
                {
                    this.fibers = new Fibers();
                }

                return this.fibers;
            }
        }

        /// <summary>
        /// Delete the fiber.
        /// </summary>
        /// <param name="fiber">Fiber to delete.</param>
        public void DeleteFiber(Fiber fiber)
        {
            try
            {
                // A missing file, or one that cannot be deleted for an I/O or access reason, is
                // reported to the user but not rethrown. The fiber is still removed from the list
                // and FiberDeleted is still raised.
                if (!File.Exists(fiber.FileName))
                {
                    throw new IOException(string.Format(Seda.AppModel.Properties.Resources.ErrorOnDeleteFileIsMissing, fiber.FileName));
                }

                File.Delete(fiber.FileName);
            }
            catch (IOException e)
            {
                MessageForms.ShowError(fiber.FileName, e.Message);
            }
            catch (System.UnauthorizedAccessException e)
            {
                MessageForms.ShowError(fiber.FileName, e.Message);
            }

            // FiberDeleted is raised after the fiber has left the list, so handlers see the list
            // without it.
            this.fibers.Remove(fiber);
            this.OnFiberDeleted(new FiberEventArgs(fiber));
        }

        /// <summary>
        /// Close the fiber.
        /// </summary>
        /// <param name="fiber">Fiber to close.</param>
        public void CloseFiber(Fiber fiber)
        {
            // Only removes the fiber from the list; the file on disk is kept. The same
            // FiberDeleted event as DeleteFiber is raised.
            this.fibers.Remove(fiber);
            this.OnFiberDeleted(new FiberEventArgs(fiber));
        }

        /// <summary>
        /// Save to the fileName with a new name.
        /// </summary>
        /// <param name="fiber">Fiber.</param>
        /// <param name="fileName">Full path with new name.</param>
        public void SaveAs(Fiber fiber, string fileName)
        {
            OpticalData opticalData = new OpticalData();

            // Each acquisition gets its own validity state before it is written. MeasureState ends
            // up as the PMD state when PMD is present, otherwise the CD state. When both exist it
            // is replaced by the combined state. With neither, it is left unchanged.
            if (null != fiber.AcquisitionCd)
            {
                fiber.AcquisitionCd.State = ComputeThreshold.ValidGlobalChromaticDispersion(fiber.AcquisitionCd);
                opticalData.Measures.Add(fiber.AcquisitionCd);
                fiber.MeasureState = ComputeThreshold.ValidGlobalChromaticDispersion(fiber.AcquisitionCd);
            }

            if (null != fiber.AcquisitionPmd)
            {
                fiber.AcquisitionPmd.State = ComputeThreshold.ValidGlobalPmd(fiber.AcquisitionPmd);
                opticalData.Measures.Add(fiber.AcquisitionPmd);
                fiber.MeasureState = ComputeThreshold.ValidGlobalPmd(fiber.AcquisitionPmd);
            }

            if (null != fiber.AcquisitionCd && null != fiber.AcquisitionPmd)
            {
                fiber.MeasureState = ComputeThreshold.ValidGlobal(fiber.AcquisitionCd, fiber.AcquisitionPmd);
            }

            // The file is written before the fiber takes the new name and joins the list, so a
            // failed save throws without renaming the fiber or touching the list.
            SerializeLightFile serializeLightFile = new SerializeLightFile();
            serializeLightFile.Save(fileName, opticalData, true);

            // Append fiber to fibers
            bool fileUnique = false;

            // A fiber already listed under this path is replaced by this one, not added a second
            // time, and FiberAdded is still raised for it.
            fiber.FileName = fileName;
            for (int i = 0; i < this.fibers.Count; i++)
            {
                if (this.fibers[i].FileName == fiber.FileName)
                {
                    fileUnique = true;
                    this.fibers[i] = fiber;
                }
            }

            if (!fileUnique)
            {
                this.fibers.Add(fiber);
            }

            // The existence flag is read after the save.
            FiberEventArgs fea = new FiberEventArgs(fiber, System.IO.File.Exists(fileName));

            // The trailing backslash lets a file directly in the data folder match a data path
            // that ends in one. Example: with data path C:\Data\, saving in C:\Data\Run1 keeps it.
            // Saving in D:\Other sets the data path to D:\Other and raises MajorChanged before
            // FiberAdded.
            string newFilePath = System.IO.Path.GetDirectoryName(fileName) + @"\";
            string dataPath = AppModel.GetDataPath();
            if (!newFilePath.StartsWith(dataPath, System.StringComparison.OrdinalIgnoreCase))
            {
                AppModel.SetDataPath(System.IO.Path.GetDirectoryName(fileName));
                this.OnMajorChanged(fea);
            }

            this.OnFiberAdded(fea);
        }
    }
}

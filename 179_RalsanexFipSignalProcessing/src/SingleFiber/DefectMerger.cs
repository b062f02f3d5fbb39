/*
 * Joins defects that end up next to each other after a sizing step, by tracking which defect owns
 * each pixel. AddNewDefect registers each defect and stamps its 1-based index into a
 * width-by-height ownership grid. Merge gathers the imperfections of zones 0, 1 and 3 and tests
 * each one with CombineTransferredDefects. When another defect lies two pixels away in a straight
 * line, the pixel between them is filled, every defect involved is removed from its result list,
 * and the combined points go to the DefectCreator's TransferDefect. Merge starts over after each
 * join, because the lists it walks have changed, and stops after a pass that joins nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Ralsanex.Fip.Models;

namespace Ralsanex.Fip.SignalProcessing.SingleFiber
{
    /// <summary>
    /// Defines a class that merges defects after a sizing. A defect that was moved or resized
    /// should be merged with another defect if they become adjacent.
    /// </summary>
    internal class DefectMerger : IDefectMerger
    {
        private int width;
        private int height;
        private DefectCreator defectCreator;
        /// <summary>
        /// Ownership grid indexed x + y * width: 0 means no defect owns the pixel, and n means
        /// defects[n - 1]; for example, the first defect added writes 1 at each of its pixels.
        /// </summary>
        private int[] pDefectID;
        /// <summary>
        /// An entry at list index k is the defect that pDefectID calls id k + 1.
        /// </summary>
        private List<DefectInfo> defects;
        public DefectMerger()
        {
            // Leaves defectCreator unset and pDefectID null, so AddNewDefect and Merge need an
            // instance from the sized constructor.
            width = 0;
            height = 0;
            pDefectID = null;
            defects = new List<DefectInfo>();
        }
        /// <summary>
        /// Creates an instance of DefectMerger.
        /// </summary>
        /// <param name="defectCreator"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public DefectMerger(DefectCreator defectCreator, int width, int height)
        {
            this.defectCreator = defectCreator;
            this.width = width;
            this.height = height;
            defects = new List<DefectInfo>();
            // One cell per pixel, zero-initialised, so no pixel is owned yet.
            pDefectID = new int[width * height];
        }
        public DefectMerger(DefectMerger source)
        {
            // Shares the DefectCreator and the same DefectInfo objects as the source, but copies
            // the ownership grid into a new array, so ids stamped in the copy leave the source
            // grid unchanged.
            defectCreator = source.defectCreator;
            width = source.width;
            height = source.height;
            defects = new List<DefectInfo>();
            defects.Clear();
            for (int i = 0; i < source.defects.Count; i++)
            {
                defects.Add(source.defects[i]);
            }            
            pDefectID = new int[width * height];
            Array.Copy(source.pDefectID, pDefectID, width * height);
        }
        /// <summary>
        /// Calls methods to add a new defect.
        /// </summary>
        /// <param name="defect"></param>
        /// <param name="zoneIndex"></param>
        /// <param name="criterionIndex"></param>
        /// <param name="imperfectionIndex"></param>
        public void AddNewDefect(Defect defect, int zoneIndex, int criterionIndex, int imperfectionIndex)
        {
            // The id is the list count after the add, so ids start at 1 and 0 stays free to mean
            // an unowned pixel; a pixel that is already owned is overwritten with the newer id.
            defects.Add(new DefectInfo(defect, zoneIndex, criterionIndex, imperfectionIndex));            
            int index = defects.Count;
            for (int i = 0; i < defect.Coordinates.Count; i++)
            {
                Point pt = defect.Coordinates[i];
                pDefectID[pt.X + pt.Y * width] = index;
            }
        }
        /// <summary>
        /// Merges two defects when they become adjacent.
        /// </summary>
        /// <param name="setup"></param>
        /// <param name="pDefectFiller"></param>
        public void Merge(AnalysisSetup setup, IDefectFiller pDefectFiller)
        {
            // Each pass rebuilds defectList from setup, because a join removes entries from the
            // Imperfections lists it was built from; zone 2 is never collected here.
            bool Continue = false;
            do
            {
                Continue = false;
                List<Defect> defectList = new List<Defect>();
                for (int i = 0; i < setup.Zones[0].DefectsCriteria.Count; i++)
                {
                    for (int j = 0; j < setup.Zones[0].DefectsCriteria[i].Results.Imperfections.Count; j++)
                    {
                        defectList.Add(setup.Zones[0].DefectsCriteria[i].Results.Imperfections[j]);
                    }
                }
                if (setup.Zones.Count > 1)
                {
                    for (int i = 0; i < setup.Zones[1].DefectsCriteria.Count; i++)
                    {
                        for (int j = 0; j < setup.Zones[1].DefectsCriteria[i].Results.Imperfections.Count; j++)
                        {
                            defectList.Add(setup.Zones[1].DefectsCriteria[i].Results.Imperfections[j]);
                        }
                    }
                }                
                if (setup.Zones.Count > 3)
                {
                    for (int i = 0; i < setup.Zones[3].DefectsCriteria.Count; i++)
                    {
                        for (int j = 0; j < setup.Zones[3].DefectsCriteria[i].Results.Imperfections.Count; j++)
                        {
                            defectList.Add(setup.Zones[3].DefectsCriteria[i].Results.Imperfections[j]);
                        }
                    }
                }
                // If more than 100 defects are collected, Merge returns at once, even on a later
                // pass after some joins.
                if (defectList.Count > 100)
                {
                    break;
                }
                for (int i = 0; i < defectList.Count; i++)
                {
                    if (CombineTransferredDefects(setup, pDefectFiller, defectList[i]))
                    {
                        Continue = true;
                    }
                    // The pass stops at the first join, and the do loop then rebuilds defectList
                    // before testing again.
                    if (Continue)
                    {
                        break;
                    }
                }
            } while (Continue);
        }
       
        /// <summary>
        /// Returns true when some pixel of host has a pixel of another defect exactly two steps
        /// away along x or y, and in that case joins all such defects with host; the probes read
        /// the grid at X ± 2 and Y ± 2.
        /// </summary>
        private bool CombineTransferredDefects(AnalysisSetup setup, IDefectFiller pDefectFiller, Defect host)
        {
            bool Merged = false;
            // The host's own id, read from its first coordinate, goes first in lDefects, so on a
            // join the host is removed and rebuilt along with its neighbours.
            int firstId = pDefectID[host.Coordinates[0].X + host.Coordinates[0].Y * width];
            defectCreator.ResetCurrentDefect();
            List<int> lDefects = new List<int>();
            lDefects.Add(firstId);
            for (int i = 0; i < host.Coordinates.Count; i++)
            {
                Point parasite = host.Coordinates[i];
                // Probe below: a different nonzero id two rows down means a one-pixel gap.
                // Example: host pixel (5,5) and another defect at (5,7); (5,6) is added as a
                // bridge if it is not in host and no defect owns it.
                int TestID = pDefectID[parasite.X + (parasite.Y + 2) * width];
                if (TestID != firstId && TestID != 0)
                {                    
                    if (host.Coordinates.FindIndex(delegate(Point pt) { return pt == new Point(parasite.X, parasite.Y + 1); }) == -1)
                    {
                        if (pDefectID[parasite.X + (parasite.Y + 1) * width] == 0)
                        {
                            defectCreator.AddPointInDefect(parasite.X, parasite.Y + 1);
                        }
                    }
                    // Each other id is recorded once, even when many host pixels reach it.
                    if (lDefects.FindIndex(delegate(int id) { return id == TestID; }) == -1)
                    {                        
                        lDefects.Add(TestID);
                    }
                    Merged = true;
                }
                // The same test to the right, then to the left and above, bridging through
                // (x+1,y), (x-1,y) and (x,y-1).
                TestID = pDefectID[parasite.X + 2 + parasite.Y * width];
                if (TestID != firstId && TestID != 0)
                {
                    if (host.Coordinates.FindIndex(delegate(Point pt) { return pt == new Point(parasite.X + 1, parasite.Y); }) == -1)
                    {
                        if (pDefectID[parasite.X + 1 + (parasite.Y) * width] == 0)
                        {
                            defectCreator.AddPointInDefect(parasite.X + 1, parasite.Y);
                        }
                    }
                    if (lDefects.FindIndex(delegate(int id) { return id == TestID; }) == -1)
                    {
                        lDefects.Add(TestID);
                    }
                    Merged = true;
                }
                TestID = pDefectID[parasite.X - 2 + parasite.Y * width];
                if (TestID != firstId && TestID != 0)
                {
                    if (host.Coordinates.FindIndex(delegate(Point pt) { return pt == new Point(parasite.X - 1, parasite.Y); }) == -1)
                    {
                        if (pDefectID[parasite.X - 1 + (parasite.Y) * width] == 0)
                        {
                            defectCreator.AddPointInDefect(parasite.X - 1, parasite.Y);
                        }
                    }
                    if (lDefects.FindIndex(delegate(int id) { return id == TestID; }) == -1)
                    {
                        lDefects.Add(TestID);
                    }
                    Merged = true;
                }
                TestID = pDefectID[parasite.X + (parasite.Y - 2) * width];
                if (TestID != firstId && TestID != 0)
                {                    
                    if (host.Coordinates.FindIndex(delegate(Point pt) { return pt == new Point(parasite.X, parasite.Y - 1); }) == -1)
                    {
                        if (pDefectID[parasite.X + (parasite.Y - 1) * width] == 0)
                        {
                            defectCreator.AddPointInDefect(parasite.X, parasite.Y - 1);
                        }
                    }
                    if (lDefects.FindIndex(delegate(int id) { return id == TestID; }) == -1)
                    {
                        lDefects.Add(TestID);
                    }
                    Merged = true;
                }
            }
            if (Merged)
            {
                List<Defect> defectsToRemove = new List<Defect>();
                for (int i = 0; i < lDefects.Count; i++)
                {
                    // Ids are 1-based, hence lDefects[i] - 1.
                    defectsToRemove.Add(defects[lDefects[i] - 1].defect); 
                }                
                for (int i = 0; i < lDefects.Count; i++)
                {
                    // Each DefectInfo's zone and criterion indices locate the list that holds its
                    // defect.
                    setup.Zones[defects[lDefects[i] - 1].ZoneIndex].DefectsCriteria[defects[lDefects[i] - 1].CriterionIndex].Results.Imperfections.Remove(defects[lDefects[i] - 1].defect);
                }
                // Every point of each removed defect, host included, is added next to the bridge
                // pixels, so the creator holds one combined point set.
                for (int i = 0; i < defectsToRemove.Count; i++)
                {
                    Defect defect = defectsToRemove[i];
                    for (int j = 0; j < defect.Coordinates.Count; j++)
                    {
                        Point pt = defect.Coordinates[j];
                        defectCreator.AddPointInDefect(pt.X, pt.Y);
                    }
                }
                // Passes the collected points to the creator's TransferDefect together with setup,
                // this merger and the filler.
                defectCreator.TransferDefect(setup, this, pDefectFiller, false, false, false);
            }
            return Merged;
        }
    }
}

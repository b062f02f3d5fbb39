/*
 * Detects fiber centres in three image fields (left, middle and right), groups them into straight,
 * nearly horizontal rows and numbers every fiber, then merges the three fields into one numbered
 * set. Callers pass the images through the set*Image methods and call GetFibersLines once per
 * field; that call detects centres, fits rows in FindFibersLines and keeps them in the per-field
 * lists. The GetFinal methods then estimate the left-to-middle and middle-to-right shifts by phase
 * correlation and hand them to CombineFiberLines, which reads those stored lists. Results are
 * flattened into the caller's FiberInfo array, and the shared width, height and
 * expectedFibersPerLine apply to every step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Fip.Models;

namespace Ralsanex.Fip.SignalProcessing.MPOSensorAnalysis
{
    /// <summary>
    /// Each instance keeps the images and the last row lists per field between calls, so a
    /// combining call works on whatever GetFibersLines stored most recently for each field.
    /// </summary>
    internal class FiberLinesAlgorithms
    {
        /// <summary>
        /// Rows from the most recent GetFibersLines call per field. CombineFiberLines puts these
        /// same FiberLine objects into its result and adds fibers to them, so after combining, the
        /// left rows (or the middle rows when there are no left rows) already hold the merged
        /// fibers.
        /// </summary>
        private List<FiberLine> fiberLinesLeft;
        private List<FiberLine> fiberLinesRight;
        private List<FiberLine> fiberLinesMiddle;

        private int expectedLines;
        /// <summary>
        /// Fibers per row. It sets right-field numbering (the last fiber of a right row gets this
        /// number), the per-row offset added at the end of FindFibersLines and the surplus
        /// correction in CombineFiberLines. FindFibersLines turns a value of 0 into 12.
        /// </summary>
        private int expectedFibersPerLine;

        /// <summary>
        /// Pixel buffers held by reference, one per field, all read with the single width and
        /// height below.
        /// </summary>
        private byte[] pBaseLeft;
        private byte[] pBaseMiddle; 
        private byte[] pBaseRight;
        /// <summary>
        /// Read only by the polarity step in the private GetFinalFibersLinesWithoutAssumption
        /// overload; set through setSourceImage.
        /// </summary>
        private byte[] pBaseMosaic;
        /// <summary>
        /// One size shared by all four buffers; every setter overwrites it, so the value from the
        /// most recent setter is used for every image, including in the phase correlations.
        /// </summary>
        private int width;
        private int height;

        /// <summary>
        /// Merges the stored per-field rows into one list, pairing rows across fields by index.
        /// With left rows, middle rows are merged only when their count equals the left count, and
        /// right rows only after that when their count matches too; then duplicates are removed,
        /// gaps filled, numbering chained across rows and, when only the middle-right shift is
        /// reliable, numbers corrected. Without left rows, the middle rows form the base and right
        /// rows are merged with no gap filling or correction. A middle position maps into the left
        /// frame by adding the left-middle shift; a right position adds both shifts.
        /// </summary>
        public List<FiberLine> CombineFiberLines(ImageOffset imageOffsetLM, ImageOffset imageOffsetMR)
        {
            // Holds the same FiberLine objects as fiberLinesLeft, so the fibers added below also
            // appear in the stored left rows, and a second call without detecting the left field
            // again starts from rows that are already merged.
            List<FiberLine> combinedFiberLines = new List<FiberLine>();
            
            //populate fiber line list with left field fibers
            for(int i = 0; i < fiberLinesLeft.Count; i++)
            {
                FiberLine line = fiberLinesLeft[i];
                combinedFiberLines.Add(line);
            }

            // Middle rows are paired with left rows by index, so this branch needs equal, nonzero
            // row counts. When left has rows but the counts differ, neither branch runs and only
            // the left rows are returned, with their own per-field numbering.
            if (combinedFiberLines.Count > 0 && fiberLinesMiddle.Count > 0 && combinedFiberLines.Count == fiberLinesMiddle.Count)
            {
                for (int i = 0; i < combinedFiberLines.Count; i++)
                {
                    // -1 marks that no shared fiber has been found yet. commonFieldLineIndex2 only
                    // ever receives i, so the offset below reads the same row pair that is being
                    // merged.
                    int commonFiberIndex1 = -1;
                    int commonFiberIndex2 = -1;
                    int commonFieldLineIndex2 = 0;
                    
                    //find one fiber common to both fields and adjust the fiber number range for middle field accordingly
                    for (int m = 0; m < combinedFiberLines[i].Fibers.Count; m++)
                    {
                        for (int k = 0; k < fiberLinesMiddle[i].Fibers.Count; k++)
                        {
                            // A left fiber and a middle fiber count as the same one when the
                            // middle position, shifted by the left-middle offset, lies within 120
                            // of the left position. Example: left (2300, 400), middle (280, 395),
                            // offset (2000, 0) leaves residuals 20 and 5, a distance of about
                            // 20.6, so they match.
                            if(Math.Sqrt(Math.Pow((combinedFiberLines[i].Fibers[m].Position.X - fiberLinesMiddle[i].Fibers[k].Position.X - imageOffsetLM.deltaX), 2)
                                + Math.Pow((combinedFiberLines[i].Fibers[m].Position.Y - fiberLinesMiddle[i].Fibers[k].Position.Y - imageOffsetLM.deltaY), 2)) < 120  )
                            {
                                commonFiberIndex1 = m;
                                commonFiberIndex2 = k;
                                commonFieldLineIndex2 = i;
                            }

                            // This break and the one after the inner loop stop both loops at the
                            // first match in scan order, so a later, closer candidate is never
                            // checked.
                            if (commonFiberIndex1 >= 0)
                                break;
                        }

                        if (commonFiberIndex1 >= 0)
                            break;
                    }

                    // No shared fiber: the middle fibers are appended in list order with numbers
                    // following the highest number already in the row. Example: a left row
                    // numbered up to 5 and four middle fibers gives middle numbers 6, 7, 8 and 9.
                    if (commonFiberIndex1 == -1)
                    {
                        int lastFiberNumber = 0;
                        for (int m = 0; m < combinedFiberLines[i].Fibers.Count; m++)
                        {
                            // Starting from 0 means an empty left row gives the middle fibers 1,
                            // 2, 3 and so on.
                            if (combinedFiberLines[i].Fibers[m].Number > lastFiberNumber)
                                lastFiberNumber = combinedFiberLines[i].Fibers[m].Number;
                        }

                        //adjust fiber number for middle field
                        for (int k = 0; k < fiberLinesMiddle[i].Fibers.Count; k++)
                        {
                            fiberLinesMiddle[i].Fibers[k].Number = lastFiberNumber + k + 1;
                            combinedFiberLines[i].Fibers.Add(fiberLinesMiddle[i].Fibers[k]);
                        }
                    }
                    else
                    {
                        // The middle numbering is shifted so the matched pair share a number.
                        // Example: left fiber 7 matches middle fiber 1, the offset is 6, so middle
                        // 1 to 6 become 7 to 12; number 7 then appears twice and the duplicate
                        // pass below keeps one of them.
                        int fiberNumberOffSet = combinedFiberLines[commonFieldLineIndex2].Fibers[commonFiberIndex1].Number
                                                    - fiberLinesMiddle[commonFieldLineIndex2].Fibers[commonFiberIndex2].Number;
                        //populate fiber line list with middle field adusting fiber number
                        for (int k = 0; k < fiberLinesMiddle[i].Fibers.Count; k++)
                        {
                            // This renumbers the objects held in fiberLinesMiddle themselves,
                            // since those same instances are appended to the combined row.
                            fiberLinesMiddle[i].Fibers[k].Number += fiberNumberOffSet;
                            combinedFiberLines[i].Fibers.Add(fiberLinesMiddle[i].Fibers[k]);
                        }
                    }
                }
                
                //populate fiber line list with right field fibers
                if (fiberLinesRight.Count > 0 && combinedFiberLines.Count == fiberLinesRight.Count)
                {
                    for (int i = 0; i < combinedFiberLines.Count; i++)
                    {
                        int commonFiberIndex1 = -1;
                        int commonFiberIndex2 = -1;
                        int commonFieldLineIndex2 = 0;
                    
                        //find one fiber common to both fields and adjust the fiber number range for right field accordingly
                        for (int m = 0; m < combinedFiberLines[i].Fibers.Count; m++)
                        {
                            for (int k = 0; k < fiberLinesRight[i].Fibers.Count; k++)
                            {
                                // Only fibers tagged as middle are candidates, so the right field
                                // is aligned through the middle-right offset alone, with the same
                                // tolerance of 120 as before.
                                if (combinedFiberLines[i].Fibers[m].Field == Field.Middle && Math.Sqrt(Math.Pow((combinedFiberLines[i].Fibers[m].Position.X - fiberLinesRight[i].Fibers[k].Position.X - imageOffsetMR.deltaX), 2)
                                    + Math.Pow((combinedFiberLines[i].Fibers[m].Position.Y - fiberLinesRight[i].Fibers[k].Position.Y - imageOffsetMR.deltaY), 2)) < 120)
                                {
                                    commonFiberIndex1 = m;
                                    commonFiberIndex2 = k;
                                    commonFieldLineIndex2 = i;
                                }

                                if (commonFiberIndex1 >= 0)
                                    break;
                            }

                            if (commonFiberIndex1 >= 0)
                                break;
                        }

                        // As for the middle field, unmatched right fibers continue after the
                        // highest number already in the row, which at this point includes the
                        // middle numbers.
                        if (commonFiberIndex1 == -1)
                        {
                            int lastFiberNumber = 0;
                            for (int m = 0; m < combinedFiberLines[i].Fibers.Count; m++)
                            {
                                if (combinedFiberLines[i].Fibers[m].Number > lastFiberNumber)
                                    lastFiberNumber = combinedFiberLines[i].Fibers[m].Number;
                            }

                            //adjust fiber number for right field
                            for (int k = 0; k < fiberLinesRight[i].Fibers.Count; k++)
                            {
                                fiberLinesRight[i].Fibers[k].Number = lastFiberNumber + k + 1;
                                combinedFiberLines[i].Fibers.Add(fiberLinesRight[i].Fibers[k]);
                            }
                        }
                        else
                        {
                            // Same offset rule as for the middle field, taking the reference
                            // number from the matched middle fiber after its own renumbering.
                            int fiberNumberOffSet = combinedFiberLines[commonFieldLineIndex2].Fibers[commonFiberIndex1].Number
                                                        - fiberLinesRight[commonFieldLineIndex2].Fibers[commonFiberIndex2].Number;
                            //populate fiber line list with right field adusting fiber number
                            for (int k = 0; k < fiberLinesRight[i].Fibers.Count; k++)
                            {
                                fiberLinesRight[i].Fibers[k].Number += fiberNumberOffSet;
                                combinedFiberLines[i].Fibers.Add(fiberLinesRight[i].Fibers[k]);
                            }
                        }
                    }
                }

                //guarantee a single occurrence
                for (int i = 0; i < combinedFiberLines.Count; i++)
                {
                    // Within each row, whenever two fibers share a number, the one whose
                    // MinimumDistanceFromFieldEdge() is smaller is removed, and on a tie the later
                    // one. The scan then restarts from the beginning, so the loop ends only when
                    // every number in the row is unique.
                    bool repeat = false;
                    do
                    {
                        repeat = false;
                        for (int a = 0; a < combinedFiberLines[i].Fibers.Count; a++)
                        {
                            for (int b = a + 1; b < combinedFiberLines[i].Fibers.Count; b++)
                            {
                                if (combinedFiberLines[i].Fibers[a].Number == combinedFiberLines[i].Fibers[b].Number)
                                {
                                    if (combinedFiberLines[i].Fibers[a].MinimumDistanceFromFieldEdge() < combinedFiberLines[i].Fibers[b].MinimumDistanceFromFieldEdge())
                                        combinedFiberLines[i].Fibers.Remove(combinedFiberLines[i].Fibers[a]);
                                    else
                                        combinedFiberLines[i].Fibers.Remove(combinedFiberLines[i].Fibers[b]);
                                    // The list has just shrunk under both loop indices, so both
                                    // loops are left and the do-while rescans the row from the
                                    // start.
                                    repeat = true;
                                    break;
                                }
                                if (repeat)
                                    break;
                            }
                            if (repeat)
                                break;
                        }
                    } while (repeat);
                }

                
                // Gap filling on the merged row. The do-while runs at most two passes and each
                // pass inserts at most one fiber, because n reaches 2 on the second pass and ends
                // the loop even when another gap was filled.
                for (int i = 0; i < combinedFiberLines.Count; i++)
                {
                    int n = 0;
                    bool repeat = false;
                    
                    //populate interpolation with fibers from related field            
                    do
                    {
                        n++;
                        repeat = false;
                        for (int k = 0; k < combinedFiberLines[i].Fibers.Count - 1; k++)
                        {
                            // Both ends of each neighbour pair are brought into left-image
                            // coordinates first, so distances across a field boundary are
                            // comparable; only neighbours in list order are compared.
                            double pointX1 = combinedFiberLines[i].Fibers[k].Position.X;
                            double pointY1 = combinedFiberLines[i].Fibers[k].Position.Y;
                            // A Field value other than the three listed keeps its raw position,
                            // since the switch has no default.
                            switch (combinedFiberLines[i].Fibers[k].Field)
                            {
                                case Field.Left:
                                    //no changing are necessary
                                    break;

                                case Field.Middle:
                                    pointX1 += imageOffsetLM.deltaX;
                                    pointY1 += imageOffsetLM.deltaY;
                                    break;

                                // Right positions need both shifts because the middle-right shift
                                // is relative to the middle image. Example: left-middle (2000, 5),
                                // middle-right (2100, -3), right fiber (100, 50) lands at (4200,
                                // 52).
                                case Field.Right:
                                    pointX1 += imageOffsetLM.deltaX + imageOffsetMR.deltaX;
                                    pointY1 += imageOffsetLM.deltaY + imageOffsetMR.deltaY;
                                    break;
                            }

                            double pointX2 = combinedFiberLines[i].Fibers[k + 1].Position.X;
                            double pointY2 = combinedFiberLines[i].Fibers[k + 1].Position.Y;
                            switch (combinedFiberLines[i].Fibers[k + 1].Field)
                            {
                                case Field.Left:
                                    //no changing are necessary
                                    break;

                                case Field.Middle:
                                    pointX2 += imageOffsetLM.deltaX;
                                    pointY2 += imageOffsetLM.deltaY;
                                    break;

                                case Field.Right:
                                    pointX2 += imageOffsetLM.deltaX + imageOffsetMR.deltaX;
                                    pointY2 += imageOffsetLM.deltaY + imageOffsetMR.deltaY;
                                    break;
                            }

                            double dist = Math.Sqrt(Math.Pow(pointX1 - pointX2, 2) + Math.Pow(pointY1 - pointY2, 2));
                            
                            // A gap above 479.17 and below 1250 counts as one missing fiber. The
                            // new one is placed 416.67 further in X than the first of the pair,
                            // with Y taken from the row's fit y = a + b·x, which here is the fit
                            // of the base row. Gaps outside the range are left alone.
                            if (dist > 479.16666666666663 && dist < 1250)
                            {
                                // Both coordinates are truncated to int when the position is
                                // built.
                                FiberPosition position = new FiberPosition((int)(pointX1 + 416.6666666666667)
                                                            , (int)(combinedFiberLines[i].a + combinedFiberLines[i].b * (pointX1 + 416.6666666666667)));
                                Fiber newFiber = new Fiber();
                                
                                

                                // The new left-frame point is given to one field. Below 2560 it is
                                // left, or, past the left-middle shift, whichever of left and
                                // middle it sits farther inside; below deltaX + 2560 it is middle
                                // or right by the same rule; otherwise it is right. Example with
                                // deltaX 2000: X 2100 is 460 from 2560 but 100 from 2000, so it
                                // stays left; X 2400 is 160 versus 400, so it becomes middle at X
                                // 400.
                                if (position.X < 2560)
                                {
                                    // Between the left-middle shift and 2560 either the left or
                                    // the middle field may take the point.
                                    if (position.X > imageOffsetLM.deltaX)
                                    {
                                        if (Math.Abs(position.X - 2560) > Math.Abs(position.X - imageOffsetLM.deltaX))
                                        {
                                            newFiber.Position = position;
                                            newFiber.Field = Field.Left;
                                        }
                                        else
                                        {
                                            // Converts back to the middle field's own coordinates
                                            // by removing the offset added when the pair was
                                            // compared.
                                            position.X -= imageOffsetLM.deltaX;
                                            position.Y -= imageOffsetLM.deltaY;
                                            newFiber.Position = position;
                                            newFiber.Field = Field.Middle;
                                        }
                                    }
                                    else
                                    {
                                        newFiber.Position = position;
                                        newFiber.Field = Field.Left;
                                    }
                                }
                                else if (position.X < imageOffsetLM.deltaX + 2560)
                                {
                                    // Past both shifts the middle and right fields compete, by
                                    // distance to each field's bound as in the left case.
                                    if (position.X > imageOffsetLM.deltaX + imageOffsetMR.deltaX)
                                    {
                                        if (Math.Abs(position.X - imageOffsetLM.deltaX - 2560) > Math.Abs(position.X - imageOffsetLM.deltaX - imageOffsetMR.deltaX))
                                        {
                                            position.X -= imageOffsetLM.deltaX;
                                            position.Y -= imageOffsetLM.deltaY;
                                            newFiber.Position = position;
                                            newFiber.Field = Field.Middle;
                                        }
                                        else
                                        {
                                            // Right-field coordinates remove both shifts, matching
                                            // how right positions were brought into the left
                                            // frame.
                                            position.X -= imageOffsetLM.deltaX + imageOffsetMR.deltaX;
                                            position.Y -= imageOffsetLM.deltaY + imageOffsetMR.deltaY;
                                            newFiber.Position = position;
                                            newFiber.Field = Field.Right;
                                        }
                                    }
                                    else
                                    {
                                        position.X -= imageOffsetLM.deltaX;
                                        position.Y -= imageOffsetLM.deltaY;
                                        newFiber.Position = position;
                                        newFiber.Field = Field.Middle;
                                    }
                                }
                                else
                                {
                                    // At or beyond deltaX + 2560 the point goes to the right
                                    // field.
                                    position.X -= imageOffsetLM.deltaX + imageOffsetMR.deltaX;
                                    position.Y -= imageOffsetLM.deltaY + imageOffsetMR.deltaY;
                                    newFiber.Position = position;
                                    newFiber.Field = Field.Right;
                                }
                                
                                // DistanceFromEdge is measured from (0, a) of the row fit, using
                                // the field-local position just set.
                                newFiber.DistanceFromEdge = Math.Sqrt(Math.Pow(position.X, 2) + Math.Pow(position.Y - combinedFiberLines[i].a, 2));
                                // The new fiber takes the number after its left neighbour, and
                                // every fiber after it is raised by one so numbers stay
                                // consecutive. Example: neighbours 5 and 6 become 5, new 6, then
                                // 7.
                                newFiber.Number = combinedFiberLines[i].Fibers[k].Number + 1;

                                // Inserted directly after its left neighbour, in front of the
                                // fiber that closed the gap.
                                combinedFiberLines[i].Fibers.Insert(k + 1, newFiber);
                                // k skips past the inserted fiber; after renumbering the rest it
                                // equals Count, and the break ends this pass so the next one
                                // rescans from the start of the row.
                                k = k + 2;
                                for (; k < combinedFiberLines[i].Fibers.Count; k++)
                                    combinedFiberLines[i].Fibers[k].Number += 1;
                                repeat = true;
                                break;
                            }
                        }

                    } while (repeat && n < 2);
                }

                // Rows after the first are shifted so their first fiber continues from the
                // previous row's last fiber. Example: row 1 ends at 12 and row 2 starts at 1, so
                // 12 − 1 + 1 = 12 is added and row 2 starts at 13. It uses the first and last list
                // entries, not the smallest and largest numbers.
                for (int i = 1; i < combinedFiberLines.Count; i++)
                {
                    // Read before the loop because the loop itself changes Fibers[0].Number.
                    int firstFiberNumberinEachLine = combinedFiberLines[i].Fibers[0].Number;
                    for(int k = 0; k < combinedFiberLines[i].Fibers.Count; k++)
                    {
                        combinedFiberLines[i].Fibers[k].Number += combinedFiberLines[i - 1].Fibers[combinedFiberLines[i-1].Fibers.Count - 1 ].Number - firstFiberNumberinEachLine + 1;
                    }
                }

                // When only the middle-right shift is reliable, each row's surplus over
                // expectedFibersPerLine is taken off that row's middle and right fibers and off
                // every fiber of all later rows. Example: 14 fibers with 12 expected gives r = 2,
                // so middle and right fibers drop by 2 and later rows drop by 2 plus their own
                // surplus. A row with fewer fibers than expected gives a negative r, which raises
                // numbers instead.
                if (!imageOffsetLM.reliableResult && imageOffsetMR.reliableResult)
                {
                    for (int i = 0; i < combinedFiberLines.Count; i++)
                    {
                        int r = combinedFiberLines[i].Fibers.Count - expectedFibersPerLine;
                        for (int k = combinedFiberLines[i].Fibers.Count - 1; k >= 0; k--)
                        {
                            if (combinedFiberLines[i].Fibers[k].Field != Field.Left)
                                combinedFiberLines[i].Fibers[k].Number -= r;
                        }

                        // Later rows take this row's shift as well, so the gap between this row's
                        // last fiber and the next row's first stays as the chaining left it when
                        // that last fiber is not from the left field.
                        for (int p = i + 1; p < combinedFiberLines.Count; p++)
                        {
                            for (int k = combinedFiberLines[p].Fibers.Count - 1; k >= 0; k--)
                            {
                                combinedFiberLines[p].Fibers[k].Number -= r;
                            }
                        }
                    }

                    //guarantee a single occurrence
                    for (int i = 0; i < combinedFiberLines.Count; i++)
                    {
                        // The shift can make middle or right numbers collide with left ones, so
                        // duplicates are resolved again by the same rule as above.
                        bool repeat = false;
                        do
                        {
                            repeat = false;
                            for (int a = 0; a < combinedFiberLines[i].Fibers.Count; a++)
                            {
                                for (int b = a + 1; b < combinedFiberLines[i].Fibers.Count; b++)
                                {
                                    if (combinedFiberLines[i].Fibers[a].Number == combinedFiberLines[i].Fibers[b].Number)
                                    {
                                        if (combinedFiberLines[i].Fibers[a].MinimumDistanceFromFieldEdge() < combinedFiberLines[i].Fibers[b].MinimumDistanceFromFieldEdge())
                                            combinedFiberLines[i].Fibers.Remove(combinedFiberLines[i].Fibers[a]);
                                        else
                                            combinedFiberLines[i].Fibers.Remove(combinedFiberLines[i].Fibers[b]);
                                        repeat = true;
                                        break;
                                    }
                                    if (repeat)
                                        break;
                                }
                                if (repeat)
                                    break;
                            }
                        } while (repeat);
                    }

                }

            }
            else if(combinedFiberLines.Count == 0)
            {
                //populate fiber line list with middle field fibers
                for (int i = 0; i < fiberLinesMiddle.Count; i++)
                {
                    // No left rows: the middle rows, again the same objects as in
                    // fiberLinesMiddle, become the base of the result.
                    FiberLine line = fiberLinesMiddle[i];
                    combinedFiberLines.Add(line);
                }

                // Right rows join only when their count matches the middle rows; otherwise the
                // middle rows are returned on their own after deduplication and chaining.
                if (fiberLinesRight.Count > 0 && combinedFiberLines.Count == fiberLinesRight.Count)
                {
                    for (int i = 0; i < combinedFiberLines.Count; i++)
                    {
                        int commonFiberIndex1 = -1;
                        int commonFiberIndex2 = -1;
                        int commonFieldLineIndex2 = 0;

                        //find one fiber common to both fields and adjust the fiber number range for right field accordingly
                        for (int m = 0; m < combinedFiberLines[i].Fibers.Count; m++)
                        {
                            for (int k = 0; k < fiberLinesRight[i].Fibers.Count; k++)
                            {
                                // Here the match tolerance is 75 rather than 120. Every base fiber
                                // came from FindFibersLines for the middle field and so carries
                                // the Middle tag, so the field test passes for all of them.
                                if (combinedFiberLines[i].Fibers[m].Field == Field.Middle && Math.Sqrt(Math.Pow((combinedFiberLines[i].Fibers[m].Position.X - fiberLinesRight[i].Fibers[k].Position.X - imageOffsetMR.deltaX), 2)
                                    + Math.Pow((combinedFiberLines[i].Fibers[m].Position.Y - fiberLinesRight[i].Fibers[k].Position.Y - imageOffsetMR.deltaY), 2)) < 75)
                                {
                                    commonFiberIndex1 = m;
                                    commonFiberIndex2 = k;
                                    commonFieldLineIndex2 = i;
                                }

                                if (commonFiberIndex1 >= 0)
                                    break;
                            }

                            if (commonFiberIndex1 >= 0)
                                break;
                        }

                        // Unmatched right fibers continue after the highest number in the middle
                        // row, as in the left-based branch.
                        if (commonFiberIndex1 == -1)
                        {
                            int lastFiberNumber = 0;
                            for (int m = 0; m < combinedFiberLines[i].Fibers.Count; m++)
                            {
                                if (combinedFiberLines[i].Fibers[m].Number > lastFiberNumber)
                                    lastFiberNumber = combinedFiberLines[i].Fibers[m].Number;
                            }

                            //adjust fiber number for right field
                            for (int k = 0; k < fiberLinesRight[i].Fibers.Count; k++)
                            {
                                fiberLinesRight[i].Fibers[k].Number = lastFiberNumber + k + 1;
                                combinedFiberLines[i].Fibers.Add(fiberLinesRight[i].Fibers[k]);
                            }
                        }
                        else
                        {
                            // Same offset rule: the matched middle fiber's number minus the right
                            // fiber's number is added to every right fiber of the row.
                            int fiberNumberOffSet = combinedFiberLines[commonFieldLineIndex2].Fibers[commonFiberIndex1].Number
                                                        - fiberLinesRight[commonFieldLineIndex2].Fibers[commonFiberIndex2].Number;
                            //populate fiber line list with right field adusting fiber number
                            for (int k = 0; k < fiberLinesRight[i].Fibers.Count; k++)
                            {
                                fiberLinesRight[i].Fibers[k].Number += fiberNumberOffSet;
                                combinedFiberLines[i].Fibers.Add(fiberLinesRight[i].Fibers[k]);
                            }
                        }
                    }
                }

                //guarantee a single occurrence
                for (int i = 0; i < combinedFiberLines.Count; i++)
                {
                    // Same duplicate removal as in the left-based branch; this branch has no gap
                    // filling and no reliability correction.
                    bool repeat = false;
                    do
                    {
                        repeat = false;
                        for (int a = 0; a < combinedFiberLines[i].Fibers.Count; a++)
                        {
                            for (int b = a + 1; b < combinedFiberLines[i].Fibers.Count; b++)
                            {
                                if (combinedFiberLines[i].Fibers[a].Number == combinedFiberLines[i].Fibers[b].Number)
                                {
                                    if (combinedFiberLines[i].Fibers[a].MinimumDistanceFromFieldEdge() < combinedFiberLines[i].Fibers[b].MinimumDistanceFromFieldEdge())
                                        combinedFiberLines[i].Fibers.Remove(combinedFiberLines[i].Fibers[a]);
                                    else
                                        combinedFiberLines[i].Fibers.Remove(combinedFiberLines[i].Fibers[b]);
                                    repeat = true;
                                    break;
                                }
                                if (repeat)
                                    break;
                            }
                            if (repeat)
                                break;
                        }
                    } while (repeat);
                }

                // Same row-to-row number chaining as in the left-based branch, based on each row's
                // first and last list entries.
                for (int i = 1; i < combinedFiberLines.Count; i++)
                {
                    int firstFiberNumberinEachLine = combinedFiberLines[i].Fibers[0].Number;
                    for (int k = 0; k < combinedFiberLines[i].Fibers.Count; k++)
                    {
                        combinedFiberLines[i].Fibers[k].Number += combinedFiberLines[i - 1].Fibers[combinedFiberLines[i - 1].Fibers.Count - 1].Number - firstFiberNumberinEachLine + 1;
                    }
                }
            }

            // Empty when neither left nor middle has rows. The returned rows share objects with
            // the per-field lists.
            return combinedFiberLines;
        }

        /// <summary>
        /// Starts with empty row lists, so combining before any detection returns an empty list,
        /// and with 12 fibers per row until setFibersConfiguration changes it.
        /// </summary>
        public FiberLinesAlgorithms()
        {
            fiberLinesLeft = new List<FiberLine>();
            fiberLinesMiddle = new List<FiberLine>();
            fiberLinesRight = new List<FiberLine>();

            expectedLines = 0;
            expectedFibersPerLine = 12;
        }

        /// <summary>
        /// Call before GetFibersLines: numbers there and in CombineFiberLines read
        /// expectedFibersPerLine when they run, and a value of 0 is turned into 12 on the next
        /// detection.
        /// </summary>
        public void setFibersConfiguration(int expectedLines, int expectedFibersPerLine)
        {
            this.expectedLines = expectedLines;
            this.expectedFibersPerLine = expectedFibersPerLine;
        }

        /// <summary>
        /// Stores the array reference and overwrites the shared width and height, so all images are
        /// assumed to have the size given last.
        /// </summary>
        public void setLeftImage(byte[] pBase, int width, int height)
        {
            pBaseLeft = pBase;
            this.width = width;
            this.height = height;
        }
        public void setMiddleImage(byte[] pBase, int width, int height)
        {
            pBaseMiddle = pBase;
            this.width = width;
            this.height = height;
        }
        public void setRightImage(byte[] pBase, int width, int height)
        {
            pBaseRight = pBase;
            this.width = width;
            this.height = height;
        }
        /// <summary>
        /// Holds the combined image used by the polarity step; it also overwrites the shared width
        /// and height.
        /// </summary>
        public void setSourceImage(byte[] pBase, int width, int height)
        {
            pBaseMosaic = pBase;
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Detects fiber centres in one field's image, groups them into rows with FindFibersLines,
        /// stores those rows for that field and flattens them into fibersInformations. Left, middle
        /// and right should each be processed before a GetFinal method, since those combine the
        /// stored lists and an unprocessed field contributes nothing. It always returns 0.
        /// </summary>
        public int GetFibersLines(Field field, FiberInfo[] fibersInformations, int maxFibers, ref int totalDetectedFibers)
        {
            //detect individual fibers
            FiberPosition[] fiberPositions = new FiberPosition[128];
            List<Fiber> fibersCenterPositions = new List<Fiber>();
            int fiberPositionsCount = 0;

            // The position array has room for 128 entries and that capacity is passed to
            // FiberDiscovery; only the first fiberPositionsCount entries are read afterwards.
            switch (field)
            {
                case Field.Left:
                    FiberDiscovery.GetFibers(pBaseLeft, width, height, fiberPositions, 128, ref fiberPositionsCount);
                    break;
                case Field.Middle:
                    FiberDiscovery.GetFibers(pBaseMiddle, width, height, fiberPositions, 128, ref fiberPositionsCount);
                    break;
                case Field.Right:
                    FiberDiscovery.GetFibers(pBaseRight, width, height, fiberPositions, 128, ref fiberPositionsCount);
                    break;
                // Any other Field value detects on the left image, but the second switch has no
                // default, so those rows are only flattened, not stored.
                default:
                    FiberDiscovery.GetFibers(pBaseLeft, width, height, fiberPositions, 128, ref fiberPositionsCount);
                    break;
            }

            for (int i = 0; i < fiberPositionsCount; i++)
            {
                // Each centre is wrapped as a Fiber tagged with the Gaussian filter method;
                // FindFibersLines keeps that tag only in its one- and two-centre fallbacks.
                fibersCenterPositions.Add(new Fiber(fiberPositions[i], DetectionMethod.GaussianFilter));
            }

            List<FiberLine> fiberLines = FindFibersLines(fibersCenterPositions, field);
            switch (field)
            {
                case Field.Left:
                    fiberLinesLeft = fiberLines;
                    break;
                case Field.Middle:
                    fiberLinesMiddle = fiberLines;
                    break;
                case Field.Right:
                    fiberLinesRight = fiberLines;
                    break;
            }

            // fibersInformations is written from index 0 with no bound check, so the caller's
            // array must hold every fiber found. Numbers and line numbers are cast to byte and
            // coordinates to ushort.
            totalDetectedFibers = 0;
            for (int i = 0; i < fiberLines.Count; i++)
            {
                for (int k = 0; k < fiberLines[i].Fibers.Count; k++)
                {

                    fibersInformations[totalDetectedFibers].fiberNumber = (byte)fiberLines[i].Fibers[k].Number;
                    fibersInformations[totalDetectedFibers].lineNumber = (byte)fiberLines[i].LineNumber;
                    fibersInformations[totalDetectedFibers].X = (ushort)fiberLines[i].Fibers[k].Position.X;
                    fibersInformations[totalDetectedFibers].Y = (ushort)fiberLines[i].Fibers[k].Position.Y;
                    // Every entry gets the requested field and the a and b of its own row.
                    fibersInformations[totalDetectedFibers].field = field;
                    fibersInformations[totalDetectedFibers].a = fiberLines[i].a;
                    fibersInformations[totalDetectedFibers].b = fiberLines[i].b;
                    totalDetectedFibers++;
                }
            }

            return 0;
        }

        /// <summary>
        /// Estimates the left-to-middle and middle-to-right shifts by phase correlation, reports
        /// them as shorts, merges the stored rows through CombineFiberLines and flattens every
        /// fiber into fibersInformations with its own field. Returns 0 only when both shifts are
        /// flagged reliable and -1 otherwise; the outputs are filled in either case.
        /// </summary>
        public int GetFinalFibersLines(ref short leftMiddleDeltaX, ref short leftMiddleDeltaY, ref short middleRightDeltaX, ref short middleRightDeltaY,
            ref FiberInfo[] fibersInformations, int maxFibers, ref int totalDetectedFibers)
        {
            List<FiberLine> combinedFieldsFiberLines = new List<FiberLine>();
            
            //compute image offset
            ImageRegistration imageRegistration = new ImageRegistration();
            // The shift maps middle coordinates onto left ones: CombineFiberLines adds deltaX and
            // deltaY to a middle position before comparing it with a left one.
            ImageOffset imageOffsetLM = imageRegistration.PhaseCorrelation(pBaseLeft, pBaseMiddle, width, height);
            leftMiddleDeltaX = (short)imageOffsetLM.deltaX;
            leftMiddleDeltaY = (short)imageOffsetLM.deltaY;

            // The middle image is the reference for the second shift, so right positions reach the
            // left frame only by adding both shifts.
            ImageOffset imageOffsetMR = imageRegistration.PhaseCorrelation(pBaseMiddle, pBaseRight, width, height);
            middleRightDeltaX = (short)imageOffsetMR.deltaX;
            middleRightDeltaY = (short)imageOffsetMR.deltaY;

            //combine lines from all subimages
            combinedFieldsFiberLines = CombineFiberLines(imageOffsetLM, imageOffsetMR);

            // Same flattening as in GetFibersLines, with the same requirement that the caller's
            // array be large enough for every merged fiber.
            totalDetectedFibers = 0;
            for (int i = 0; i < combinedFieldsFiberLines.Count; i++)
            {
                for (int k = 0; k < combinedFieldsFiberLines[i].Fibers.Count; k++)
                {
                    fibersInformations[totalDetectedFibers].fiberNumber = 
                        (byte)combinedFieldsFiberLines[i].Fibers[k].Number;
                    fibersInformations[totalDetectedFibers].lineNumber = (byte)combinedFieldsFiberLines[i].LineNumber;
                    fibersInformations[totalDetectedFibers].X = (ushort)combinedFieldsFiberLines[i].Fibers[k].Position.X;
                    fibersInformations[totalDetectedFibers].Y = (ushort)combinedFieldsFiberLines[i].Fibers[k].Position.Y;
                    // The field is taken per fiber here because merged rows mix fibers from all
                    // three images.
                    fibersInformations[totalDetectedFibers].field = combinedFieldsFiberLines[i].Fibers[k].Field;
                    fibersInformations[totalDetectedFibers].a = combinedFieldsFiberLines[i].a;
                    fibersInformations[totalDetectedFibers].b = combinedFieldsFiberLines[i].b;
                    totalDetectedFibers++;
                }
            }

            if (imageOffsetLM.reliableResult && imageOffsetMR.reliableResult)
                return 0;
                
            return -1;
        }

        /// <summary>
        /// Same sequence as GetFinalFibersLines: both shifts, combination, flattening and the same
        /// 0 or -1 result.
        /// </summary>
        public int GetFinalFibersLinesWithoutAssumption(ref short leftMiddleDeltaX, ref short leftMiddleDeltaY, ref short middleRightDeltaX, ref short middleRightDeltaY,
            ref FiberInfo[] fibersInformations, int maxFibers, ref int totalDetectedFibers)
        {
            List<FiberLine> combinedFieldsFiberLines = new List<FiberLine>();

            //compute image offset
            ImageRegistration imageRegistration = new ImageRegistration();
            ImageOffset imageOffsetLM = imageRegistration.PhaseCorrelation(pBaseLeft, pBaseMiddle, width, height);
            ImageOffset imageOffsetMR = imageRegistration.PhaseCorrelation(pBaseMiddle, pBaseRight, width, height);

            leftMiddleDeltaX = (short)imageOffsetLM.deltaX;
            leftMiddleDeltaY = (short)imageOffsetLM.deltaY;

            middleRightDeltaX = (short)imageOffsetMR.deltaX;
            middleRightDeltaY = (short)imageOffsetMR.deltaY;

            //combine lines from all subimages
            combinedFieldsFiberLines = CombineFiberLines(imageOffsetLM, imageOffsetMR);

            totalDetectedFibers = 0;
            for (int i = 0; i < combinedFieldsFiberLines.Count; i++)
            {
                for (int k = 0; k < combinedFieldsFiberLines[i].Fibers.Count; k++)
                {
                    fibersInformations[totalDetectedFibers].fiberNumber =
                        (byte)combinedFieldsFiberLines[i].Fibers[k].Number;
                    fibersInformations[totalDetectedFibers].lineNumber = (byte)combinedFieldsFiberLines[i].LineNumber;
                    fibersInformations[totalDetectedFibers].X = (ushort)combinedFieldsFiberLines[i].Fibers[k].Position.X;
                    fibersInformations[totalDetectedFibers].Y = (ushort)combinedFieldsFiberLines[i].Fibers[k].Position.Y;
                    fibersInformations[totalDetectedFibers].field = combinedFieldsFiberLines[i].Fibers[k].Field;
                    fibersInformations[totalDetectedFibers].a = combinedFieldsFiberLines[i].a;
                    fibersInformations[totalDetectedFibers].b = combinedFieldsFiberLines[i].b;
                    totalDetectedFibers++;
                }
            }

            if (imageOffsetLM.reliableResult && imageOffsetMR.reliableResult)
                return 0;
            

            return -1;
        }

        /// <summary>
        /// Extends the same sequence with a polarity step over the mosaic image, so setSourceImage
        /// must have been called first. Unlike the public methods it returns 0 whenever the
        /// middle-right shift is reliable, whatever the left-middle flag.
        /// </summary>
        private int GetFinalFibersLinesWithoutAssumption(ref short leftMiddleDeltaX, ref short leftMiddleDeltaY, ref short middleRightDeltaX, ref short middleRightDeltaY,
            ref FiberInfo[] fibersInformations, int maxFibers, ref int totalDetectedFibers, ref Polarity detectedPolarity)
        {
            List<FiberLine> combinedFieldsFiberLines = new List<FiberLine>();

            //compute image offset
            ImageRegistration imageRegistration = new ImageRegistration();
            ImageOffset imageOffsetLM = imageRegistration.PhaseCorrelation(pBaseLeft, pBaseMiddle, width, height);
            ImageOffset imageOffsetMR = imageRegistration.PhaseCorrelation(pBaseMiddle, pBaseRight, width, height);

            leftMiddleDeltaX = (short)imageOffsetLM.deltaX;
            leftMiddleDeltaY = (short)imageOffsetLM.deltaY;

            middleRightDeltaX = (short)imageOffsetMR.deltaX;
            middleRightDeltaY = (short)imageOffsetMR.deltaY;

            //combine lines from all subimages
            combinedFieldsFiberLines = CombineFiberLines(imageOffsetLM, imageOffsetMR);

            totalDetectedFibers = 0;
            for (int i = 0; i < combinedFieldsFiberLines.Count; i++)
            {
                for (int k = 0; k < combinedFieldsFiberLines[i].Fibers.Count; k++)
                {
                    fibersInformations[totalDetectedFibers].fiberNumber =
                        (byte)combinedFieldsFiberLines[i].Fibers[k].Number;
                    fibersInformations[totalDetectedFibers].lineNumber = (byte)combinedFieldsFiberLines[i].LineNumber;
                    fibersInformations[totalDetectedFibers].X = (ushort)combinedFieldsFiberLines[i].Fibers[k].Position.X;
                    fibersInformations[totalDetectedFibers].Y = (ushort)combinedFieldsFiberLines[i].Fibers[k].Position.Y;
                    fibersInformations[totalDetectedFibers].field = combinedFieldsFiberLines[i].Fibers[k].Field;
                    fibersInformations[totalDetectedFibers].a = combinedFieldsFiberLines[i].a;
                    fibersInformations[totalDetectedFibers].b = combinedFieldsFiberLines[i].b;
                    totalDetectedFibers++;
                }
            }


            // The detector receives the flattened fibers both in its constructor and through
            // SetDetectedFibers; the polarity is read only after GetContinuity has run.
            PolarityContinuityDetection polarityDetector = new PolarityContinuityDetection(pBaseMosaic, width, height, fibersInformations);
            
            polarityDetector.SetDetectedFibers(fibersInformations);

            polarityDetector.GetContinuity();
            detectedPolarity = polarityDetector.GetPolarity();


            // The second test returns success for the case where only the middle-right shift is
            // reliable, the same case CombineFiberLines corrects numbers for.
            if (imageOffsetLM.reliableResult && imageOffsetMR.reliableResult)
                return 0;
            else if (imageOffsetMR.reliableResult)
                return 0;

            return -1;
        }

        /// <summary>
        /// Runs only the two phase correlations and reports the shifts, without touching any row
        /// list; returns 0 when both are reliable, -1 otherwise. All three field images must be
        /// set.
        /// </summary>
        public int GetImageDeviations(out short leftMiddleDeltaX, out short leftMiddleDeltaY, out short middleRightDeltaX, out short middleRightDeltaY)
        {
            //compute image offset
            ImageRegistration imageRegistration = new ImageRegistration();
            ImageOffset imageOffsetLM = imageRegistration.PhaseCorrelation(pBaseLeft, pBaseMiddle, width, height);
            ImageOffset imageOffsetMR = imageRegistration.PhaseCorrelation(pBaseMiddle, pBaseRight, width, height);
            leftMiddleDeltaX = (short)imageOffsetLM.deltaX;
            leftMiddleDeltaY = (short)imageOffsetLM.deltaY;

            middleRightDeltaX = (short)imageOffsetMR.deltaX;
            middleRightDeltaY = (short)imageOffsetMR.deltaY;

            if (imageOffsetLM.reliableResult && imageOffsetMR.reliableResult)
                return 0;

            return -1;
        }

        /// <summary>
        /// Compares each pair of field images with IsSameField and reports the three flags through
        /// the refs; the return is always 0, so results come from the flags alone.
        /// </summary>
        public int VerifyFieldSimilitude(ref bool bLeftMiddleIdentical, ref bool bMiddleRightIdentical, ref bool bLeftRightIdentical)
        {
            //compute similitudes between fields
            ImageRegistration imageRegistration = new ImageRegistration();
            bLeftMiddleIdentical = imageRegistration.IsSameField(pBaseLeft, pBaseMiddle, width, height);
            bMiddleRightIdentical = imageRegistration.IsSameField(pBaseMiddle, pBaseRight, width, height);
            bLeftRightIdentical = imageRegistration.IsSameField(pBaseLeft, pBaseRight, width, height);
            return 0;
        }

        /// <summary>
        /// Groups fiber centres into straight, nearly horizontal rows by seeding least-squares
        /// lines from small subsets, absorbing every centre close to an accepted line and repeating
        /// on the rest. Seeds are four points; three when no row was found or more than two centres
        /// remain; two when still no row exists. One or two leftover centres with no row become
        /// single-fiber rows. Rows end sorted by intercept and offset by expectedFibersPerLine per
        /// row index. The parameter is reassigned to new lists, so the caller's list is not
        /// changed.
        /// </summary>
        private List<FiberLine> FindFibersLines(List<Fiber> FibersCenterPositions, Field field)
        {
            List<FiberLine> fiberLines = new List<FiberLine>();

            // Largest perpendicular distance, in position units, that a seed point may lie from
            // its fitted line; also the limit for absorbing other centres into a row.
            double maximumDeviationFromLineCenter = 67;

            // Writes the default back into the field, so later numbering in CombineFiberLines also
            // sees 12.
            if (expectedFibersPerLine == 0)
                expectedFibersPerLine = 12;

            // The do-while restarts the whole combination search after each accepted row, since
            // the candidate list shrinks; it stops when a search accepts nothing or no centres
            // remain.
            bool works = false;
            //From larger to shorter
            do
            {
                works = false;
                // Index loops i < j < k < l visit every four-point combination once in index
                // order; the first one passing both tests becomes the seed, so the result depends
                // on detection order.
                for (int i = 0; i < FibersCenterPositions.Count; i++)
                {
                    for (int j = (i + 1); j < FibersCenterPositions.Count; j++)
                    {
                        for (int k = (j + 1); k < FibersCenterPositions.Count; k++)
                        {
                            for (int l = (k + 1); l < FibersCenterPositions.Count; l++)
                            {
                                List<FiberPosition> linePoints = new List<FiberPosition>();
                                linePoints.Add(FibersCenterPositions[i].Position);
                                linePoints.Add(FibersCenterPositions[j].Position);
                                linePoints.Add(FibersCenterPositions[k].Position);
                                linePoints.Add(FibersCenterPositions[l].Position);

                                // Ordinary least squares for y = a + b·x, where a is the intercept
                                // at x = 0 and b the slope.
                                double Sum_x = 0;
                                double Sum_x2 = 0;
                                double Sum_y = 0;
                                double Sum_y2 = 0;
                                double Sum_xy = 0;
                                int pointsCount = linePoints.Count;

                                for (int p = 0; p < linePoints.Count; p++)
                                {
                                    FiberPosition point = linePoints[p];
                                    Sum_x += point.X;
                                    Sum_x2 += (point.X * point.X);
                                    Sum_y += point.Y;
                                    Sum_y2 += (point.Y * point.Y);
                                    Sum_xy += (point.X * point.Y);
                                }
                                // Example: points (0,10), (100,12), (200,14), (300,16) give sums
                                // 600, 140000, 52 and 8800 with n = 4, so the denominator is
                                // 200000, b = 4000 / 200000 = 0.02 and a = 2000000 / 200000 = 10.
                                double a = ((Sum_x2 * Sum_y) - (Sum_x * Sum_xy)) / ((pointsCount * Sum_x2) - (Sum_x * Sum_x));
                                double b = ((pointsCount * Sum_xy) - (Sum_x * Sum_y)) / ((pointsCount * Sum_x2) - (Sum_x * Sum_x));

                                //verify if linear adjusting is acceptable
                                if (!(Math.Abs(b) > 0.15))
                                {
                                    // Starts at double.MinValue so the first deviation always
                                    // replaces it.
                                    double maxOffsetFromBaseLine = double.MinValue;

                                    for (int p = 0; p < linePoints.Count; p++)
                                    {
                                        FiberPosition point = linePoints[p];
                                        double deviation = 0;

                                        // Perpendicular distance from the point to the line b·x −
                                        // y + a = 0.
                                        deviation = Math.Abs(b * point.X - point.Y + a) / Math.Sqrt(1 + b * b);

                                        if (deviation > maxOffsetFromBaseLine)
                                            maxOffsetFromBaseLine = deviation;
                                    }

                                    //adjusting with small erro, i.e., adjusting above a threshold
                                    if (maxOffsetFromBaseLine < maximumDeviationFromLineCenter)
                                    {
                                        // Accepted seed: the row is built from every current
                                        // centre within 67 of the line, seeds included, not just
                                        // the four seed points.
                                        FiberLine fiberLine = new FiberLine();
                                        fiberLine.a = a;
                                        fiberLine.b = b;

                                        // Centres not taken into this row; they become the
                                        // candidate list for the next search.
                                        List<Fiber> remainingFibers = new List<Fiber>();
                                        for (int p = 0; p < FibersCenterPositions.Count; p++)
                                        {
                                            Fiber fiberCenter = FibersCenterPositions[p];
                                            FiberPosition point = fiberCenter.Position;

                                            // A centre exactly at the limit joins the row, since
                                            // only those strictly beyond it stay candidates.
                                            if (Math.Abs(b * point.X - point.Y + a) / Math.Sqrt(1 + b * b) > maximumDeviationFromLineCenter)
                                                remainingFibers.Add(fiberCenter);
                                            else
                                            {
                                                Fiber fiber = new Fiber();
                                                fiber.Position = point;
                                                // DistanceFromEdge is the distance from (0, a),
                                                // where the seed line meets x = 0, which orders
                                                // fibers along the row. Example: a = 10 and point
                                                // (300, 16) give about 300.06.
                                                fiber.DistanceFromEdge = Math.Sqrt(Math.Pow(point.X, 2) + Math.Pow(point.Y - a, 2));
                                                fiber.Field = field;

                                                // Provisional numbers; for left, middle and right
                                                // fields they are overwritten by the next block.
                                                if (field == Field.Left)
                                                    fiber.Number = fiberLine.Fibers.Count + 1;
                                                else
                                                    fiber.Number = expectedFibersPerLine - fiberLine.Fibers.Count;

                                                fiberLine.Fibers.Add(fiber);
                                            }
                                        }
                                        
                                        int f = 0;
                                        int r = 0;
                                        // Left and middle rows count from 1 at the list start;
                                        // right rows count backwards from the end so the last
                                        // fiber gets expectedFibersPerLine. Example: three right
                                        // fibers with 12 expected become 10, 11 and 12.
                                        if (field == Field.Left || field == Field.Middle)//fiber number assumption
                                        {
                                            for (f = 0; f < fiberLine.Fibers.Count; f++)
                                            {
                                                fiberLine.Fibers[f].Number = f + 1;
                                            }
                                        }
                                        else if (field == Field.Right)
                                        {
                                            for (f = fiberLine.Fibers.Count - 1; f >= 0; f--)
                                            {
                                                fiberLine.Fibers[f].Number = expectedFibersPerLine - r;
                                                r++;
                                            }
                                        }

                                        //sort increasing distances from edge
                                        bool continueSorting;
                                        // Bubble sort by DistanceFromEdge. Swapped pairs get their
                                        // positions as numbers, but numbers are assigned again
                                        // after gap filling, so only the order matters here.
                                        do
                                        {
                                            continueSorting = false;

                                            for (f = 0; f < fiberLine.Fibers.Count - 1; f++)
                                            {
                                                
                                                // Strictly greater comparison, so equal distances
                                                // keep their order and the sort always terminates.
                                                if (fiberLine.Fibers[f].DistanceFromEdge > fiberLine.Fibers[f+1].DistanceFromEdge)
                                                {
                                                    Fiber tempFiber = fiberLine.Fibers[f];
                                                    fiberLine.Fibers[f] = fiberLine.Fibers[f + 1];
                                                    fiberLine.Fibers[f+1] = tempFiber;
                                                    fiberLine.Fibers[f].Number = f + 1;
                                                    fiberLine.Fibers[f+1].Number = f+1+1;
                                                    continueSorting = true;
                                                }
                                            }

                                        } while (continueSorting);

                                        //search for missing fibers
                                        int missingFibers = 0;
                                        continueSorting = false;
                                        // Gap filling inside one row, at most two insertions with
                                        // the same counter pattern as in CombineFiberLines. A
                                        // neighbour gap above 479.17 and below 1250 gets one new
                                        // fiber with this call's field and no number yet.
                                        do
                                        {
                                            missingFibers++;
                                            continueSorting = false;
                                            for (f = 0; f < fiberLine.Fibers.Count - 1; f++)
                                            {
                                                // Distance between neighbours in list order, in
                                                // position units.
                                                double interFiberDistance = Math.Sqrt(Math.Pow(fiberLine.Fibers[f].Position.X - fiberLine.Fibers[f + 1].Position.X, 2)
                                                    + Math.Pow(fiberLine.Fibers[f].Position.Y - fiberLine.Fibers[f + 1].Position.Y, 2));
                                                if (interFiberDistance > 479.16666666666663
                                                    && interFiberDistance < 1250)
                                                {
                                                    // X is the left neighbour's X plus 416.67,
                                                    // truncated; Y comes from the seed line at that X.
                                                    // Example: neighbour X 1000, a 10, b 0.02 gives
                                                    // (1416, 38).
                                                    FiberPosition position = new FiberPosition((int)(fiberLine.Fibers[f].Position.X + 416.6666666666667)
                                                            , (int)(fiberLine.a + fiberLine.b * (fiberLine.Fibers[f].Position.X + 416.6666666666667)));

                                                    Fiber newFiber = new Fiber();
                                                    newFiber.Position = position;
                                                    newFiber.Field = field;

                                                    // Uses the seed intercept a, the same reference as
                                                    // the other fibers of the row, so the resort places
                                                    // the new fiber consistently.
                                                    newFiber.DistanceFromEdge = Math.Sqrt(Math.Pow(position.X, 2) + Math.Pow(position.Y - a, 2));

                                                    // Inserted after f; the break restarts the neighbour
                                                    // scan, so the gaps on each side of the new fiber
                                                    // can be checked on the next pass.
                                                    fiberLine.Fibers.Insert(f + 1, newFiber);
                                                    continueSorting = true;
                                                    break;
                                                }
                                            }
                                        } while (continueSorting && missingFibers < 2);
                                        
                                        //resort
                                        continueSorting = false;
                                        // Resort because an inserted point need not fall between
                                        // its neighbours in DistanceFromEdge order.
                                        do
                                        {
                                            continueSorting = false;

                                            for (f = 0; f < fiberLine.Fibers.Count - 1; f++)
                                            {

                                                if (fiberLine.Fibers[f].DistanceFromEdge > fiberLine.Fibers[f + 1].DistanceFromEdge)
                                                {
                                                    Fiber tempFiber = fiberLine.Fibers[f];
                                                    fiberLine.Fibers[f] = fiberLine.Fibers[f + 1];
                                                    fiberLine.Fibers[f + 1] = tempFiber;
                                                    fiberLine.Fibers[f].Number = f + 1;
                                                    fiberLine.Fibers[f + 1].Number = f + 1 + 1;
                                                    continueSorting = true;
                                                }
                                            }

                                        } while (continueSorting);


                                        //fiber number assumption
                                        if (field == Field.Left || field == Field.Middle)
                                        {
                                            // Final numbers follow list order after the resort, by
                                            // the same left and middle versus right rule as before
                                            // gap filling.
                                            for (f = 0; f < fiberLine.Fibers.Count; f++)
                                            {
                                                fiberLine.Fibers[f].Number = f + 1;
                                            }
                                        }
                                        else if (field == Field.Right)
                                        {
                                            r = 0;
                                            for (f = fiberLine.Fibers.Count - 1; f >= 0; f--)
                                            {
                                                fiberLine.Fibers[f].Number = expectedFibersPerLine - r;
                                                r++;
                                            }
                                        }


                                        //update new center positions
                                        FibersCenterPositions = remainingFibers;

                                        //redo linear regression
                                        Sum_x = 0;
                                        // Refit over all fibers of the row, inserted ones
                                        // included, so the stored a and b describe the whole row
                                        // rather than the seeds; later rows are searched only
                                        // among remainingFibers.
                                        Sum_x2 = 0;
                                        Sum_y = 0;
                                        Sum_y2 = 0;
                                        Sum_xy = 0;
                                        pointsCount = fiberLine.Fibers.Count;

                                        for (int p = 0; p < fiberLine.Fibers.Count; p++)
                                        {
                                            FiberPosition point = fiberLine.Fibers[p].Position;
                                            Sum_x += point.X;
                                            Sum_x2 += (point.X * point.X);
                                            Sum_y += point.Y;
                                            Sum_y2 += (point.Y * point.Y);
                                            Sum_xy += (point.X * point.Y);
                                        }
                                        a = ((Sum_x2 * Sum_y) - (Sum_x * Sum_xy)) / ((pointsCount * Sum_x2) - (Sum_x * Sum_x));
                                        b = ((pointsCount * Sum_xy) - (Sum_x * Sum_y)) / ((pointsCount * Sum_x2) - (Sum_x * Sum_x));
                                        // These refined values are the ones CombineFiberLines uses
                                        // for gap filling and the ones copied into FiberInfo.
                                        fiberLine.a = a;
                                        fiberLine.b = b;

                                        // Setting works makes every enclosing loop break, so the
                                        // search restarts on the reduced candidate list.
                                        fiberLines.Add(fiberLine);
                                        works = true;
                                    }
                                    if (works)
                                        break;
                                }
                            }
                            if (works)
                                break;
                        }
                        if (works)
                            break;
                    }
                    if (works)
                        break;
                }   
            } while (FibersCenterPositions.Count > 0 && works != false);

            //lowering tolerance constraints
            if(fiberLines.Count == 0 || FibersCenterPositions.Count > 2)
            { 
                // Three-point seeds: tried when the four-point search found no row or more than
                // two centres are still unassigned. Rows found earlier are kept; the steps after
                // seeding match the four-point pass.
                works = false;
                do
                {
                    works = false;
                    // Same search with index loops i < j < k over the remaining centres.
                    for (int i = 0; i < FibersCenterPositions.Count; i++)
                    {
                        for (int j = (i + 1); j < FibersCenterPositions.Count; j++)
                        {
                            for (int k = (j + 1); k < FibersCenterPositions.Count; k++)
                            {
                                List<FiberPosition> linePoints = new List<FiberPosition>();
                                linePoints.Add(FibersCenterPositions[i].Position);
                                linePoints.Add(FibersCenterPositions[j].Position);
                                linePoints.Add(FibersCenterPositions[k].Position);

                                double Sum_x = 0;
                                double Sum_x2 = 0;
                                double Sum_y = 0;
                                double Sum_y2 = 0;
                                double Sum_xy = 0;
                                int pointsCount = linePoints.Count;

                                for (int p = 0; p < linePoints.Count; p++)
                                {
                                    FiberPosition point = linePoints[p];
                                    Sum_x += point.X;
                                    Sum_x2 += (point.X * point.X);
                                    Sum_y += point.Y;
                                    Sum_y2 += (point.Y * point.Y);
                                    Sum_xy += (point.X * point.Y);
                                }
                                double a = ((Sum_x2 * Sum_y) - (Sum_x * Sum_xy)) / ((pointsCount * Sum_x2) - (Sum_x * Sum_x));
                                double b = ((pointsCount * Sum_xy) - (Sum_x * Sum_y)) / ((pointsCount * Sum_x2) - (Sum_x * Sum_x));

                                //verify if linear adjusting is acceptable
                                if (!(Math.Abs(b) > 0.15))
                                {
                                    double maxOffsetFromBaseLine = double.MinValue;

                                    for (int p = 0; p < linePoints.Count; p++)
                                    {
                                        FiberPosition point = linePoints[p];
                                        double deviation = 0;

                                        deviation = Math.Abs(b * point.X - point.Y + a) / Math.Sqrt(1 + b * b);

                                        if (deviation > maxOffsetFromBaseLine)
                                            maxOffsetFromBaseLine = deviation;
                                    }

                                    //adjusting with small erro, i.e., adjusting above a threshold
                                    if (maxOffsetFromBaseLine < maximumDeviationFromLineCenter)
                                    {
                                        // Rows from this pass are appended to the earlier ones and
                                        // sorted together with them at the end.
                                        FiberLine fiberLine = new FiberLine();
                                        fiberLine.a = a;
                                        fiberLine.b = b;

                                        List<Fiber> remainingFibers = new List<Fiber>();
                                        for (int p = 0; p < FibersCenterPositions.Count; p++)
                                        {
                                            Fiber fiberCenter = FibersCenterPositions[p];
                                            FiberPosition point = fiberCenter.Position;

                                            if (Math.Abs(b * point.X - point.Y + a) / Math.Sqrt(1 + b * b) > maximumDeviationFromLineCenter)
                                                remainingFibers.Add(fiberCenter);
                                            else
                                            {
                                                Fiber fiber = new Fiber();
                                                fiber.Position = point;
                                                fiber.DistanceFromEdge = Math.Sqrt(Math.Pow(point.X, 2) + Math.Pow(point.Y - a, 2));
                                                fiber.Field = field;

                                                if (field == Field.Left)
                                                    fiber.Number = fiberLine.Fibers.Count + 1;
                                                else
                                                    fiber.Number = expectedFibersPerLine - fiberLine.Fibers.Count;

                                                fiberLine.Fibers.Add(fiber);
                                            }
                                        }

                                        int f = 0;
                                        int r = 0;
                                        if (field == Field.Left || field == Field.Middle)//fiber number assumption
                                        {
                                            for (f = 0; f < fiberLine.Fibers.Count; f++)
                                            {
                                                fiberLine.Fibers[f].Number = f + 1;
                                            }
                                        }
                                        else if (field == Field.Right)
                                        {
                                            for (f = fiberLine.Fibers.Count - 1; f >= 0; f--)
                                            {
                                                fiberLine.Fibers[f].Number = expectedFibersPerLine - r;
                                                r++;
                                            }
                                        }

                                        //sort increasing distances from edge
                                        bool continueSorting;
                                        do
                                        {
                                            continueSorting = false;

                                            for (f = 0; f < fiberLine.Fibers.Count - 1; f++)
                                            {

                                                if (fiberLine.Fibers[f].DistanceFromEdge > fiberLine.Fibers[f + 1].DistanceFromEdge)
                                                {
                                                    Fiber tempFiber = fiberLine.Fibers[f];
                                                    fiberLine.Fibers[f] = fiberLine.Fibers[f + 1];
                                                    fiberLine.Fibers[f + 1] = tempFiber;
                                                    fiberLine.Fibers[f].Number = f + 1;
                                                    fiberLine.Fibers[f + 1].Number = f + 1 + 1;
                                                    continueSorting = true;
                                                }
                                            }

                                        } while (continueSorting);

                                        //search for missing fibers
                                        int missingFibers = 0;
                                        continueSorting = false;
                                        do
                                        {
                                            missingFibers++;
                                            continueSorting = false;
                                            for (f = 0; f < fiberLine.Fibers.Count - 1; f++)
                                            {
                                                double interFiberDistance = Math.Sqrt(Math.Pow(fiberLine.Fibers[f].Position.X - fiberLine.Fibers[f + 1].Position.X, 2)
                                                    + Math.Pow(fiberLine.Fibers[f].Position.Y - fiberLine.Fibers[f + 1].Position.Y, 2));
                                                if (interFiberDistance > 479.16666666666663
                                                    && interFiberDistance < 1250)
                                                {
                                                    FiberPosition position = new FiberPosition((int)(fiberLine.Fibers[f].Position.X + 416.6666666666667)
                                                            , (int)(fiberLine.a + fiberLine.b * (fiberLine.Fibers[f].Position.X + 416.6666666666667)));

                                                    Fiber newFiber = new Fiber();
                                                    newFiber.Position = position;
                                                    newFiber.Field = field;

                                                    // As in the four-point pass, the new fiber's
                                                    // distance uses the seed intercept, not the refit
                                                    // one.
                                                    newFiber.DistanceFromEdge = Math.Sqrt(Math.Pow(position.X, 2) + Math.Pow(position.Y - a, 2));

                                                    fiberLine.Fibers.Insert(f + 1, newFiber);
                                                    continueSorting = true;
                                                    break;
                                                }
                                            }
                                        } while (continueSorting && missingFibers < 2);

                                        continueSorting = false;
                                        do
                                        {
                                            continueSorting = false;

                                            for (f = 0; f < fiberLine.Fibers.Count - 1; f++)
                                            {

                                                if (fiberLine.Fibers[f].DistanceFromEdge > fiberLine.Fibers[f + 1].DistanceFromEdge)
                                                {
                                                    Fiber tempFiber = fiberLine.Fibers[f];
                                                    fiberLine.Fibers[f] = fiberLine.Fibers[f + 1];
                                                    fiberLine.Fibers[f + 1] = tempFiber;
                                                    fiberLine.Fibers[f].Number = f + 1;
                                                    fiberLine.Fibers[f + 1].Number = f + 1 + 1;
                                                    continueSorting = true;
                                                }
                                            }

                                        } while (continueSorting);


                                        //fiber number assumption
                                        if (field == Field.Left || field == Field.Middle)
                                        {
                                            for (f = 0; f < fiberLine.Fibers.Count; f++)
                                            {
                                                fiberLine.Fibers[f].Number = f + 1;
                                            }
                                        }
                                        else if (field == Field.Right)
                                        {
                                            r = 0;
                                            for (f = fiberLine.Fibers.Count - 1; f >= 0; f--)
                                            {
                                                fiberLine.Fibers[f].Number = expectedFibersPerLine - r;
                                                r++;
                                            }
                                        }


                                        //update new center positions
                                        FibersCenterPositions = remainingFibers;

                                        //redo linear regression
                                        Sum_x = 0;
                                        Sum_x2 = 0;
                                        Sum_y = 0;
                                        Sum_y2 = 0;
                                        Sum_xy = 0;
                                        pointsCount = fiberLine.Fibers.Count;

                                        for (int p = 0; p < fiberLine.Fibers.Count; p++)
                                        {
                                            FiberPosition point = fiberLine.Fibers[p].Position;
                                            Sum_x += point.X;
                                            Sum_x2 += (point.X * point.X);
                                            Sum_y += point.Y;
                                            Sum_y2 += (point.Y * point.Y);
                                            Sum_xy += (point.X * point.Y);
                                        }
                                        a = ((Sum_x2 * Sum_y) - (Sum_x * Sum_xy)) / ((pointsCount * Sum_x2) - (Sum_x * Sum_x));
                                        b = ((pointsCount * Sum_xy) - (Sum_x * Sum_y)) / ((pointsCount * Sum_x2) - (Sum_x * Sum_x));
                                        fiberLine.a = a;
                                        fiberLine.b = b;

                                        fiberLines.Add(fiberLine);
                                        works = true;
                                    }
                                    if (works || works)
                                        break;
                                }
                            }
                            if (works)
                                break;
                        }

                        if (works)
                            break;
                    }
                } while (FibersCenterPositions.Count > 0 && works != false); 
            }
            
            //lowering requirements
            if (fiberLines.Count == 0)
            {
                // Two-point seeds, only when no row exists yet. A least-squares line through two
                // points passes through both, so the deviation test passes and acceptance rests on
                // the slope limit.
                works = false;
                do
                {
                    works = false;
                    for (int i = 0; i < FibersCenterPositions.Count; i++)
                    {
                        for (int j = (i + 1); j < FibersCenterPositions.Count; j++)
                        {
                            // Pairs i < j in index order; the first pair with an acceptable slope
                            // seeds the row.
                            List<FiberPosition> linePoints = new List<FiberPosition>();
                            linePoints.Add(FibersCenterPositions[i].Position);
                            linePoints.Add(FibersCenterPositions[j].Position);

                            double Sum_x = 0;
                            double Sum_x2 = 0;
                            double Sum_y = 0;
                            double Sum_y2 = 0;
                            double Sum_xy = 0;
                            int pointsCount = linePoints.Count;

                            for (int p = 0; p < linePoints.Count; p++)
                            {
                                FiberPosition point = linePoints[p];
                                Sum_x += point.X;
                                Sum_x2 += (point.X * point.X);
                                Sum_y += point.Y;
                                Sum_y2 += (point.Y * point.Y);
                                Sum_xy += (point.X * point.Y);
                            }
                            double a = ((Sum_x2 * Sum_y) - (Sum_x * Sum_xy)) / ((pointsCount * Sum_x2) - (Sum_x * Sum_x));
                            double b = ((pointsCount * Sum_xy) - (Sum_x * Sum_y)) / ((pointsCount * Sum_x2) - (Sum_x * Sum_x));

                            //verify if linear adjusting is acceptable
                            if (!(Math.Abs(b) > 0.15))
                            {
                                double maxOffsetFromBaseLine = double.MinValue;

                                for (int p = 0; p < linePoints.Count; p++)
                                {
                                    FiberPosition point = linePoints[p];
                                    double deviation = 0;

                                    deviation = Math.Abs(b * point.X - point.Y + a) / Math.Sqrt(1 + b * b);

                                    if (deviation > maxOffsetFromBaseLine)
                                        maxOffsetFromBaseLine = deviation;
                                }

                                //adjusting with small erro, i.e., adjusting above a threshold
                                if (maxOffsetFromBaseLine < maximumDeviationFromLineCenter)
                                {
                                    FiberLine fiberLine = new FiberLine();
                                    fiberLine.a = a;
                                    fiberLine.b = b;

                                    List<Fiber> remainingFibers = new List<Fiber>();
                                    for (int p = 0; p < FibersCenterPositions.Count; p++)
                                    {
                                        Fiber fiberCenter = FibersCenterPositions[p];
                                        FiberPosition point = fiberCenter.Position;

                                        if (Math.Abs(b * point.X - point.Y + a) / Math.Sqrt(1 + b * b) > maximumDeviationFromLineCenter)
                                            remainingFibers.Add(fiberCenter);
                                        else
                                        {
                                            Fiber fiber = new Fiber();
                                            fiber.Position = point;
                                            fiber.DistanceFromEdge = Math.Sqrt(Math.Pow(point.X, 2) + Math.Pow(point.Y - a, 2));
                                            fiber.Field = field;

                                            if (field == Field.Left)
                                                fiber.Number = fiberLine.Fibers.Count + 1;
                                            else
                                                fiber.Number = expectedFibersPerLine - fiberLine.Fibers.Count;

                                            fiberLine.Fibers.Add(fiber);
                                        }
                                    }

                                    int f = 0;
                                    int r = 0;
                                    if (field == Field.Left || field == Field.Middle)//fiber number assumption
                                    {
                                        for (f = 0; f < fiberLine.Fibers.Count; f++)
                                        {
                                            fiberLine.Fibers[f].Number = f + 1;
                                        }
                                    }
                                    else if (field == Field.Right)
                                    {
                                        for (f = fiberLine.Fibers.Count - 1; f >= 0; f--)
                                        {
                                            fiberLine.Fibers[f].Number = expectedFibersPerLine - r;
                                            r++;
                                        }
                                    }

                                    //sort increasing distances from edge
                                    bool continueSorting;
                                    do
                                    {
                                        continueSorting = false;

                                        for (f = 0; f < fiberLine.Fibers.Count - 1; f++)
                                        {

                                            if (fiberLine.Fibers[f].DistanceFromEdge > fiberLine.Fibers[f + 1].DistanceFromEdge)
                                            {
                                                Fiber tempFiber = fiberLine.Fibers[f];
                                                fiberLine.Fibers[f] = fiberLine.Fibers[f + 1];
                                                fiberLine.Fibers[f + 1] = tempFiber;
                                                fiberLine.Fibers[f].Number = f + 1;
                                                fiberLine.Fibers[f + 1].Number = f + 1 + 1;
                                                continueSorting = true;
                                            }
                                        }

                                    } while (continueSorting);

                                    //search for missing fibers
                                    int missingFibers = 0;
                                    continueSorting = false;
                                    do
                                    {
                                        missingFibers++;
                                        continueSorting = false;
                                        for (f = 0; f < fiberLine.Fibers.Count - 1; f++)
                                        {
                                            double interFiberDistance = Math.Sqrt(Math.Pow(fiberLine.Fibers[f].Position.X - fiberLine.Fibers[f + 1].Position.X, 2)
                                                + Math.Pow(fiberLine.Fibers[f].Position.Y - fiberLine.Fibers[f + 1].Position.Y, 2));
                                            // In this pass a gap is filled only when the row's
                                            // intercept magnitude is below 2, in addition to the
                                            // distance range.
                                            if (Math.Abs(fiberLine.a) < 2 && interFiberDistance > 479.16666666666663
                                                && interFiberDistance < 1250)
                                            {
                                                FiberPosition position = new FiberPosition((int)(fiberLine.Fibers[f].Position.X + 416.6666666666667)
                                                      , (int)(fiberLine.a + fiberLine.b * (fiberLine.Fibers[f].Position.X + 416.6666666666667)));

                                                Fiber newFiber = new Fiber();
                                                newFiber.Position = position;
                                                newFiber.Field = field;

                                                newFiber.DistanceFromEdge = Math.Sqrt(Math.Pow(position.X, 2) + Math.Pow(position.Y - a, 2));

                                                fiberLine.Fibers.Insert(f + 1, newFiber);
                                                continueSorting = true;
                                                break;
                                            }
                                        }
                                    } while (continueSorting && missingFibers < 2);

                                    continueSorting = false;
                                    do
                                    {
                                        continueSorting = false;

                                        for (f = 0; f < fiberLine.Fibers.Count - 1; f++)
                                        {

                                            if (fiberLine.Fibers[f].DistanceFromEdge > fiberLine.Fibers[f + 1].DistanceFromEdge)
                                            {
                                                Fiber tempFiber = fiberLine.Fibers[f];
                                                fiberLine.Fibers[f] = fiberLine.Fibers[f + 1];
                                                fiberLine.Fibers[f + 1] = tempFiber;
                                                fiberLine.Fibers[f].Number = f + 1;
                                                fiberLine.Fibers[f + 1].Number = f + 1 + 1;
                                                continueSorting = true;
                                            }
                                        }

                                    } while (continueSorting);


                                    //fiber number assumption
                                    if (field == Field.Left || field == Field.Middle)
                                    {
                                        for (f = 0; f < fiberLine.Fibers.Count; f++)
                                        {
                                            fiberLine.Fibers[f].Number = f + 1;
                                        }
                                    }
                                    else if (field == Field.Right)
                                    {
                                        r = 0;
                                        for (f = fiberLine.Fibers.Count - 1; f >= 0; f--)
                                        {
                                            fiberLine.Fibers[f].Number = expectedFibersPerLine - r;
                                            r++;
                                        }
                                    }


                                    //update new center positions
                                    FibersCenterPositions = remainingFibers;

                                    //redo linear regression
                                    Sum_x = 0;
                                    Sum_x2 = 0;
                                    Sum_y = 0;
                                    Sum_y2 = 0;
                                    Sum_xy = 0;
                                    pointsCount = fiberLine.Fibers.Count;

                                    for (int p = 0; p < fiberLine.Fibers.Count; p++)
                                    {
                                        FiberPosition point = fiberLine.Fibers[p].Position;
                                        Sum_x += point.X;
                                        Sum_x2 += (point.X * point.X);
                                        Sum_y += point.Y;
                                        Sum_y2 += (point.Y * point.Y);
                                        Sum_xy += (point.X * point.Y);
                                    }
                                    a = ((Sum_x2 * Sum_y) - (Sum_x * Sum_xy)) / ((pointsCount * Sum_x2) - (Sum_x * Sum_x));
                                    b = ((pointsCount * Sum_xy) - (Sum_x * Sum_y)) / ((pointsCount * Sum_x2) - (Sum_x * Sum_x));
                                    fiberLine.a = a;
                                    fiberLine.b = b;

                                    fiberLines.Add(fiberLine);
                                    works = true;
                                }
                                if (works || works || works)
                                    break;
                            }
                        }

                        if (works)
                            break;
                    }
                } while (FibersCenterPositions.Count > 0 && works != false);
            }

            // A lone centre cannot seed any pass, so it becomes a flat row with a = b = 0 and
            // number 1, or expectedFibersPerLine in the right field.
            if (fiberLines.Count == 0 && FibersCenterPositions.Count == 1)
            {
                FiberLine fiberLine = new FiberLine();
                fiberLine.a = 0;
                fiberLine.b = 0;
                fiberLine.LineNumber = 1;
                // Built from the stored position and detection method; Field and Number are then
                // set explicitly.
                fiberLine.Fibers.Add(new Fiber(FibersCenterPositions[0].Position, FibersCenterPositions[0].detectionAlgorithm));
                fiberLine.Fibers[0].Number = 1;
                fiberLine.Fibers[0].Field = field;
                
                if(field == Field.Right)
                    fiberLine.Fibers[0].Number = expectedFibersPerLine;
                
                fiberLines.Add(fiberLine);
            }

            // Two leftover fibres become two one-fibre rows, each numbered 1 (or
            // expectedFibersPerLine in the right field). The offset loop below adds
            // expectedFibersPerLine to the second row.
            if (fiberLines.Count == 0 && FibersCenterPositions.Count == 2)
            {
                FiberLine fiberLine = new FiberLine();
                fiberLine.a = 0;
                fiberLine.b = 0;
                fiberLine.LineNumber = 1;
                fiberLine.Fibers.Add(new Fiber(FibersCenterPositions[0].Position, FibersCenterPositions[0].detectionAlgorithm));
                fiberLine.Fibers[0].Number = 1;
                fiberLine.Fibers[0].Field = field;

                if (field == Field.Right)
                    fiberLine.Fibers[0].Number = expectedFibersPerLine;

                fiberLines.Add(fiberLine);

                // Both fallback rows have a = 0, so the sort below keeps them in detection order
                // and the second stays at index 1.
                FiberLine fiberLine2 = new FiberLine();
                fiberLine2.a = 0;
                fiberLine2.b = 0;
                fiberLine2.LineNumber = 2;
                fiberLine2.Fibers.Add(new Fiber(FibersCenterPositions[1].Position, FibersCenterPositions[1].detectionAlgorithm));
                fiberLine2.Fibers[0].Number = 1;
                fiberLine2.Fibers[0].Field = field;

                if (field == Field.Right)
                    fiberLine2.Fibers[0].Number = expectedFibersPerLine;

                fiberLines.Add(fiberLine2);

            }

            //sort fiber lines
            works = false;
            // Bubble sort of rows by intercept a, ascending; rows with equal a keep their order
            // because the comparison is strict.
            do
            {
                works = false;
                if (fiberLines.Count > 0)
                    for (int i = 0; i < fiberLines.Count - 1; i++)
                    {
                        if (fiberLines[i].a > fiberLines[i + 1].a)
                        {
                            FiberLine tempFiberLine = fiberLines[i];
                            fiberLines[i] = fiberLines[i + 1];
                            fiberLines[i + 1] = tempFiberLine;
                            works = true;
                        }
                    }
            } while (works);

            // LineNumber comes from sorted position, and each row's numbers get
            // expectedFibersPerLine times its index. Example: with 12, a second row numbered 1 to
            // 12 becomes 13 to 24, and a right-field second row numbered 10 to 12 becomes 22 to
            // 24.
            for (int i = 0; i < fiberLines.Count; i++)
            {
                fiberLines[i].LineNumber = i + 1;
                for (int k = 0; k < fiberLines[i].Fibers.Count; k++)
                {
                    fiberLines[i].Fibers[k].Number = fiberLines[i].Fibers[k].Number + (expectedFibersPerLine * i);
                }
            }

            return fiberLines;
        }
    }
}

/*
 * Renders the bubble images for thresholds, pass/fail results and diagnostics using GDI+. Each
 * method first measures its text, using the owner form's Graphics or a scratch bitmap. It then
 * sizes a bitmap from those measurements and the owner's height, and paints rows into it.
 * FillDiagnostics stores its pages in a static list shared by all calls: a first pass disposes the
 * previous pages, then it recurses on the lines BuildDrawLines could not fit, adding one bitmap
 * per page. FillThresholdsInfo and CreatePassFailInfoImage return a new bitmap that is not
 * disposed here, or null when there is nothing to draw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.WinForms;
using Ralsanex.Oltsx.Thresholds;

namespace Ralsanex.Oltsx.UI.WinForms
{
  /// <summary>
  /// Creates the bubble content
  /// </summary>
  public static class BubbleCreation
  {
    /// <summary>
    /// Fill the bubble with the image containing the Threshold information for a meter
    /// </summary>
    public static Bitmap FillThresholdsInfo(MeterInfo meterInfo, Form owner, bool displayTestCfgName, bool displayOnlyLimit)
    {
      // Returns null at the end when there is no meter or it has no margin entries.
      if (meterInfo != null && meterInfo.MarginMeterInfos.Count > 0)
      {
        // These sizes are DPI-scaled, but the 22 px row height and the 10 and 8 px gaps used below
        // are not.
        int textWidth = DpiHelper.ScaleX(430);
        int lineSpacing = DpiHelper.ScaleY(1);
        int lineOffset = DpiHelper.ScaleY(18);
        int limitSpacing = DpiHelper.ScaleY(18);
        // Running y position of the current row, measured from lineOffset.
        int verticalOffset = 0;
        int limitOffset = 0;
        int bitmapHeightOffset = 0;
        int bitmapYOffset = 0;
        int bitmapXOffset = 0;
        int maxMinLimitWidth = 0;
        float leftX;
        // First holds the number of rows that fit the owner; later it counts down the rows still
        // to paint.
        int meterCount = meterInfo.MarginMeterInfos.Count;
        // The Limit text heads the side limit columns and the Margin text heads the meter area;
        // both are drawn in the 9 pt font.
        String globalMinLimitText = Properties.Resources.Limit;
        String globalMaxLimitText = Properties.Resources.Margin;
        bool hasTooManyMargins = false;
        bool hasGlobalMinLimits = false;
        bool hasGlobalMaxLimits = false;
        bool displayGlobalLimit = false;

        using (Font font = RalsanexFonts.CreateDefault(11f))
        {
          using (Font globalMinMarginFont = RalsanexFonts.CreateDefault(9f))
          {
            SizeF stringSize;

            // Measuring pass, done on the owner form before the bitmap exists, to find the width
            // of the side limit columns.
            using (Graphics g = owner.CreateGraphics())
            {
              // The column is at least as wide as its header text.
              stringSize = g.MeasureString(globalMinLimitText, globalMinMarginFont);
              maxMinLimitWidth = (int)stringSize.Width;
              foreach (var marginMeterInfo in meterInfo.MarginMeterInfos)
              {
                // Each flag becomes true once any meter has that kind of limit and stays true.
                if (!hasGlobalMinLimits)
                  hasGlobalMinLimits = marginMeterInfo.HasMinLimit;
                if (!hasGlobalMaxLimits)
                  hasGlobalMaxLimits = marginMeterInfo.HasMaxLimit;

                // Reset for each meter, so a manual or loss meter with an empty MinLimitText adds
                // a width of 0.
                int textWidthTmp = 0;
                ManualMeterInfo manualMeterInfo = marginMeterInfo as ManualMeterInfo;

                if (manualMeterInfo != null)
                {
                  if (!string.IsNullOrEmpty(manualMeterInfo.MinLimitText))
                  {
                    stringSize = g.MeasureString(manualMeterInfo.MinLimitText, font);
                    textWidthTmp = (int)stringSize.Width;
                  }
                  if (maxMinLimitWidth < textWidthTmp)
                    maxMinLimitWidth = textWidthTmp;
                }

                LossMeterInfo lossMeterInfo = marginMeterInfo as LossMeterInfo;

                if (lossMeterInfo != null)
                {
                  if (!string.IsNullOrEmpty(lossMeterInfo.MinLimitText))
                  {
                    stringSize = g.MeasureString(lossMeterInfo.MinLimitText, font);
                    textWidthTmp = (int)stringSize.Width;
                  }
                  if (maxMinLimitWidth < textWidthTmp)
                    maxMinLimitWidth = textWidthTmp;
                }
                // Every meter's LimitText also counts, so both side columns share one width for
                // min and max texts.
                if (!string.IsNullOrEmpty(marginMeterInfo.LimitText))
                {
                  stringSize = g.MeasureString(marginMeterInfo.LimitText, font);
                  textWidthTmp = (int)stringSize.Width;
                  if (maxMinLimitWidth < textWidthTmp)
                    maxMinLimitWidth = textWidthTmp;
                }
              }
            }

            // X of the left Margin header: past the left column and its 10 px gap, plus 8.
            // Example: a column of 60 gives 78.
            limitOffset = maxMinLimitWidth + 10 + 8;

            // Drops rows until they fit the owner. Example at 100% DPI (spacing 1, lineOffset 18),
            // owner height 200, 10 meters: 10*23+58=288 > 200, so rows are dropped down to 6
            // (196). The 3 extra pixels leave room for the ellipsis.
            while (meterCount * (22 + lineSpacing) + lineOffset + 40 > owner.Height)
            {
              meterCount--;
              hasTooManyMargins = true;
              bitmapHeightOffset = 3;
            }

            // Width is the meter column plus two side columns of maxMinLimitWidth+10 each
            // (430+70*2=570 for a 60 px column). Height covers the rows, the title, the header row
            // and any ellipsis space.
            Bitmap bmpA = new Bitmap(textWidth + (maxMinLimitWidth + 10) * 2, meterCount * (22 + lineSpacing) + lineOffset + bitmapHeightOffset + limitSpacing);

            using (Brush brush = new SolidBrush(System.Drawing.Color.Black))
            {
              using (Font title = RalsanexFonts.CreateDefaultBold(11f))
              {
                using (Graphics gPanel1 = Graphics.FromImage(bmpA))
                {
                  gPanel1.Clear(System.Drawing.Color.White);

                  // The title width is kept in stringSize and used after the loop to center the
                  // title.
                  stringSize = gPanel1.MeasureString(meterInfo.Name, title);
                  // The first row starts below the header line.
                  verticalOffset += limitSpacing;
                  foreach (var marginMeterInfo in meterInfo.MarginMeterInfos)
                  {
                    // Saved so the max-limit flag can be restored once a forced row is painted.
                    bool hadMaxLimit = marginMeterInfo.HasMaxLimit;
                    // A failed meter at -100% outside these groups and without a min limit is
                    // shown as a min-limit row, with its LimitText in the left column. If no meter
                    // had min limits, the test config names, limit-only mode and right-side
                    // headers change for all later rows. hasGlobalMinLimits stays true.
                    if ((marginMeterInfo.Percent == -100) && (marginMeterInfo.PassFail == PassFail.Fail) && (marginMeterInfo.Group != RowGroup.ObltsRecommended)
                      && (marginMeterInfo.Group != RowGroup.ObltsCustom) && (marginMeterInfo.Group != RowGroup.ObltsDefault)
                      && (marginMeterInfo.Group != RowGroup.UserEnforced) && (marginMeterInfo.Group != RowGroup.UserRecommended) && (!marginMeterInfo.HasMinLimit))
                    {
                      if (!hasGlobalMinLimits)
                      {
                        displayTestCfgName = false;
                        displayOnlyLimit = true;
                        hasGlobalMaxLimits = false;
                      }
                      // Changes the caller's object; undone after the row is painted.
                      marginMeterInfo.HasMinLimit = true;
                      marginMeterInfo.HasMaxLimit = false;
                      displayGlobalLimit = true;
                      hasGlobalMinLimits = true;
                    }

                    // The meter bar sits between the two side columns, 22 px high.
                    ThresholdMeter.PaintParams paintParams = new ThresholdMeter.PaintParams
                    {
                      Rect = new Rectangle(maxMinLimitWidth + 10, lineOffset + verticalOffset, textWidth, 22),
                      Text = marginMeterInfo.MarginText,
                      PassFail = marginMeterInfo.PassFail,
                      Percent = marginMeterInfo.Percent,
                      Font = font,
                      HasMaxLimit = marginMeterInfo.HasMaxLimit,
                      HasMinLimit = marginMeterInfo.HasMinLimit,
                      TestCfgName = displayTestCfgName ? marginMeterInfo.Name : String.Empty,
                      DisplayOnlyLimit = displayOnlyLimit,
                      HasGlobalMinLimit = hasGlobalMinLimits
                    };

                    // Left-column text depends on the type: manual meters show MinLimitText, ORL
                    // meters LimitText, loss meters with a min limit MinLimitText, and forced rows
                    // LimitText.
                    ManualMeterInfo manualMeterInfo = marginMeterInfo as ManualMeterInfo;

                    if (manualMeterInfo != null)
                    {
                      paintParams.MinText = manualMeterInfo.MinMarginText;
                      SizeF minLimitStringSize = gPanel1.MeasureString(manualMeterInfo.MinLimitText, font);
                      // Centers the text in the left column and in the 22 px row, clamped at 0.
                      // Example: a column of 60 and text of 40 gives x=10.
                      gPanel1.DrawString(manualMeterInfo.MinLimitText, font, brush, Math.Max(0, (maxMinLimitWidth - minLimitStringSize.Width) / 2), lineOffset + verticalOffset + Math.Max(0, (paintParams.Rect.Height - minLimitStringSize.Height) / 2));
                    }
                    else
                    {
                      OrlMeterInfo orlMeterInfo = marginMeterInfo as OrlMeterInfo;

                      if (orlMeterInfo != null)
                      {
                        SizeF limitStringSize = gPanel1.MeasureString(orlMeterInfo.LimitText, font);

                        gPanel1.DrawString(orlMeterInfo.LimitText, font, brush, Math.Max(0, (maxMinLimitWidth - limitStringSize.Width) / 2), lineOffset + verticalOffset + Math.Max(0, (paintParams.Rect.Height - limitStringSize.Height) / 2));
                      }
                      else
                      {
                        LossMeterInfo lossMeterInfo = marginMeterInfo as LossMeterInfo;

                        // In a forced row a loss meter takes the else-if branch, so its LimitText
                        // is shown instead of its min text.
                        if (lossMeterInfo != null && !displayGlobalLimit)
                        {
                          if (lossMeterInfo.HasMinLimit)
                          {
                            paintParams.MinText = lossMeterInfo.MinMarginText;
                            SizeF minLimitStringSize = gPanel1.MeasureString(lossMeterInfo.MinLimitText, font);

                            gPanel1.DrawString(lossMeterInfo.MinLimitText, font, brush, Math.Max(0, (maxMinLimitWidth - minLimitStringSize.Width) / 2), lineOffset + verticalOffset + Math.Max(0, (paintParams.Rect.Height - minLimitStringSize.Height) / 2));
                          }
                        }
                        else if (displayGlobalLimit)
                        {
                          SizeF limitStringSize = gPanel1.MeasureString(marginMeterInfo.LimitText, font);
                          gPanel1.DrawString(marginMeterInfo.LimitText, font, brush, Math.Max(0, (maxMinLimitWidth - limitStringSize.Width) / 2), lineOffset + verticalOffset + Math.Max(0, (paintParams.Rect.Height - limitStringSize.Height) / 2));
                        }
                      }
                    }

                    // The meter is painted after the left text for the row.
                    ThresholdMeter.PaintToGraphics(gPanel1, paintParams);

                    // Uses the current flag, so a forced row, whose max flag was cleared, shows no
                    // right-column text.
                    if (marginMeterInfo.HasMaxLimit)
                    {
                      SizeF limitStringSize = gPanel1.MeasureString(marginMeterInfo.LimitText, font);
                      // X starts at the right column, bmpA.Width - maxMinLimitWidth, and is
                      // centered inside it.
                      gPanel1.DrawString(marginMeterInfo.LimitText, font, brush, bmpA.Width - maxMinLimitWidth + Math.Max(0, (maxMinLimitWidth - limitStringSize.Width) / 2), lineOffset + verticalOffset + Math.Max(0, (paintParams.Rect.Height - limitStringSize.Height) / 2));
                    }

                    // Advances one row: 23 px at 100% DPI.
                    verticalOffset += 22 + lineSpacing;

                    // Clears the forced min-limit form after the row is painted. HasMaxLimit gets
                    // back the value it had before.
                    if (displayGlobalLimit)
                    {
                      marginMeterInfo.HasMinLimit = false;
                      marginMeterInfo.HasMaxLimit = hadMaxLimit;
                      displayGlobalLimit = false;
                    }

                    // Stops after the rows that fit; the ellipsis drawn below marks the rest.
                    meterCount--;
                    if (meterCount <= 0)
                      break;
                  }

                  // The title is centered on the part of the image that remains after cropping.
                  // Example: width 570, column 60, title 100. Both sides give 235. Max limits only
                  // give 265, which is 205 in the 510 px result once the left column is cut. Min
                  // limits only give 205. With neither, x stays 0.
                  leftX = 0;

                  if (hasGlobalMaxLimits & hasGlobalMinLimits)
                    leftX = (bmpA.Width - stringSize.Width) / 2;
                  else if (hasGlobalMaxLimits && !hasGlobalMinLimits)
                    leftX = (bmpA.Width + maxMinLimitWidth - stringSize.Width) / 2;
                  else if (!hasGlobalMaxLimits & hasGlobalMinLimits)
                    leftX = (bmpA.Width - maxMinLimitWidth - stringSize.Width) / 2;

                  gPanel1.DrawString(meterInfo.Name, title, brush, leftX, 0);

                  // Left-side headers: Margin above the meter start, Limit centered over the left
                  // column.
                  if (hasGlobalMinLimits)
                  {
                    gPanel1.DrawString(globalMaxLimitText, globalMinMarginFont, brush, limitOffset, limitSpacing);
                    gPanel1.DrawString(globalMinLimitText, globalMinMarginFont, brush, Math.Max(0, (maxMinLimitWidth - gPanel1.MeasureString(globalMinLimitText, globalMinMarginFont).Width) / 2), limitSpacing);
                  }

                  if (hasGlobalMaxLimits)
                  {
                    // Right-side headers: Margin right-aligned near the meter's right end, Limit
                    // centered over the right column.
                    gPanel1.DrawString(globalMaxLimitText, globalMinMarginFont, brush, textWidth + maxMinLimitWidth - gPanel1.MeasureString(globalMaxLimitText, globalMinMarginFont).Width + 1, limitSpacing);
                    gPanel1.DrawString(globalMinLimitText, globalMinMarginFont, brush, bmpA.Width - maxMinLimitWidth + Math.Max(0, (maxMinLimitWidth - gPanel1.MeasureString(globalMinLimitText, globalMinMarginFont).Width) / 2), limitSpacing);
                  }
                  // When only one side column is used, that column's width is cropped from the
                  // result.
                  if (hasGlobalMinLimits && !hasGlobalMaxLimits || !hasGlobalMinLimits && hasGlobalMaxLimits)
                    bitmapXOffset = maxMinLimitWidth;
                  // Ellipsis at the bottom left when rows were dropped.
                  if (hasTooManyMargins)
                    gPanel1.DrawString(Properties.Resources.ThreePoints, globalMinMarginFont, brush, 0, bmpA.Height - 12);
                }
              }
            }

            // The final bitmap is narrower by the cropped column; bitmapYOffset stays 0, so the
            // height is unchanged.
            Bitmap bmp = new Bitmap(bmpA.Width - bitmapXOffset, bmpA.Height - bitmapYOffset);

            using (Brush br = new SolidBrush(System.Drawing.Color.Black))
            {
              using (Font defaultFont = RalsanexFonts.CreateDefault())
              {
                using (Graphics gPanel11 = Graphics.FromImage(bmp))
                {
                  int eventY = 0;
                  int eventX = 0;
                  // With max limits only, the copy starts at the right edge of the unused left
                  // column. With min limits only, it starts at 0 and the right column falls
                  // outside the copy.
                  if (hasGlobalMaxLimits && !hasGlobalMinLimits)
                    eventX = maxMinLimitWidth;
                  gPanel11.DrawImage(bmpA, 0, 0, new Rectangle(eventX, eventY, bmpA.Width - bitmapXOffset, bmpA.Height - bitmapYOffset), GraphicsUnit.Pixel);
                  // The intermediate bitmap is released here; only the cropped copy is returned.
                  bmpA.Dispose();
                  bmpA = null;
                  return bmp;
                }
              }
            }
          }
        }
      }

      return null;
    }

    /// <summary>
    /// Create the bitmap content written in the pass fail info bubble
    /// </summary>
    public static Bitmap CreatePassFailInfoImage(PassFailInfoCollection passFailInfos, Form owner)
    {
      // Stays null when the collection is null or empty.
      Bitmap bmp = null;

      if ((passFailInfos != null) && (passFailInfos.Count > 0))
      {
        int offset = DpiHelper.ScaleX(22);
        Image passImage = null;
        Image failImage = null;

        // Picks the icon set drawn for the DPI ratio: up to 1.0, up to 1.25, or above.
        if (DpiHelper.RatioX <= 1.0f)
        {
          passImage = Properties.PDResources.Pass16;
          failImage = Properties.PDResources.Fail16;      
        }
        else if (DpiHelper.RatioX <= 1.25f)
        {
          passImage = Properties.PDResources125.Pass16;
          failImage = Properties.PDResources125.Fail16;
        }
        else
        {
          passImage = Properties.PDResources150.Pass16;
          failImage = Properties.PDResources150.Fail16;
        }

        // lineOffset is the y of the next row and grows as rows are drawn.
        int lineOffset = DpiHelper.ScaleY(2);
        int lineSpacing = DpiHelper.ScaleY(4);
        int lineHeight = DpiHelper.ScaleY(18);
        int dataOffset = DpiHelper.ScaleY(40);
        int threePoints = DpiHelper.ScaleY(3);
        int nbChannels = passFailInfos.Count;
        // The widest name clamped to 250..600, plus room for the icon.
        int textWidth = (int)AutoSizeDataImage(passFailInfos) + offset;

        int bitmapHeightOffset = 0;
        bool hasTooManyResults = false;

        // Drops rows until they fit above the dataOffset margin. Example at 100% DPI: rows of 22,
        // owner height 300, so 260 px are available: 11 rows (242) fit, while 12 (264) do not.
        while ((nbChannels * (lineHeight + lineSpacing)) > (owner.Height - dataOffset))
        {          
          nbChannels--;
          hasTooManyResults = true;
          bitmapHeightOffset = threePoints;
        }

        // Extra threePoints height is reserved only when rows were dropped.
        bmp = new Bitmap(textWidth, nbChannels * (lineHeight + lineSpacing) + bitmapHeightOffset);

        using (Brush brush = new SolidBrush(System.Drawing.Color.Black))
        {
          using (Font font = RalsanexFonts.CreateDefault())
          {
            using (Graphics gPanel1 = Graphics.FromImage(bmp))
            {
              // Same collection, not a copy; the order comes from the three passes below.
              PassFailInfoCollection passFailSortedInfos = passFailInfos;

              gPanel1.Clear(System.Drawing.Color.White);

              // Each pass over the collection draws only one status, so failures come first, then
              // passes, then undetermined results. nbChannels is shared across the passes.
              for (int i = 0; i < 3; i++) // 0 : FAIL first; 1 : PASS; 2 : undetermined
              {
                foreach (var info in passFailSortedInfos)
                {
                  PassFail pf = info.PassFail;
                  if ((i == 0 && pf == PassFail.Fail) || (i == 1 && pf == PassFail.Pass) || (i == 2 && pf.IsUndetermined()))
                  {
                    // Undetermined results get no icon.
                    if (pf == PassFail.Pass)
                    {
                      gPanel1.DrawImage(passImage, new Point(0, lineOffset));
                    }
                    else if (pf == PassFail.Fail)
                    {
                      gPanel1.DrawImage(failImage, new Point(0, lineOffset));
                    }

                    String itemText;
                    // Names wider than the space right of offset are shortened with FitText, which
                    // adds the ellipsis text.
                    if (gPanel1.MeasureString(info.Name, font).Width > textWidth - offset)
                    {
                      itemText = (info.Name.FitText(gPanel1, font, textWidth - offset, true, Properties.Resources.ThreePoints));
                    }
                    else
                    {
                      itemText = (info.Name);
                    }                    
                    // Vertically centers the text in the row.
                    gPanel1.DrawString(itemText, font, brush, offset, lineOffset + (lineHeight - (int)gPanel1.MeasureString(itemText, font).Height) / 2);
                    lineOffset += lineHeight + lineSpacing;

                    nbChannels--;
                    if (nbChannels <= 0)
                      break;
                  }
                }
              }
              
              // Ellipsis at the bottom when results were dropped.
              if(hasTooManyResults)
                gPanel1.DrawString(Properties.Resources.ThreePoints, font, brush, 0, bmp.Height - DpiHelper.ScaleY(12));
            }
          }
        }
      }
      return bmp;
    }

    // bitmaps built for the diagnostics results
    static List<Bitmap> diagnosticsBmps = new List<Bitmap>();

    /// <summary>
    /// Build a list of bitmap corresponding to the information to displays in the diag bubble
    /// </summary>
    /// <param name="bullet">Bullet prefix used to indent the wrapped lines</param>
    public static List<Bitmap> FillDiagnostics(
      Form owner, 
      DiagnosticLine[] diagLines,
      string bullet, 
      float maxWidth,
      float maxHeight,
      float maxBmpsWidth, 
      bool isFirstPass)
    {
      // Null input returns null and leaves the shared page list unchanged.
      if (diagLines == null)
        return null;

      // A first pass disposes and empties, from the end, the bitmaps left by the previous call.
      // The returned list is that same static list, so bitmaps handed out earlier are disposed
      // here.
      if (isFirstPass == true)
      {
        var nbBmps = diagnosticsBmps.Count - 1;
        while (diagnosticsBmps.Count > 0)
        {
          var bmp = diagnosticsBmps[nbBmps];
          diagnosticsBmps.RemoveAt(nbBmps);
          if (bmp != null)
            bmp.Dispose();
          nbBmps--;
        }
      }

      Bitmap bmpToAdd = null;
      Size bmpSize;
      int bulletOffset;
      bool isTooLong;

      List<DiagnosticLine> lines = new List<DiagnosticLine>();
      List<DiagnosticLine> drawLines = new List<DiagnosticLine>();

      // work on a copy of the diagnostic lines
      DiagnosticLine[] diags = (DiagnosticLine[])diagLines.Clone();
      int lastItemIndex = 0;

      // Wraps the lines into one page. lastItemIndex reports the last source index kept on it.
      lines = BuildDrawLines(owner, diags, bullet, maxWidth, maxHeight, out bmpSize, out bulletOffset, out isTooLong, out lastItemIndex);

      // Lines after lastItemIndex go to the next page, and Reverse restores their order. Example:
      // 10 lines with lastItemIndex 6 collect 9, 8, 7, then reverse to 7, 8, 9.
      if (isTooLong == true)
      {
        for (int drawIndex = diagLines.Length - 1; drawIndex > lastItemIndex; drawIndex--)
        {
          if (drawIndex == lastItemIndex)
            break;
          drawLines.Add(diagLines[drawIndex]);
        }
        drawLines.Reverse();
      }
      // The width only grows and is passed to the recursion, so later pages are at least as wide
      // as earlier ones.
      if (maxBmpsWidth < bmpSize.Width)
        maxBmpsWidth = bmpSize.Width;

      // No bitmap for an empty size; a null entry is still added to the list below.
      if (maxBmpsWidth > 0 && bmpSize.Height > 0)
      {
        bmpToAdd = new Bitmap((int)maxBmpsWidth, bmpSize.Height);

        using (Graphics gPanel1 = Graphics.FromImage(bmpToAdd))
        {
          using (Font errorFont = RalsanexFonts.CreateDefault())
          {
            using (Font wordingFont = RalsanexFonts.CreateDefault(12f))
            {
              gPanel1.Clear(RalsanexColors.InfoBack);
              // Running y of the next line.
              int count = 0;
              int indent = 0;
              foreach (DiagnosticLine line in lines)
              {
                // The indent is reset for each group start. After a bulleted group start it
                // becomes the bullet width, so wrapped continuation lines align under the text.
                if (line.GroupStart == true)
                  indent = 0;

                count++;
                using (Brush brush = new SolidBrush(GetLineColor(line.LineType)))
                {
                  if (line.LineType == DiagnosticLineType.Wording)
                  {
                    // Wording lines use the 12 pt font 6 px lower. The advance uses the errorFont
                    // height plus 13.
                    gPanel1.DrawString(line.Text, wordingFont, brush, 1 + indent, count + 6);
                    count = count + (int)Math.Ceiling(gPanel1.MeasureString(line.Text, errorFont).Height) + 12 + 1;
                  }
                  else
                  {
                    // Other lines are drawn at x 10 and advance by their measured height plus 1.
                    gPanel1.DrawString(line.Text, errorFont, brush, 10 + indent, count);
                    count = count + (int)Math.Ceiling(gPanel1.MeasureString(line.Text, errorFont).Height) + 1;
                  }
                }
                if (line.GroupStart == true)
                {
                  if ((bulletOffset > 0) && (line.Text.StartsWith(bullet)))
                    indent = bulletOffset;
                }
              }
            }
          }
        }
      }

      // Added even when null, keeping one entry per page.
      diagnosticsBmps.Add(bmpToAdd);

      // Recurses with isFirstPass false, so the next page is added without clearing the list.
      if (drawLines.Count > 0)
        FillDiagnostics(owner, drawLines.ToArray(), bullet, maxWidth, maxHeight, maxBmpsWidth, false);

      return diagnosticsBmps;
    }

    /// <summary>
    /// Graphically adapt the size of the displayed text
    /// </summary>
    private static float AutoSizeDataImage(PassFailInfoCollection passFailInfos)
    {
      float maxLength = 0;
      // Scratch bitmap used only to get a Graphics for measuring.
      using (Bitmap tmpBmp = new Bitmap(600, 400))
      {
        using (Font font = RalsanexFonts.CreateDefault())
        {
          using (Graphics g = Graphics.FromImage(tmpBmp))
          {
            foreach (var info in passFailInfos)
            {
              float tmp = g.MeasureString(info.Name, font).Width;
              if (maxLength < tmp)
                maxLength = tmp;
            }
            // Clamps to 250..600: a widest name of 180 gives 250, one of 700 gives 600.
            maxLength = Math.Max(250, Math.Min(600, maxLength));
          }
        }
      }
      return maxLength;
    }

    #region Local helpers

    /// <summary>
    /// Wraps each line to maxWidth and collects the pieces until the height limit, returning them
    /// as one page. It also reports the page size, the bullet width, whether it overflowed, and
    /// where the page ended in diagLines.
    /// </summary>
    private static List<DiagnosticLine> BuildDrawLines(
      Form owner,
      DiagnosticLine[] diagLines,
      string bullet,
      float maxWidth,
      float maxHeight,
      out Size bmpSize,
      out int bulletOffset,
      out bool isTooLong,
      out int lastItemIndex)
    {
      int bmpTextOffsetWidth = DpiHelper.ScaleX(10);
      isTooLong = false;
      bmpSize = new Size(0, 0);
      bulletOffset = 0;
      lastItemIndex = 0;
      // 65 px is reserved from the height limit and added back to bmpSize.Height, once, on
      // overflow.
      maxHeight -= 65;

      List<DiagnosticLine> lines = new List<DiagnosticLine>();

      // if too many lines, we have to split it into more than 1 bitmap
      using (Graphics g = owner.CreateGraphics())
      {
        using (Font errorFont = RalsanexFonts.CreateDefault())
        {
          using (Font wordingFont = RalsanexFonts.CreateDefault(12f))
          {
            // The bullet width stays 0 when there is no bullet, which turns off the indent
            // handling.
            if (!string.IsNullOrEmpty(bullet))
              bulletOffset = (int)g.MeasureString(bullet, errorFont).Width;

            foreach (var line in diagLines)
            {
              // Incremented first, so it is the 1-based position of the current line.
              lastItemIndex++;

              SizeF stringSize = new SizeF(0, 0);
              if (line.LineType == DiagnosticLineType.Wording)
              {
                stringSize = g.MeasureString(line.Text, wordingFont);
                // Padding added: 1 px for wording lines, 12 px for the others.
                stringSize.Width += 1;
              }
              else
              {
                stringSize = g.MeasureString(line.Text, errorFont);
                stringSize.Width += 12;
              }

              // Width is capped at maxWidth, plus a scaled 10 px margin. Example: maxWidth 300 and
              // a 350 px line give 310.
              if (stringSize.Width >= maxWidth)
                bmpSize.Width = (int)Math.Ceiling(maxWidth) + bmpTextOffsetWidth;
              else if (stringSize.Width > bmpSize.Width)
                bmpSize.Width = (int)Math.Ceiling(stringSize.Width) + bmpTextOffsetWidth;

              // split the string in 2 (or more) lines
              string endString = (line.Text);
              float currMaxWidth = maxWidth;
              // After the first piece of a bulleted line, the width is reduced once by the bullet
              // width to match the indent used when drawing.
              bool applyWidthCorrection = (bulletOffset > 0 && endString.StartsWith(bullet));
              bool isGroupStart = true;
              int currLineHeight = 0;

              // Row height is the text height plus 12 for wording lines, or plus 2 for the others.
              if (line.LineType == DiagnosticLineType.Wording)
                currLineHeight = (int)(Math.Ceiling(stringSize.Height) + 12);
              else
                currLineHeight = (int)(Math.Ceiling(stringSize.Height) + 2);

              do
              {
                // On overflow, searches back for a Wording source line and ends the page before
                // it. Example: the current line is at index 7 and a Wording line is at index 5, so
                // lastItemIndex becomes 4 and the next page starts at 5. Pieces are removed from
                // the end through the last Wording piece. If no Wording line is found, the loop
                // falls through and the line is still added.
                if (bmpSize.Height + currLineHeight > maxHeight)
                {
                  if (isTooLong == false)
                    bmpSize.Height += 65;
                  isTooLong = true;

                  for (int i = (lastItemIndex - 1); i > 1; i--)
                  {
                    if (diagLines[i - 1].LineType == DiagnosticLineType.Wording)
                    {
                      lastItemIndex = i - 2;

                      for (int j = (lines.Count - 1); j > 2; j--)
                      {
                        if (lines[j].LineType == DiagnosticLineType.Wording)
                        {
                          lines.RemoveAt(j);
                          return lines;
                        }
                        lines.RemoveAt(j);
                        if (lines[j - 1].LineType == DiagnosticLineType.Wording)
                        {
                          lines.RemoveAt(j - 1);
                          return lines;
                        }
                      }
                    }
                  }
                }

                bmpSize.Height += currLineHeight;

                // Takes the part of the text that fits currMaxWidth, measured in errorFont even
                // for wording lines.
                string dataToExtract = TextLineHelper.ExtractDrawLine(g, errorFont, endString, stringSize.Width, currMaxWidth, -1);
                DiagnosticLine drawLine = new DiagnosticLine(dataToExtract, line.LineType);
                // Only the first piece of each source line is a group start.
                drawLine.GroupStart = isGroupStart;
                lines.Add(drawLine);

                // The rest is trimmed and remeasured, and the loop repeats until nothing is left.
                if (endString.Length > dataToExtract.Length)
                {
                  endString = endString.Substring(dataToExtract.Length, endString.Length - dataToExtract.Length).Trim();
                  stringSize = g.MeasureString(endString, errorFont);
                  if (applyWidthCorrection == true)
                  {
                    currMaxWidth -= bulletOffset;
                    applyWidthCorrection = false;
                  }
                  isGroupStart = false;
                }
                else
                  endString = null;
              } while (!string.IsNullOrEmpty(endString));
            }
          }
        }
      }
      return lines;
    }

    /// <summary>
    /// Maps a line type to its text color. Types not listed get InfoText, the same as None.
    /// </summary>
    private static Color GetLineColor(DiagnosticLineType lineType)
    {
      switch (lineType)
      {
        case DiagnosticLineType.None:
          return RalsanexColors.InfoText;
        case DiagnosticLineType.Pass:
          return RalsanexColors.Pass;
        case DiagnosticLineType.Warning:
          return RalsanexColors.WarningText;
        case DiagnosticLineType.Fail:
          return RalsanexColors.Fail;
        case DiagnosticLineType.Wording:
          return RalsanexColors.NormalText;
      }

      return RalsanexColors.InfoText;
    }

    #endregion (local helpers)
  }
}

/*
 * Resolves the space between a top and a bottom TextRun into one uniform value in a new
 * SpaceBlockCursor. A "force" marker on either run adds up the forced amounts. Otherwise Id and
 * Language are read as integer precedences and the higher side's value wins, with equal values
 * taking the larger space. With no precedence, the larger of the two spaces is used, or the
 * bottom's when there is no top.
 */
using System;

using xslfo.areatree;
using xslfo.fo.flow;
using torbera.logging;
using xslfo.util;

internal class SpacingState : ObjectListBase {
    public SpaceBlockCursor ResolveSpace(TextRun top, TextRun bottom, bool ignoreOptional) {
        SpaceBlockCursor dim = new SpaceBlockCursor();
        if (bottom == null) {
            return dim;
        }
        // With ignoreOptional set, a visible bottom run gets no space at all.
        if (ignoreOptional && !bottom.IsHidden) {
            return dim;
        }
        SpaceRange adds = dim.GetSpacing();
        bool forced = false;
        int forceamount = 0;

        if ("force".Equals(bottom.Id)){
            forced = true;
            forceamount += bottom.RightPadding;
        }

        if (top != null && "force".Equals(top.Language)){
            forced = true;
            forceamount += top.TopOffset;
        }

        if (forced){
            adds.SetUniform(forceamount);
            return dim;
        }
        try {
            int sbottom = 0;
            int stop    = 0;

            // A non-numeric value returns the cursor unset; for example, bottom "2" over top "1"
            // uses bottom.RightPadding only.
            if (bottom.Id != null){
                sbottom = System.Convert.ToInt32(bottom.Id);
            }
            if (top != null && top.Language != null){
                stop  = System.Convert.ToInt32(top.Language);
            }
            if (sbottom != 0 || stop != 0){
                if (sbottom == stop){
                    adds.SetUniform( System.Math.Max(bottom.RightPadding, top.TopOffset));
                    return dim;
                }else if (sbottom > stop){
                    adds.SetUniform(bottom.RightPadding);
                    return dim;
                }else{
                    if (top != null){
                        adds.SetUniform(top.TopOffset);
                    }
                    return dim;
                }
            }
        }catch (System.Exception){
            return dim;
        }
        if (top == null){
            adds.SetUniform(bottom.RightPadding);
        }else{
            adds.SetUniform( System.Math.Max(bottom.RightPadding, top.TopOffset));
        }
        return dim;
    }
}

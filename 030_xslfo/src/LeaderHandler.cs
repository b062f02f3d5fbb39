/*
 * Builds a leader from an fo:leader element's attributes and swaps the pattern value "use-content"
 * for "dots" with a warning. The leader is appended as an inline only when a block is open. It
 * becomes the context's flow area even when it was not appended.
 */
using System;
using torbera.logging;
using xslfo.collections;
using xslfo.properties;

/// <summary>
/// Handler for the fo:leader formatting object
/// </summary>
internal class LeaderHandler : FoElementHandler
{
   public override void start(XmlContext context, GenericMap attrs)
   {
      BlankLeaderSpace leader = new BlankLeaderSpace(context.Renderer);
      leader.initialiseFromSource(attrs, context);
      // Property 149 holds the leader pattern, as its comparison with "use-content" shows.
      Property p = leader.getProperty(149);
      String pattern = p.getString(leader);
      if ("use-content".Equals(pattern))
      {
         Logger.getLogger().warning("fo:leader at " + leader.getSourceLocation() + " pattern='use-content' is not supported, using 'dots'");
         p.setSpecified(context.Renderer, "dots");
      }
      AreaFactory factory = context.SaxImpl;
      if (factory.HasBlocks())
      {
         factory.AppendInline(leader);
      }
      else
      {
         Logger.getLogger().warning("Found a fo:leader element outside a fo:block element ");
      }
      context.SetFlowArea(leader);
   }
}

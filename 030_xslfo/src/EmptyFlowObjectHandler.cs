/*
 * Starting the element makes a new EmptyFlowObject the current flow area.
 */
using xslfo.collections;

internal class EmptyFlowObjectHandler : FoElementHandler
{
   public override void start(XmlContext context, GenericMap attrs)
   {
      context.SetFlowArea(new EmptyFlowObject(context.Renderer));
   }
}

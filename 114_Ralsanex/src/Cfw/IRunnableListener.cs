namespace Ralsanex.Cfw
{
	/// <summary>
	/// Told before and after a runnable component runs; returning false from BeforeExecute
	/// interrupts the run.
	/// </summary>
	public interface IRunnableListener
	{
		bool BeforeExecute(IContext context, IRunnableComponent component, RunnableComponentStatus status);

		void AfterExecute(IContext context, IRunnableComponent component, RunnableComponentStatus status);
	}
}

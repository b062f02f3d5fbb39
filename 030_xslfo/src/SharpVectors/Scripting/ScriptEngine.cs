namespace SharpVectors.Scripting
{
    using SharpVectors.Dom.Svg;

/// <summary>
/// Keeps the object given at construction in scriptGlobal for derived engines; each engine supplies
/// Execute.
/// </summary>
public abstract class ScriptEngine
{

    /// <summary>
    /// Gets or sets the global object.
    /// </summary>
    /// <value>The global.</value>
    protected object scriptGlobal;

			/// <summary>
			/// Executes the specified code.
			/// </summary>
			/// <param name="code">The code.</param>
	public abstract void Execute(string code);

			/// <summary>
			/// Initializes a new instance of the <see cref="ScriptEngine"/> class.
			/// </summary>
			/// <param name="scriptGlobal">The global.</param>
			protected ScriptEngine(object scriptGlobal)
{
    this.scriptGlobal = scriptGlobal;
}
}
}

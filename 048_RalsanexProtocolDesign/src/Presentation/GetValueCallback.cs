namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Represents the method that will be invoked when getting a requested value from the presenter layer. 
    /// </summary>
    /// <typeparam name="T">The expected type of the supplied value</typeparam>
    /// <returns>The value requested</returns>
    public delegate T GetValueCallback<T>();
}

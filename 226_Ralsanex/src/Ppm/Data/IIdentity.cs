using System;

namespace Ralsanex.Ppm.Data
{
    /// <summary>
    /// Interface to declare Id property
    /// </summary>
    /// <typeparam name="T">Type of identity</typeparam>
    public interface IIdentity<T>
    {
        /// <summary>
        /// Identification
        /// </summary>
        T Id { get; set; }
    }
}

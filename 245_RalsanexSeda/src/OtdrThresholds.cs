using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Ralsanex.Kernos;
using Ralsanex.Seda;

namespace Ralsanex.Seda
{
    /// <summary>
    /// Range interface.
    /// </summary>
    /// <typeparam name="T">Type of the range.</typeparam>
    [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes", Justification = "It refers to ranges.")]
    public interface IRange<T>
    {
        /// <summary>
        /// Gets or sets the range minimum value.
        /// </summary>
        /// <value>The range minimum value.</value>
        T Minimum { get; set; }

        /// <summary>
        /// Gets or sets the range maximum value.
        /// </summary>
        /// <value>The range maximum value.</value>
        T Maximum { get; set; }
    }

    /// <summary>
    /// Read-only range interface.
    /// </summary>
    /// <typeparam name="T">Type of the range.</typeparam>
    [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes", Justification = "It refers to ranges.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames")]
    public interface IReadOnlyRange<T>
    {
        /// <summary>
        /// Gets the range minimum value.
        /// </summary>
        /// <value>The range minimum value.</value>
        T Minimum { get; }

        /// <summary>
        /// Gets the range maximum value.
        /// </summary>
        /// <value>The range maximum value.</value>
        T Maximum { get; }
    }

    /// <summary>
    /// Thresholds interface.
    /// </summary>
    public interface IThresholds
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        ThresholdFiberType? Name { get; set; }
    }

    /// <summary>
    /// CD thresholds interface.
    /// </summary>
    public interface ICDThresholds
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        ThresholdFiberType? Name { get; set; }

        /// <summary>
        /// Gets or sets the lambda max.
        /// </summary>
        /// <value>The lambda max.</value>
        double? LambdaZeroMax { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [lambda max enabled].
        /// </summary>
        /// <value><c>true</c> if [lambda max enabled]; otherwise, <c>false</c>.</value>
        bool? LambdaZeroMaxEnabled { get; set; }       

        /// <summary>
        /// Gets or sets the lambda min.
        /// </summary>
        /// <value>The lambda min.</value>
        double? LambdaZeroMin { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [lambda min enabled].
        /// </summary>
        /// <value><c>true</c> if [lambda min enabled]; otherwise, <c>false</c>.</value>
        bool? LambdaZeroMinEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [use as standard].
        /// </summary>
        /// <value><c>true</c> if [use as standard]; otherwise, <c>false</c>.</value>
        bool? Standard { get; set; }
    }

    /// <summary>
    /// PMD thresholds interface.
    /// </summary>
    public interface IPmdThresholds
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        ThresholdFiberType? Name { get; set; }

        /// <summary>
        /// Gets or sets the PMD coefficient max.
        /// </summary>
        /// <value>The PMD coefficient max.</value>
        double? PmdCoefficientMax { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [pmd coefficient max enabled].
        /// </summary>
        /// <value><c>true</c> if [pmd coefficient max enabled]; otherwise, <c>false</c>.</value>
        bool? PmdCoefficientMaxEnabled { get; set; }

        /// <summary>
        /// Gets or sets the total PMD max.
        /// </summary>
        /// <value>The total PMD max.</value>
        double? PmdMax { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [total PMD max enabled].
        /// </summary>
        /// <value><c>true</c> if [total PMD max enabled]; otherwise, <c>false</c>.</value>
        bool? PmdMaxEnabled { get; set; }
    }
}

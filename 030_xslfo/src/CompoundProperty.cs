/// <summary>
/// Marks a property made of components (minimum, optimum, maximum, conditionality and the like).
/// </summary>
internal interface CompoundProperty {
}

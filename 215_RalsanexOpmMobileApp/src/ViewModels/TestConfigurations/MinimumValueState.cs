/*
 * Mirror of MaximumValueState for the lower bound. It raises a validation error when the active
 * minimum exceeds the active maximum. CombineWithMaximum has to link the partner before the first
 * Validate.
 */
namespace Ralsanex.Opm.MobileApp.ViewModels.TestConfigurations
{
    public class MinimumValueState : ValueState
    {
        private MaximumValueState _maximumValueState;

        public MinimumValueState(double? value, double defaultValue, double minimumValue, double maximumValue, System.Action onUpdateAction):
            base(value, defaultValue, minimumValue, maximumValue, onUpdateAction)
        { }

        public void CombineWithMaximum(MaximumValueState maximum)
        {
            _maximumValueState = maximum;
        }

        public void UpdateHasValidationError()
        {
            // Example: min 5 and max 3, both active, give true. If the max is inactive, or either
            // value is null, the result is false.
            HasValidationError = IsActive && _maximumValueState.IsActive 
                && ParsedValue() > _maximumValueState.ParsedValue();
        }

        protected override void Validate()
        {
            base.Validate();
            // Clamping in the base runs first, so both flags compare the clamped values.
            UpdateHasValidationError();
            _maximumValueState.UpdateHasValidationError();
        }
    }
}

using System;
using Ralsanex.Otdr.Complete;

namespace Ralsanex.Otdr.Simulation.Generator.Reversers
{
    /// <summary>
    /// Mirrors an element end for end. Works on a clone, so the input element is left unchanged.
    /// </summary>
    internal class PositionReverser : IOpticalElementReverser
    {
        #region METHODS
        /// <summary>
        /// Reverses a optical element.
        /// </summary>
        /// <param name="opticalElement">Optical element to be reversed.</param>
        /// <exception cref="ArgumentNullException">When the optical element to reverse is null.</exception>
        /// <returns>The optical element reversed.</returns>
        public OpticalElement Reverse(OpticalElement opticalElement)
        {
            ParameterSanitizing(opticalElement);
            OpticalElement reversedOpticalElement = (OpticalElement)opticalElement.Clone();
            ReversePhysicalEvents(reversedOpticalElement);
            // Events are sorted after reversal because mirroring puts their positions in the
            // opposite order.
            reversedOpticalElement.PhysicalEvents.Sort();
            reversedOpticalElement.ReversePortMappings();
            return reversedOpticalElement;
        }
        #endregion

        #region HELPERS
        /// <summary>
        /// Reverse the position of physical events
        /// </summary>
        /// <param name="opticalElement">Optical element to assign reversed physical event.</param>
        private void ReversePhysicalEvents(OpticalElement opticalElement)
        {
            double? zeroPosition = null;

            foreach (var physicalEvent in opticalElement.PhysicalEvents)
            {
                var currentPosition = physicalEvent.Position;
                // Each position is mirrored across the element length. For example, with a length
                // of 10, an event at 2 moves to 8. A missing length counts as 0, which gives
                // negative positions.
                physicalEvent.Position = opticalElement.Length.GetValueOrDefault() - currentPosition;

                // An infinite loss is reset to 0 at its mirrored position. Its original position
                // is remembered, and only the last such event is kept.
                if (physicalEvent.Loss != null && double.IsInfinity(physicalEvent.Loss.Value))
                {
                    zeroPosition = currentPosition;
                    physicalEvent.Loss = 0.00;
                }
            }

            // If no event sits at the remembered position, an infinite-loss event is added there,
            // which keeps the break at its original place along the element.
            if (zeroPosition.HasValue)
            {
                var foundZeroEvent = false;
                foreach (var physicalEvent in opticalElement.PhysicalEvents)
                {
                    if (physicalEvent.Position == zeroPosition && zeroPosition.HasValue)
                    {
                        foundZeroEvent = true;
                        break;
                    }
                }

                if (!foundZeroEvent)
                {
                    opticalElement.PhysicalEvents.Add(new OpticalElement.PhysicalEvent
                    {
                        Position = zeroPosition.Value,
                        Loss = Double.PositiveInfinity
                    });
                }
            }
        }

        /// <summary>
        /// Checks the sanity of the parameter passed to the 
        /// Reverse method.
        /// </summary>
        /// <param name="opticalElement">Optical element to be reversed.</param>
        /// <exception cref="ArgumentNullException">When the optical element to reverse is null.</exception>
        private void ParameterSanitizing(OpticalElement opticalElement)
        {
            if (opticalElement == null)
            {
                throw new ArgumentNullException("opticalElement", "OPTICAL LINK GENERATOR: The optical element to reverse cannot be null.");
            }
        }
        #endregion
    }
}

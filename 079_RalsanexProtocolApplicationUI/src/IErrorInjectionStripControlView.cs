using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// ErrorInjectionStripControlView
    /// </summary>
    public interface IErrorInjectionStripControlView : IApplicationViewContent
    {
        #region Properties
        
        /// <summary>
        /// Button Inject List View Item
        /// </summary>
        IButtonViewItem ButtonInjectListViewItem { get; }

        /// <summary>
        /// Button Continuous Injection Button
        /// </summary>
        IBooleanViewItem ContinuousInjectionButton { get; }

        /// <summary>
        /// Button Expand List View Item
        /// </summary>
        IButtonViewItem ButtonExpandListViewItem { get; }

        /// <summary>
        /// Set Continuous Injection For List View Item When True
        /// </summary>
        bool ContinuousInjectionMode { set; }

        /// <summary>
        /// Error Description ListView Item
        /// </summary>
        ITextViewItem ErrorDescriptionListViewItem { get; }

        /// <summary>
        /// Control's Bounds
        /// </summary>
        System.Drawing.Rectangle Bounds{ get; }

        /// <summary>
        /// Control's Screen Location
        /// </summary>
        System.Drawing.Point ScreenAbsoluteLocation { get; }

        /// <summary>
        /// Sets the direction of the arrow on the expand button
        /// </summary>
        System.Windows.Forms.ArrowDirection ExpandButtonArrowDirection { set; }

        #endregion


        #region Methods

        /// <summary>
        /// Start Injection Animation
        /// </summary>
        void StartInjectionAnimation();

        /// <summary>
        /// Stop Injection Animation
        /// </summary>
        void StopInjectionAnimation();

        /// <summary>
        /// Start injection animtion when user has selected for continuos mode
        /// </summary>
        void StartInjectionAnimationContinuous();

        #endregion


    }//eo Interface: IErrorInjectionStripControlView

}

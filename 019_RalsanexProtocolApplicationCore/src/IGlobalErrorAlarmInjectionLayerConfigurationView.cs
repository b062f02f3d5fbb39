/*
 * View contract for configuring global error and alarm injection on a layer. The presenter pushes
 * the injection mode in and reads paired list and label items for mode, type, error or alarm
 * defect, amount and rate.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;





namespace Ralsanex.Protocol.Application.Core

{
    public interface IGlobalErrorAlarmInjectionLayerConfigurationView

        : IApplicationViewContent

    {

        /// <summary>
        /// Set-only, so the presenter can push a mode into the view but cannot read it back through
        /// this interface.
        /// </summary>
        GlobalInjectionMode InjectionMode { set; }



        IListViewItem ModeViewItem { get; }



        ITextViewItem ModeLabelViewItem { get; }



        IListViewItem TypeViewItem { get; }



        ITextViewItem TypeLabelViewItem { get; }





        IListViewItem ErrorDefectViewItem { get; }



        IListViewItem AlarmDefectViewItem { get; }



        ITextViewItem DefectLabelViewItem { get; }



        ITextViewItem AmountRateLabelViewItem { get; }



        ITextViewItem AmountViewItem { get; }



        ITextViewItem RateViewItem { get; }

    }

}

/*
 * Shows a diagram of a transmit pointer-adjustment sequence and exposes the surrounding input
 * controls as view items. Three setter-only inputs pick the diagram bitmap: the sequence id, the
 * periodic flag and the init-cool flag. Each setter reruns SelectPointerBitmap, which reads all
 * three, so the last assignment decides the image whatever order they arrive in. The picture box's
 * Paint handler then draws centred ribbon captions over the bitmap. The view-item properties are
 * only non-null between OnWrapControlsInViewItems and OnUnwrapControlsFromViewItems, so callers
 * must use them within that window.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using ApplicationResources = Ralsanex.Protocol.Application.Core.Properties.LanguageResources;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public partial class PointerAdjustControlTxSequenceGraphAppControl : ApplicationControl, IPointerAdjustControlTxSequenceGraphView
    {
        #region Fields

        /// <summary>
        /// Centred on both axes and shared by both ribbon-label methods. It is created once in the
        /// constructor and disposed in Dispose, so it must not be disposed anywhere else while
        /// painting can still happen.
        /// </summary>
        private readonly StringFormat m_stringFormatCentered;

        /// <summary>
        /// Backing fields for the three setter-only inputs. They are read by the bitmap selection
        /// and by the Paint handler.
        /// </summary>
        private PointerSequenceId m_pointerSequenceId;
        private bool m_sequenceIsPeriodic;
        private bool m_sequenceUsesInitCool;

        #endregion

        #region Constructors, Destructor, etc.

        public PointerAdjustControlTxSequenceGraphAppControl()
        {
            // Must run before LoadStrings, which writes Text on the child controls that
            // InitializeComponent creates.
            InitializeComponent();
            LoadStrings();
            m_stringFormatCentered = new StringFormat();
            m_stringFormatCentered.LineAlignment = StringAlignment.Center;
            m_stringFormatCentered.Alignment = StringAlignment.Center;
        }

        /// <summary>
        /// Wraps each designer control in a view item made by the supplied factory. Nineteen
        /// controls are wrapped, and the matching properties stay null until this runs.
        /// </summary>
        protected override void OnWrapControlsInViewItems(Application.UI.IApplicationUIFactory applicationUIFactory)
        {
            PointerSequenceTypeListViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbSequence);
            IncrementDecrementListViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbIncrementDecrement);
            T1ViewItem = applicationUIFactory.CreateXTextViewItem(m_tbT1);
            T2ViewItem = applicationUIFactory.CreateXTextViewItem(m_tbT2);
            T3ViewItem = applicationUIFactory.CreateXTextViewItem(m_tbT3);
            T4ViewItem = applicationUIFactory.CreateXTextViewItem(m_tbT4);
            T5ViewItem = applicationUIFactory.CreateXTextViewItem(m_tbT5);
            T6ViewItem = applicationUIFactory.CreateXTextViewItem(m_tbT6);
            T1LabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblT1);
            T2LabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblT2);
            T3LabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblT3);
            T4LabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblT4);
            T5LabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblT5);
            T6LabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblT6);
            StatusViewItem = applicationUIFactory.CreateXTextViewItem(m_tbStatus);
            PointerValueViewItem = applicationUIFactory.CreateXTextViewItem(m_tbPointerValue);
            PointerSequenceOnOffViewItem = applicationUIFactory.CreateXLedButtonBooleanViewItem(m_btnSequence);
            InitCoolOnOffViewItem = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_chkInitCool);
            PeriodicOnOffViewItem = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_chkPeriodic);
        }

        /// <summary>
        /// Nulls the same nineteen properties set in OnWrapControlsInViewItems. Any caller still
        /// holding the view items must stop using them after this.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            PointerSequenceTypeListViewItem = null;
            IncrementDecrementListViewItem = null;
            T1ViewItem = null;
            T2ViewItem = null;
            T3ViewItem = null;
            T4ViewItem = null;
            T5ViewItem = null;
            T6ViewItem = null;
            T1LabelViewItem = null;
            T2LabelViewItem = null;
            T3LabelViewItem = null;
            T4LabelViewItem = null;
            T5LabelViewItem = null;
            T6LabelViewItem = null;
            StatusViewItem = null;
            PointerValueViewItem = null;
            PointerSequenceOnOffViewItem = null;
            InitCoolOnOffViewItem = null;
            PeriodicOnOffViewItem = null;
        }

        #endregion

        #region Attributes

        /// <summary>
        /// The getter is private, so outside code can only push a value in. Every set reselects the
        /// bitmap at once, even if the periodic and init-cool flags are still about to change.
        /// </summary>
        public PointerSequenceId PointerSequenceId {private get { return m_pointerSequenceId; } set { m_pointerSequenceId = value; SelectPointerBitmap(); } }

        /// <summary>
        /// Selects between the periodic bitmap families and the single-shot bitmaps, and also
        /// decides whether Paint draws any ribbon captions.
        /// </summary>
        public bool SequenceIsPeriodic { private get { return m_sequenceIsPeriodic; } set { m_sequenceIsPeriodic = value; SelectPointerBitmap(); } }

        /// <summary>
        /// Only matters when SequenceIsPeriodic is true: both the bitmap choice and the three-part
        /// ribbon depend on the two flags together.
        /// </summary>
        public bool SequenceUsesInitCool { private get { return m_sequenceUsesInitCool; } set { m_sequenceUsesInitCool = value; SelectPointerBitmap(); } }

        public IListViewItem PointerSequenceTypeListViewItem { get; private set; }

        public IListViewItem IncrementDecrementListViewItem { get; private set; }

        public ITextViewItem T1ViewItem { get; private set; }

        public ITextViewItem T2ViewItem { get; private set; }
    
        public ITextViewItem T3ViewItem { get; private set; }

        public ITextViewItem T4ViewItem { get; private set; }

        public ITextViewItem T5ViewItem { get; private set; }

        public ITextViewItem T6ViewItem { get; private set; }

        public ITextViewItem T1LabelViewItem { get; private set; }

        public ITextViewItem T2LabelViewItem { get; private set; }
        
        public ITextViewItem T3LabelViewItem { get; private set; }

        public ITextViewItem T4LabelViewItem { get; private set; }

        public ITextViewItem T5LabelViewItem { get; private set; }

        public ITextViewItem T6LabelViewItem { get; private set; }

        public ITextViewItem StatusViewItem { get; private set; }

        public ITextViewItem PointerValueViewItem { get; private set; }

        public IBooleanViewItem PointerSequenceOnOffViewItem { get; private set; }

        public IBooleanViewItem InitCoolOnOffViewItem { get; private set; }

        public IBooleanViewItem PeriodicOnOffViewItem { get; private set; }

        /// <summary>
        /// Write-only: it goes straight to the title label and is never read back.
        /// </summary>
        public string SequenceTitleText { set { m_lblSequence.Text = value; } }

        /// <summary>
        /// Shows or hides the red warning label and the lock picture together, so the two never
        /// disagree.
        /// </summary>
        public bool IsPortFrequencyOffsetActive
        {
            set
            {
                m_lblPortFreqOffsetActive.Visible = value;
                m_picLocked.Visible = value;
            }
        }

        #endregion

        #region View Event Handler

        /// <summary>
        /// Draws the captions on top of the bitmap the picture box has already rendered, so they
        /// sit over the image.
        /// </summary>
        void m_picSequence_Paint(object sender, PaintEventArgs e)
        {
            // A null image arises, for example, after PointerSequenceId.None clears it. With no
            // diagram there is nothing to caption.
            if (m_picSequence.Image == null)
            {
                return;
            }

            // Periodic with init-cool draws three captions for any sequence id. Periodic alone
            // draws one caption unless the id is in the exclusion list. For example,
            // Periodic873WithAdd gets the "sequence" caption but Periodic873 gets none.
            // Non-periodic sequences are never captioned.
            if (SequenceIsPeriodic && SequenceUsesInitCool)
            {
                ApplyICSRibbonLabels(e.Graphics);
            }
            else if (SequenceIsPeriodic)
            {
                if (!SequenceLabelCannotBeApplied())
                {
                    ApplySequenceRibbonLabels(e.Graphics);
                }
            }
        }

        /// <summary>
        /// Returns true for six sequence ids. It is consulted only in the periodic case without
        /// init-cool, where those ids get no caption.
        /// </summary>
        private bool SequenceLabelCannotBeApplied()
        {
            return (PointerSequenceId == PointerSequenceId.SinglePointerAdjustment) ||
                   (PointerSequenceId == PointerSequenceId.PhaseTransient) ||
                   (PointerSequenceId == PointerSequenceId.PeriodicContinuous) ||
                   (PointerSequenceId == PointerSequenceId.BurstPointerAdjustment) ||
                   (PointerSequenceId == PointerSequenceId.Periodic873) ||
                   (PointerSequenceId == PointerSequenceId.Periodic261);

        }
        #endregion

        #region IDisposable Implementation
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container exists only if the designer added components, hence the
            // null check.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The string format is released only on the managed path. It is always created in the
            // constructor, so no null check is needed here.
            if (disposing)
            {
                m_stringFormatCentered.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Localizable strings

        /// <summary>
        /// Replaces the designer's placeholder texts with localized resources. Each time label
        /// combines a name with a unit suffix: T1, T2, T5 and T6 are in seconds, T3 and T4 in
        /// milliseconds. For example, T3 produces "&lt;PtrAdjT3&gt; (&lt;UnitMs&gt;)".
        /// </summary>
        private void LoadStrings()
        {
            m_chkInitCool.Text = LanguageResources.PtrAdjInitCool;
            m_chkPeriodic.Text = LanguageResources.PtrAdjPeriodic;
            m_tbStatus.Text = LanguageResources.PtrAdjSequenceStatus;
            m_tbPointerValue.Text = LanguageResources.PtrAdjCurrentValue;
            m_btnSequence.Text = LanguageResources.PtrAdjSequence;
            // The "{0} ({1})" pattern gives the name followed by the unit in parentheses. It is
            // repeated for all six time labels.
            m_lblT1.Text = String.Format("{0} ({1})", LanguageResources.PtrAdjT1, ApplicationResources.UnitS);
            m_lblT2.Text = String.Format("{0} ({1})", LanguageResources.PtrAdjT2, ApplicationResources.UnitS);
            m_lblT3.Text = String.Format("{0} ({1})", LanguageResources.PtrAdjT3, ApplicationResources.UnitMs);
            m_lblT4.Text = String.Format("{0} ({1})", LanguageResources.PtrAdjT4, ApplicationResources.UnitMs);
            m_lblT5.Text = String.Format("{0} ({1})", LanguageResources.PtrAdjT5, ApplicationResources.UnitS);
            m_lblT6.Text = String.Format("{0} ({1})", LanguageResources.PtrAdjT6, ApplicationResources.UnitS);
            m_lblPortFreqOffsetActive.Text = LanguageResources.PtrAdjFrequencyOffsetActive;
        }

        #endregion

        /// <summary>
        /// Dispatches on the sequence id to one helper per id. Each helper chooses among up to
        /// three bitmap families: ICS_ for periodic with init-cool, Sequence_ for periodic alone,
        /// and an unprefixed bitmap for non-periodic. None clears the image, which also makes Paint
        /// skip the captions. Any id not listed falls to default and leaves the current image
        /// unchanged.
        /// </summary>
        private void SelectPointerBitmap()
        {
            switch (PointerSequenceId)
            {
                case PointerSequenceId.RegularPointerPlusDouble:
                    SetImageForRegularPointerPlusDouble();
                    break;
                case PointerSequenceId.RegularPointerPlusMissing:
                    SetImageForRegularPointerPlusMissing();
                    break;
                case PointerSequenceId.Periodic873:
                    SetImageForPeriodic873();
                    break;
                case PointerSequenceId.Periodic873WithAdd:
                    SetImageForPeriodic873WithAdd();
                    break;
                case PointerSequenceId.Periodic873WithCancel:
                    SetImageForPeriodic873WithCancel();
                    break;
                case PointerSequenceId.SinglePointerOppositePolarity:
                    SetImageForSinglePointerOppositePolarity();
                    break;
                case PointerSequenceId.DoublePointerOppositePolarity:
                    SetImageForDoublePointerOppositePolarity();
                    break;
                case PointerSequenceId.SinglePointerAdjustment:
                    SetImageForSinglePointerAdjustment();
                    break;
                case PointerSequenceId.BurstPointerAdjustment:
                    SetImageForBurstPointerAdjustment();
                    break;
                case PointerSequenceId.PhaseTransient:
                    SetImageForPhaseTransient();
                    break;
                case PointerSequenceId.PeriodicContinuous:
                    SetImageForPeriodicContinuous();
                    break;
                case PointerSequenceId.PeriodicContinuousWithAdd:
                    SetImageForPeriodicContinuousWithAdd();
                    break;
                case PointerSequenceId.PeriodicContinuousWithCancel:
                    SetImageForPeriodicContinuousWithCancel();
                    break;
                case PointerSequenceId.Periodic261:
                    SetImageForPeriodic261();
                    break;
                case PointerSequenceId.Periodic261WithAdd:
                    SetImageForPeriodic261WithAdd();
                    break;
                case PointerSequenceId.Periodic261WithCancel:
                    SetImageForPeriodic261WithCancel();
                    break;
                case PointerSequenceId.None:
                    m_picSequence.Image = null;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// One of the four ids that has an unprefixed non-periodic bitmap; the other three are
        /// RegularPointerPlusDouble, RegularPointerPlusMissing and DoublePointerOppositePolarity.
        /// The remaining twelve helpers set an image only when periodic.
        /// </summary>
        private void SetImageForSinglePointerOppositePolarity()
        {
            if (SequenceIsPeriodic)
            {
                m_picSequence.Image = SequenceUsesInitCool ? Resources.ICS_SingleOppositePolarity : Resources.Sequence_SingleOppositePolarity;
            }
            else
            {
                m_picSequence.Image = Resources.SingleOppositePolarity;
            }
        }

        /// <summary>
        /// Same three-way choice as the opposite-polarity helper: periodic picks ICS_ or Sequence_
        /// depending on init-cool, and non-periodic picks the unprefixed bitmap.
        /// </summary>
        private void SetImageForRegularPointerPlusDouble()
        {
            if (SequenceIsPeriodic)
            {                
                m_picSequence.Image = SequenceUsesInitCool ? Resources.ICS_SinglePlusOneDouble : Resources.Sequence_SinglePlusOneDouble;
            }
            else
            {
                m_picSequence.Image = Resources.SinglePlusOneDouble;
            }
        }

        private void SetImageForRegularPointerPlusMissing()
        {
            if (SequenceIsPeriodic)
            {
                m_picSequence.Image = SequenceUsesInitCool ? Resources.ICS_SinglePlusOneMissing : Resources.Sequence_SinglePlusOneMissing;
            }
            else
            {
                m_picSequence.Image = Resources.SinglePlusOneMissing;
            }
        }

        private void SetImageForDoublePointerOppositePolarity()
        {
            if (SequenceIsPeriodic)
            {
                m_picSequence.Image = SequenceUsesInitCool ? Resources.ICS_DoubleOppositePolarity : Resources.Sequence_DoubleOppositePolarity;
            }
            else
            {
                m_picSequence.Image = Resources.DoubleOppositePolarity;
            }
        }

        /// <summary>
        /// There is no else branch, so with SequenceIsPeriodic false the picture box keeps whatever
        /// image it showed before this call. All twelve periodic-only helpers behave this way.
        /// </summary>
        private void SetImageForPeriodic873()
        {
            if (SequenceIsPeriodic)
            {
                m_picSequence.Image = SequenceUsesInitCool ? Resources.ICS_87_3_Pattern : Resources.Sequence_87_3_Pattern;
            }
        }

        private void SetImageForPeriodic873WithAdd()
        {
            if (SequenceIsPeriodic)
            {
                m_picSequence.Image = SequenceUsesInitCool ? Resources.ICS_87_3_withAddPosition : Resources.Sequence_87_3_withAddPosition;
            }
        }

        private void SetImageForPeriodic873WithCancel()
        {
            if (SequenceIsPeriodic)
            {
                m_picSequence.Image = SequenceUsesInitCool ? Resources.ICS_87_3_WithCancelPosition : Resources.Sequence_87_3_WithCancelPosition;
            }
        }

        /// <summary>
        /// SinglePointerAdjustment is in the caption exclusion list, so its Sequence_ bitmap is
        /// shown without a caption. Its ICS_ bitmap still gets the three-part ribbon.
        /// </summary>
        private void SetImageForSinglePointerAdjustment()
        {
            if (SequenceIsPeriodic)
            {
                m_picSequence.Image = SequenceUsesInitCool ? Resources.ICS_SinglePointer : Resources.Sequence_SinglePointer;
            }
        }

        private void SetImageForBurstPointerAdjustment()
        {
            if (SequenceIsPeriodic)
            {
                m_picSequence.Image = SequenceUsesInitCool ? Resources.ICS_BurstPointer : Resources.Sequence_BurstPointer;
            }
        }

        private void SetImageForPhaseTransient()
        {
            if (SequenceIsPeriodic)
            {
                m_picSequence.Image = SequenceUsesInitCool ? Resources.ICS_PhaseTransient : Resources.Sequence_PhaseTransient;
            }
        }

        /// <summary>
        /// PeriodicContinuous is excluded from captions, while its WithAdd and WithCancel variants
        /// below are not. The same split applies to the 87-3 and 26-1 families.
        /// </summary>
        private void SetImageForPeriodicContinuous()
        {
            if (SequenceIsPeriodic)
            {
                m_picSequence.Image = SequenceUsesInitCool ? Resources.ICS_PeriodicPointerAdjustment : Resources.Sequence_PeriodicPointerAdjustment;
            }
        }

        private void SetImageForPeriodicContinuousWithAdd()
        {
            if (SequenceIsPeriodic)
            {
                m_picSequence.Image = SequenceUsesInitCool ? Resources.ICS_PeriodicPointerAdjustmentwithAdd : Resources.Sequence_PeriodicPointerAdjustmentwithAdd;
            }
        }

        private void SetImageForPeriodicContinuousWithCancel()
        {
            if (SequenceIsPeriodic)
            {
                m_picSequence.Image = SequenceUsesInitCool ? Resources.ICS_PeriodicPointerAdjustmentWithCancel : Resources.Sequence_PeriodicPointerAdjustmentWithCancel;
            }
        }

        /// <summary>
        /// Like Periodic873, plain Periodic261 is in the exclusion list, but its WithAdd and
        /// WithCancel variants are captioned when periodic without init-cool.
        /// </summary>
        private void SetImageForPeriodic261()
        {
            if (SequenceIsPeriodic)
            {
                m_picSequence.Image = SequenceUsesInitCool ? Resources.ICS_26_1_Pattern : Resources.Sequence_26_1_Pattern;
            }
        }

        private void SetImageForPeriodic261WithAdd()
        {
            if (SequenceIsPeriodic)
            {
                m_picSequence.Image = SequenceUsesInitCool ? Resources.ICS_26_1_withAddPosition : Resources.Sequence_26_1_withAddPosition;
            }
        }

        private void SetImageForPeriodic261WithCancel()
        {
            if (SequenceIsPeriodic)
            {
                m_picSequence.Image = SequenceUsesInitCool ? Resources.ICS_26_1_PatternWithCancel : Resources.Sequence_26_1_PatternWithCancel;
            }
        }
        
        /// <summary>
        /// The three rectangles sit side by side at x 7 to 133, 133 to 217 and 217 to 427. Their
        /// widths, 126 + 84 + 210, add up to 420, the same span as the single ribbon rectangle.
        /// These are fixed pixel positions in the picture box's client area and do not follow the
        /// image or control size.
        /// </summary>
        private void ApplyICSRibbonLabels(Graphics g)
        {
            Rectangle rInit = new Rectangle(7, 3, 126, 17);
            Rectangle rCool = new Rectangle(133, 3, 84, 17);
            Rectangle rSequ = new Rectangle(217, 3, 210, 17);

            // Anti-aliasing is set on the Graphics passed in by Paint, so it affects only this
            // paint pass.
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.DrawString(LanguageResources.PtrAdjRibbonInitialization, RalsanexFont.Tahoma8Regular, Brushes.Black, rInit, m_stringFormatCentered);
            g.DrawString(LanguageResources.PtrAdjRibbonCooldown, RalsanexFont.Tahoma8Regular, Brushes.Black, rCool, m_stringFormatCentered);
            g.DrawString(LanguageResources.PtrAdjRibbonSequence, RalsanexFont.Tahoma8Regular, Brushes.Black, rSequ, m_stringFormatCentered);
        }

        /// <summary>
        /// One caption centred across the full 420-pixel span starting at x 7. It sits one pixel
        /// higher (y 2) than the three-part ribbon's y 3.
        /// </summary>
        private void ApplySequenceRibbonLabels(Graphics g)
        {
            Rectangle rSequ = new Rectangle(7, 2, 420, 17);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.DrawString(LanguageResources.PtrAdjRibbonSequence, RalsanexFont.Tahoma8Regular, Brushes.Black, rSequ, m_stringFormatCentered);
        }
    }
}

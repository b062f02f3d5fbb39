/*
 * Combines a main link element and its sub elements into one horizontal row control. Each
 * constructor calls SetMergedElements, which builds one child LinkElementControl per element
 * through LinkElementBuilder and LinkELementBuildDirector, lays them out left to right and records
 * them in linkElementControls. Child events are re-raised from this control, and Selected,
 * DistanceUnit, VerdictPainter and Design are passed on to the children, so callers can treat the
 * group as a single element.
 */
using Ralsanex.Kernos;
using Ralsanex.FastReporter.LinkViewData;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System;

namespace Ralsanex.Olm.UI.LinkView
{
    internal class MargedLinkElementControl : LinkElementControl
    {
        /// <summary>
        /// Children in layout order, main element first and then the sub elements; used by Design,
        /// the overridden properties and SendBack.
        /// </summary>
        private readonly List<LinkElementControl> linkElementControls;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Passed to every child builder; only the constructor that takes showPosition changes it
        /// from true.
        /// </summary>
        private readonly bool displayElementPosition = true;
        #region Public Event

        public override event EventHandler<LinkElementEventArgs> LinkedElementSelected;
        public override event EventHandler<LinkElementScrollEventArgs> LinkElementScrolling;
        public override event EventHandler<LinkElementScrollEventArgs> LinkElementScrollingCompleted;

        #endregion



        public MargedLinkElementControl
        (
            Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementList elements
            , Unit distanceUnit
            , bool isAllLinkElementsReverted
        ) : base(elements, distanceUnit, isAllLinkElementsReverted)
        {
            InitializeComponent();
            linkElementControls = new List<LinkElementControl>();

            SetMergedElements();
        }

        public MargedLinkElementControl
        (
            Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementList elements
            , bool selected
            , Unit distanceUnit, 
            Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementLinkedList elementsLinkedList
            , bool showPosition
            , bool isAllLinkElementsReverted
            , bool showElementNumber
        )
            : base
                (elements, selected, distanceUnit, showPosition
                    , isAllLinkElementsReverted, showElementNumber)
        {
            InitializeComponent();
            linkElementControls = new List<LinkElementControl>();
            // Set before SetMergedElements because the builders read it.
            displayElementPosition = showPosition;
            SetMergedElements();
        }

        public MargedLinkElementControl
        (
            Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementList elements
            , IDiagnosed diagnosedPainter
            , IPosition positionPainter
            , IVerdict verdictPainter
            , IZOrder zOrderPainter
            , Unit distanceUnit
            , bool isAllLinkElementsReverted
        )
            : base(elements, diagnosedPainter, positionPainter, verdictPainter, zOrderPainter, distanceUnit, isAllLinkElementsReverted)
        {
            InitializeComponent();
            linkElementControls = new List<LinkElementControl>();

            SetMergedElements();
        }

        /// <summary>
        /// Builds the row: the main element from the full Elements list at x 0, marked Left, then
        /// each sub element of Elements[0] as its own single-element control placed at the running
        /// width. A 45 pixel main element followed by two 45 pixel subs puts the subs at x 45 and
        /// 90 and leaves Width at 135. The last sub is marked Right and the rest None.
        /// </summary>
        private void SetMergedElements()
        {
            var builder = new LinkElementBuilder(this.Elements, this.Selected, this.DistanceUnit, this.displayElementPosition, this.IsAllLinkElementsReverted, this.ShowElementNumber);

            var linkElementController = new LinkELementBuildDirector();

            linkElementController.Construct(builder);

            LinkElementControl mainLinkElement = builder.GetLinkElement();

            this.linkElementControls.Add(mainLinkElement);

            // Width starts at the main element's width and grows as each sub element is added.
            this.Width = mainLinkElement.Width;

            this.Controls.Add(mainLinkElement);
            mainLinkElement.Location = new Point(0, 0);

            mainLinkElement.MergedPosition = Ralsanex.FastReporter.LinkViewData.LinkViewData.Direction.Left;
            mainLinkElement.BringToFront();
            RegisterLinkElementEvents(mainLinkElement);

            foreach (var subElement in this.Elements[0].SubElements)
            {
                // Wraps the sub element in its own list so the builder makes a standalone control
                // for it.
                var singleElment = new Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementList(subElement.Element);
                //Connect Splitter ration to element
                subElement.SplitterRatio = this.Elements[0].SplitterRatio;
                var builderSub = new LinkElementBuilder
                    (
                        singleElment, this.Selected, this.DistanceUnit, this.displayElementPosition, this.IsAllLinkElementsReverted, this.ShowElementNumber
                    );

                linkElementController.Construct(builderSub);

                LinkElementControl linkElement = builderSub.GetLinkElement();


                this.linkElementControls.Add(linkElement);

                this.Controls.Add(linkElement);
                linkElement.Location = new Point(this.Width, 0);
                this.Width += linkElement.Width;

                linkElement.BringToFront();

                // The sub element whose Index equals the last position closes the group on the
                // right; the others are middle pieces with no side edge.
                if (subElement.Index == this.Elements[0].SubElements.Count - 1)
                {
                    linkElement.MergedPosition = Ralsanex.FastReporter.LinkViewData.LinkViewData.Direction.Right;
                }
                else
                {
                    linkElement.MergedPosition = Ralsanex.FastReporter.LinkViewData.LinkViewData.Direction.None;
                }

                RegisterLinkElementEvents(linkElement);
            }
        }

        private void RegisterLinkElementEvents(LinkElementControl linkElement)
        {
            linkElement.LinkedElementSelected += this.LinkElement_LinkedElementSelected;
            linkElement.LinkElementScrolling += this.LinkElement_LinkElementScrolling;
            linkElement.LinkElementScrollingCompleted += this.LinkElement_LinkElementScrollingCompleted;
        }

        private void UpdateVerdictPainter(LinkElementControl linkElementControl)
        {
            linkElementControl.VerdictPainter = PainterPooling.AcquireReusablePainter<VerdictPainter>();
        }

        private void LinkElement_LinkElementScrollingCompleted(object sender, LinkElementScrollEventArgs e)
        {
            OnLinkElementScrollingCompleted(e);
        }

        private void LinkElement_LinkElementScrolling(object sender, LinkElementScrollEventArgs e)
        {
            OnLinkElementScrolling(e);
        }

        /// <summary>
        /// A selection on any child selects the whole merged control. Setting Selected also selects
        /// every child, and the raised event carries the full Elements list, not the child's data.
        /// The parent, when there is one, is focused first.
        /// </summary>
        private void LinkElement_LinkedElementSelected(object sender, LinkElementEventArgs e)
        {
            if (this.Parent != null) { this.Parent.Focus(); }
            this.Selected = true;
            OnLinkedElementSelected(new LinkElementEventArgs(Elements));

        }

        /// <summary>
        /// Re-raises with this control as the sender, so subscribers see the merged control rather
        /// than the child.
        /// </summary>
        protected override void OnLinkElementScrollingCompleted(LinkElementScrollEventArgs e)
        {
            if (LinkElementScrollingCompleted != null)
            {
                LinkElementScrollingCompleted(this, e);
            }
        }

        protected override void OnLinkElementScrolling(LinkElementScrollEventArgs e)
        {
            if (LinkElementScrolling != null)
            {
                LinkElementScrolling(this, e);
            }
        }

        protected override void OnLinkedElementSelected(LinkElementEventArgs linkedElementEventArgs)
        {
            if (LinkedElementSelected != null)
            {
                LinkedElementSelected(this, linkedElementEventArgs);
            }
        }

        /// <summary>
        /// Repaints the children in list order; this control draws nothing of its own.
        /// </summary>
        public override void Design()
        {
            foreach (var linkElementControl in linkElementControls)
            {
                linkElementControl.Design();
            }
        }

        /// <summary>
        /// The setter stores the value on the base, then copies it to every child.
        /// </summary>
        public override bool Selected
        {
            get
            {
                return base.Selected;
            }
            set
            {
                base.Selected = value;
                linkElementControls.ForEach(linkElementControl =>
                {
                        linkElementControl.Selected = value;
                });
            }
        }

        public override Unit DistanceUnit
        {
            get
            {
                return base.DistanceUnit;
            }
            set
            {
                base.DistanceUnit = value;
                linkElementControls.ForEach(linkElementControl =>
                {
                    linkElementControl.DistanceUnit = value;
                });
            }
        }

        /// <summary>
        /// Each child gets the pooled VerdictPainter from PainterPooling, not the value assigned
        /// here, so all children share one painter instance.
        /// </summary>
        public override IVerdict VerdictPainter
        {
            get
            {
                return base.VerdictPainter;
            }
            set
            {
                base.VerdictPainter = value;
                this.linkElementControls.ForEach(linkElementControl =>
                {
                    this.UpdateVerdictPainter(linkElementControl);
                });
            }
        }

        /// <summary>
        /// Walks Controls and brings forward only the LinkElementControl children.
        /// </summary>
        public void BringFront()
        {
            foreach (Control ctrl in Controls)
            {
                if (ctrl is LinkElementControl)
                {
                    ctrl.BringToFront();
                }
            }
        }

        /// <summary>
        /// Sends the children back in list order.
        /// </summary>
        public void SendBack()
        {
            foreach (var l in linkElementControls)
            {
                l.SendToBack();
            }
        }

        #region Designer Methods
        /// <summary>
        /// Releases components, which InitializeComponent creates, before the base dispose runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        }
        #endregion
    }
}

/*
 * Places a shared UI item's control in the sidebar. Applying a configuration stores its height,
 * top position and margin. Height and top go straight into the sidebar service if the control is
 * already registered there. Initializing sets the control's bounds from the stored values and
 * registers it, and uninitializing removes it. Subclasses read extra settings in
 * OnSideBarItemApplyConfiguration.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using System.Media;
using System.Drawing;

#endregion

namespace Ralsanex.Protocol.Application.UI
{
    public abstract class SideBarSharedUIItem<TItemConfiguration> : SharedUIItem<TItemConfiguration>
        where TItemConfiguration:SideBarItemConfiguration
    {
        #region Fields

        private int m_height;
        private int m_topPosition;
        private int m_margin;
        private readonly ISharedUILayoutServicesProvider m_servicesProvider;

        #endregion

        #region Properties

        private int Height
        {
            get { return m_height; }
            set
            {
                // An unchanged value skips the update. The service is touched only when it exists,
                // a control is set and the control has been added. Otherwise the value waits for
                // OnInitialize.
                if (m_height != value)
                {
                    m_height = value;
                    if ((null != m_servicesProvider.SideBarService) && (null != Control) && m_servicesProvider.SideBarService.Contains(Control))
                    {
                        m_servicesProvider.SideBarService.ControlAttributes[Control].Height = m_height;
                    }
                }
            }
        }

        private int TopPosition
        {
            get { return m_topPosition; }
            set
            {
                if (m_topPosition != value)
                {
                    m_topPosition = value;

                    if ((null != m_servicesProvider.SideBarService) && (null != Control) && m_servicesProvider.SideBarService.Contains(Control))
                    {
                        m_servicesProvider.SideBarService.ControlAttributes[Control].Top = m_topPosition;
                    }
                }
            }
        }

        private int Margin
        {
            get { return m_margin; }
            set
            {
                // Only stored. A new margin takes effect at the next OnInitialize.
                if (m_margin != value)
                {
                    m_margin = value;
                }
            }
        }

        #endregion

        #region Constructors

        protected SideBarSharedUIItem(ISharedUILayoutServicesProvider servicesProvider)
        {
            // A null provider is rejected up front because every sidebar call goes through it.
            Guard.ThrowIfParamNull(servicesProvider, "servicesProvider");

            m_servicesProvider = servicesProvider;
        }

        #endregion

        #region Overridden & Virtual Methods

        protected sealed override void OnApplyConfiguration(TItemConfiguration itemConfiguration)
        {
            Height = itemConfiguration.Height;
            TopPosition = itemConfiguration.TopPosition;
            Margin = itemConfiguration.Margin;

            // Runs after the three base values are stored, so the hook sees them already set.
            OnSideBarItemApplyConfiguration(itemConfiguration);
        }

        protected sealed override void OnInitialize()
        {
            // Needs a non-null SideBarService and Control. Example: a 200-pixel sidebar with
            // margin 4, top 10 and height 60 gives bounds (4, 10, 192, 60).
            Rectangle bounds = new Rectangle(Margin,
                TopPosition,
                m_servicesProvider.SideBarService.Size.Width - (Margin * 2),
                Height);

            Control.Bounds = bounds;

            m_servicesProvider.SideBarService.Add(Control, Control.Bounds);
        }

        protected sealed override void OnUnInitialize()
        {
            m_servicesProvider.SideBarService.Remove(Control);
        }

        protected virtual void OnSideBarItemApplyConfiguration(TItemConfiguration itemConfiguration)
        {
        }

        #endregion
    }
}

/*
 * Maintains one entry in a shared page folder and forwards every IPageFolderItemView property to
 * that entry. OnApplyConfiguration stores the name and priority, and OnInitialize then inserts or
 * appends the entry and routes its click action to OnClickEventHandler, which raises OnClick. The
 * entry's Tag holds a ViewID. When that view is already loaded, or is loaded later (OnViewLoaded),
 * the entry is selected while m_lockIndexChange is set. OnUnInitialize detaches the action,
 * removes the entry and drops the services, so the property setters only work between initialize
 * and uninitialize.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Protocol.Application.UI
{
    public class PageFolderItemSharedUIItem : SharedUIItem<PageFolderItemSharedUIItemConfiguration>, IPageFolderItemView
    {
        #region Event Subscribers
        /// <summary>
        /// Selects this entry when the view just loaded is the one stored in its Tag. Nothing
        /// happens before initialization, after uninitialization, or when the entry has been
        /// removed from the folder.
        /// </summary>
        public void OnViewLoaded(ViewID viewIDLoaded)
        {
            if (m_pageFolderItemService != null
                && m_pageFolderItemID != null
                && m_pageFolderItemService.Contains(m_pageFolderItemID))
            {
                var pageFolderItem = m_pageFolderItemService.GetPageFolderItem(m_pageFolderItemID);

                List<PageFolderItemID> lstItemIDs = m_pageFolderItemService.GetPageFolderItems();
                // IndexOf returns -1 if the ID is not in the list, which skips the selection.
                int iIndex = lstItemIDs.IndexOf(m_pageFolderItemID);
                if (iIndex >= 0)
                {
                    var viewID = pageFolderItem.Tag as ViewID;
                    // A null Tag, or a Tag that is not a ViewID, never matches. Matching uses the
                    // ViewID == operator.
                    if (viewID != null && viewID == viewIDLoaded)
                    {
                        // While the flag is set, OnClickEventHandler returns early. If changing
                        // SelectedIndex runs the entry's click action, OnClick is therefore not
                        // raised for this programmatic selection.
                        m_lockIndexChange = true;
                        m_pageFolderItemService.SelectedIndex = iIndex;
                        m_lockIndexChange = false;
                    }
                }
            }
        }
        #endregion // Event Subscribers

        #region Private members

        /// <summary>
        /// Kept for the object's whole life. The three service fields below are fetched from it on
        /// each OnInitialize.
        /// </summary>
        private readonly ISharedUILayoutServicesProvider m_servicesProvider;

        private IPageFolderBuilderService m_pageFolderBuilderService;
        private IPageFolderItemService m_pageFolderItemService;
        private IViewActivationService m_viewActivationService;

        private string InternalName { get; set; }
        private int PriorityIndex { get; set; }
        private string m_displayText;

        /// <summary>
        /// Set only around programmatic changes to SelectedIndex and read by OnClickEventHandler.
        /// </summary>
        private bool m_lockIndexChange;

        /// <summary>
        /// Identifies the entry in the page-folder services. Every forwarding setter and the
        /// uninitialize step look the entry up by this value.
        /// </summary>
        private PageFolderItemID m_pageFolderItemID;
        #endregion // Private members

        /// <summary>
        /// Raised when the page-folder item is clicked.
        /// </summary>
        public event EventHandler OnClick;

        #region Contructors
        public PageFolderItemSharedUIItem(ISharedUILayoutServicesProvider servicesProvider)
        {
            // A null provider throws here rather than later in OnInitialize.
            Guard.ThrowIfParamNull(servicesProvider, "servicesProvider");

            m_servicesProvider = servicesProvider;
        }
        #endregion // Contructors

        #region IPageFolderItemView Members
        public string DisplayText
        {
            get { return m_displayText; }
            set
            {
                m_displayText = value;
                // Every setter in this region follows the same pattern: it throws
                // ApplicationException unless the entry exists, and only then fetches the entry
                // and assigns the value to it.
                Guard.ThrowIfFalse(m_pageFolderItemService.Contains(m_pageFolderItemID), new ApplicationException("PageFolder should be created before setting the DisplayText"));
                IActionExecutingPageFolderItem pageFolderItem = m_pageFolderItemService.GetPageFolderItem(m_pageFolderItemID);
                pageFolderItem.Text = value;
            }
        }

        public Color BackColor
        {
            set
            {
                Guard.ThrowIfFalse(m_pageFolderItemService.Contains(m_pageFolderItemID), new ApplicationException("PageFolder should be created before setting the BackColor"));
                IActionExecutingPageFolderItem pageFolderItem = m_pageFolderItemService.GetPageFolderItem(m_pageFolderItemID);
                pageFolderItem.BackColor = value;
            }
        }

        public bool Enabled
        {
            set
            {
                Guard.ThrowIfFalse(m_pageFolderItemService.Contains(m_pageFolderItemID), new ApplicationException("PageFolder should be created before setting the Enabled"));
                IActionExecutingPageFolderItem pageFolderItem = m_pageFolderItemService.GetPageFolderItem(m_pageFolderItemID);
                pageFolderItem.Enabled = value;
            }
        }

        public Font Font
        {
            set
            {
                Guard.ThrowIfFalse(m_pageFolderItemService.Contains(m_pageFolderItemID), new ApplicationException("PageFolder should be created before setting the Font"));
                IActionExecutingPageFolderItem pageFolderItem = m_pageFolderItemService.GetPageFolderItem(m_pageFolderItemID);
                pageFolderItem.Font = value;
            }
        }

        public Color ForeColor
        {
            set
            {
                Guard.ThrowIfFalse(m_pageFolderItemService.Contains(m_pageFolderItemID), new ApplicationException("PageFolder should be created before setting the ForeColor"));
                IActionExecutingPageFolderItem pageFolderItem = m_pageFolderItemService.GetPageFolderItem(m_pageFolderItemID);
                pageFolderItem.ForeColor = value;
            }
        }

        public Color HoverBackColor1
        {
            set
            {
                Guard.ThrowIfFalse(m_pageFolderItemService.Contains(m_pageFolderItemID), new ApplicationException("PageFolder should be created before setting the HoverBackColor1"));
                IActionExecutingPageFolderItem pageFolderItem = m_pageFolderItemService.GetPageFolderItem(m_pageFolderItemID);
                pageFolderItem.HoverBackColor1 = value;
            }
        }

        public Color HoverBackColor2
        {
            set
            {
                Guard.ThrowIfFalse(m_pageFolderItemService.Contains(m_pageFolderItemID), new ApplicationException("PageFolder should be created before setting the HoverBackColor2"));
                IActionExecutingPageFolderItem pageFolderItem = m_pageFolderItemService.GetPageFolderItem(m_pageFolderItemID);
                pageFolderItem.HoverBackColor2 = value;
            }
        }

        public Image Image
        {
            set
            {
                Guard.ThrowIfFalse(m_pageFolderItemService.Contains(m_pageFolderItemID), new ApplicationException("PageFolder should be created before setting the Image"));
                IActionExecutingPageFolderItem pageFolderItem = m_pageFolderItemService.GetPageFolderItem(m_pageFolderItemID);
                pageFolderItem.Image = value;
            }
        }

        public ContentAlignment ImageAlign
        {
            set
            {
                Guard.ThrowIfFalse(m_pageFolderItemService.Contains(m_pageFolderItemID), new ApplicationException("PageFolder should be created before setting the ImageAlign"));
                IActionExecutingPageFolderItem pageFolderItem = m_pageFolderItemService.GetPageFolderItem(m_pageFolderItemID);
                pageFolderItem.ImageAlign = value;
            }
        }

        public Color SelectedBackColor1
        {
            set
            {
                // This maps to the entry's SelectedBackColor property, not to a property named
                // SelectedBackColor1.
                Guard.ThrowIfFalse(m_pageFolderItemService.Contains(m_pageFolderItemID), new ApplicationException("PageFolder should be created before setting the SelectedBackColor"));
                IActionExecutingPageFolderItem pageFolderItem = m_pageFolderItemService.GetPageFolderItem(m_pageFolderItemID);
                pageFolderItem.SelectedBackColor = value;
            }
        }

        public Color SelectedBackColor2
        {
            set
            {
                Guard.ThrowIfFalse(m_pageFolderItemService.Contains(m_pageFolderItemID), new ApplicationException("PageFolder should be created before setting the SelectedBackColor2"));
                IActionExecutingPageFolderItem pageFolderItem = m_pageFolderItemService.GetPageFolderItem(m_pageFolderItemID);
                pageFolderItem.SelectedBackColor2 = value;
            }
        }

        public ContentAlignment TextAlign
        {
            set
            {
                Guard.ThrowIfFalse(m_pageFolderItemService.Contains(m_pageFolderItemID), new ApplicationException("PageFolder should be created before setting the TextAlign"));
                IActionExecutingPageFolderItem pageFolderItem = m_pageFolderItemService.GetPageFolderItem(m_pageFolderItemID);
                pageFolderItem.TextAlign = value;
            }
        }

        public ViewID ViewID
        {
            set
            {
                Guard.ThrowIfFalse(m_pageFolderItemService.Contains(m_pageFolderItemID), new ApplicationException("PageFolder should be created before setting the ViewID"));
                IActionExecutingPageFolderItem pageFolderItem = m_pageFolderItemService.GetPageFolderItem(m_pageFolderItemID);
                // The Tag is what OnViewLoaded compares loaded views against.
                pageFolderItem.Tag = value;
                // Handles a view that is already loaded when the ID is assigned, selecting the
                // entry the same way OnViewLoaded does. A null value only clears the Tag.
                if (value != null && m_viewActivationService.IsViewLoaded(value))
                {
                    List<PageFolderItemID> lstItemIDs = m_pageFolderItemService.GetPageFolderItems();
                    int iIndex = lstItemIDs.IndexOf(m_pageFolderItemID);
                    if (iIndex >= 0)
                    {
                        m_lockIndexChange = true;
                        m_pageFolderItemService.SelectedIndex = iIndex;
                        m_lockIndexChange = false;
                    }
                }
            }
        }
        #endregion // IPageFolderItemView Members

        #region SharedUIItem<PageFolderItemSharedUIItemConfiguration> Overrides

        protected override void OnInitialize()
        {
            m_pageFolderBuilderService = m_servicesProvider.PageFolderBuilderService;
            m_pageFolderItemService = m_servicesProvider.PageFolderItemService;
            m_viewActivationService = m_servicesProvider.ViewActivationService;
            // This ID is replaced by the one that Insert or Add returns below.
            m_pageFolderItemID = new PageFolderItemID(InternalName);

            int count = m_pageFolderItemService.GetPageFolderItems().Count;

            // Inserts at PriorityIndex only when the folder already has more entries than that
            // index; otherwise the entry is appended. For example, with 3 entries a PriorityIndex
            // of 1 inserts at position 1, while a PriorityIndex of 3 or 5 appends at the end.
            if (count > PriorityIndex)
            {
                // A null display text is passed as an empty string. The click callback carries
                // EventArgs.Empty into OnClickEventHandler.
                m_pageFolderItemID = m_pageFolderBuilderService.Insert(InternalName, PriorityIndex,
                                                                       !string.IsNullOrEmpty(DisplayText)
                                                                           ? DisplayText
                                                                           : string.Empty,
                                                                       new CallbackAction<EventArgs>(
                                                                           OnClickEventHandler, EventArgs.Empty));
            }
            else
            {
                m_pageFolderItemID = m_pageFolderBuilderService.Add(InternalName,
                                                                    !string.IsNullOrEmpty(DisplayText)
                                                                        ? DisplayText
                                                                        : string.Empty,
                                                                    new CallbackAction<EventArgs>(OnClickEventHandler,
                                                                                                  EventArgs.Empty));
            }
        }

        protected override void OnUnInitialize()
        {
            // Removal is skipped when the entry is already gone, but the service references are
            // still cleared.
            if (m_pageFolderItemService.Contains(m_pageFolderItemID))
            {
                IActionExecutingPageFolderItem pageFolderItem = m_pageFolderItemService.GetPageFolderItem(m_pageFolderItemID);
                // Clearing the action first detaches the callback into OnClickEventHandler before
                // the entry is removed.
                pageFolderItem.Action = null;
                m_pageFolderBuilderService.Remove(m_pageFolderItemID);
            }
            // After this, the forwarding setters and OnViewLoaded no longer reach the folder.
            // OnViewLoaded checks for the null service and does nothing.
            m_pageFolderItemService = null;
            m_pageFolderBuilderService = null;
            m_viewActivationService = null;
        }

        protected override void OnApplyConfiguration(
            PageFolderItemSharedUIItemConfiguration itemSharedUIItemConfiguration)
        {
            // OnInitialize reads both values, so the configuration must be applied before it runs.
            InternalName = itemSharedUIItemConfiguration.InternalName;
            PriorityIndex = itemSharedUIItemConfiguration.PriorityIndex;
        }

        #endregion // SharedUIItem<PageFolderItemSharedUIItemConfiguration> Overrides


        private void OnClickEventHandler(EventArgs args)
        {
            // This suppresses clicks that come from the programmatic selections made in
            // OnViewLoaded and the ViewID setter.
            if (m_lockIndexChange)
                return;

            if (OnClick != null)
            {
                OnClick(this, args);
            }
        }
    }
}

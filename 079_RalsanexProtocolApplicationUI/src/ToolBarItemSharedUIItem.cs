/*
 * Keeps one toolbar button in step with this shared UI item: the builder service creates and
 * removes the button, and the item service, queried by the ID the builder returns, changes its
 * properties. Configuration supplies the internal name and grid position. Initialize fetches both
 * services from the provider and adds the button with the cached name, text, position, icon and a
 * click callback; uninitialize removes it and drops the ID and the services. Clicks come back
 * through that callback and are raised as OnClick. The view setters reach the live button by its
 * ID, so the button must have been created by initialize first.
 */
using System;
using System.Drawing;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// Creates a shared UI item for the ToolBar
	/// </summary>
	public class ToolBarItemSharedUIItem : SharedUIItem<ToolBarItemSharedUIItemConfiguration>, IToolBarItemView, IApplicationViewContent
	{
		#region Members { private, protected, internal }

		/// <summary>
		/// Source of both toolbar services; it is kept for the item's lifetime because the services
		/// themselves are fetched again on each initialize and cleared on uninitialize.
		/// </summary>
		readonly private ISharedUILayoutServicesProvider m_servicesProvider;
		private IToolBarBuilderService m_toolBarBuilderService;
		private IToolBarItemService m_toolBarItemService;
		/// <summary>
		/// ID returned by the builder's Add; null means this item currently has no button, which is
		/// what OnInitialize tests before adding one.
		/// </summary>
		private ToolBarItemID m_toolBarItemID;

		/// <summary>
		/// Icon and text are cached here as well as pushed to the button, so a button re-added
		/// after uninitialize starts from the latest values.
		/// </summary>
		private Image m_icon;
		private string m_displayText;

		private GridPosition m_position;
		/// <summary>
		/// Cached grid position: before the button exists, the value is only stored and later
		/// handed to Add; once the button exists, a change also moves it.
		/// </summary>
		private GridPosition Position
		{
			get
			{
				return m_position;
			}
			set
			{
				// The comparison is by reference, so a different GridPosition instance with the
				// same row and column is still written through to the button.
				if (!ReferenceEquals(m_position, value))
				{
					m_position = value;
					// Services and ID are null before initialize and after uninitialize; in that
					// window only the cached value changes.
					if (m_toolBarItemService != null && m_toolBarItemID != null)
					{
						if (m_toolBarItemService.Contains(m_toolBarItemID))
						{
							var toolBarItem = m_toolBarItemService.GetItem(m_toolBarItemID);
							toolBarItem.Row = m_position.Row;
							toolBarItem.Column = m_position.Column;
						}
					}
				}
			}
		}

		/// <summary>
		/// Set from configuration and read only when the button is added, so a later change of name
		/// does not reach an existing button.
		/// </summary>
		private string InternalName { get; set; }

		/// <summary>
		/// Raised by OnClickEventHandler with the arguments carried by the callback action, which
		/// is built with EventArgs.Empty.
		/// </summary>
		public event EventHandler OnClick;
		#endregion

		#region Construction and Destruction
		public ToolBarItemSharedUIItem(ISharedUILayoutServicesProvider servicesProvider)
		{
			Guard.ThrowIfParamNull(servicesProvider, "servicesProvider");

			m_servicesProvider = servicesProvider;
		}
		#endregion

		#region Overrides of SharedUIItem

		/// <summary>
		/// The button is created only when no ID is held. OnUnInitialize clears the ID, so a later
		/// initialize adds the button again.
		/// </summary>
		protected override void OnInitialize()
		{
			// The services are fetched on every initialize because OnUnInitialize sets them to
			// null.
			m_toolBarBuilderService = m_servicesProvider.ToolBarBuilderService;
			m_toolBarItemService = m_servicesProvider.ToolBarItemService;

			if (m_toolBarItemID == null)
			{
				// A null or empty display text is passed to Add as String.Empty; the click is
				// routed through a callback action bound to OnClickEventHandler with
				// EventArgs.Empty as its argument.
				m_toolBarItemID = m_toolBarBuilderService.Add(InternalName,
															String.IsNullOrEmpty(DisplayText) ? String.Empty : DisplayText,
															Position, Icon,
															new CallbackAction<EventArgs>(OnClickEventHandler, EventArgs.Empty));
			}
		}

		protected override void OnUnInitialize()
		{
			// Remove is called only for an ID the item service still contains, so a button already
			// gone from the toolbar is not removed twice; the ID is cleared either way.
			if (m_toolBarItemService.Contains(m_toolBarItemID))
				m_toolBarBuilderService.Remove(m_toolBarItemID);
			m_toolBarItemID = null;
			m_toolBarItemService = null;
			m_toolBarBuilderService = null;
		}

		protected override void OnApplyConfiguration(ToolBarItemSharedUIItemConfiguration itemConfiguration)
		{
			InternalName = itemConfiguration.InternalName;
			// This goes through the Position setter, which also moves an existing button, whereas
			// InternalName is only stored.
			Position = itemConfiguration.Position;
		}
		#endregion

		#region Methods

		
		private void OnClickEventHandler(EventArgs args)
		{
			// With no subscribers, the click is ignored.
			if (OnClick != null)
				OnClick(this, args);
		}
		#endregion

		#region Implementation of IToolBarItemView

		public string DisplayText
		{
			get { return m_displayText; }
			set
			{
				// Strings compare by value, so setting the same text again does nothing and skips
				// the registration check.
				if (m_displayText != value)
				{
					m_displayText = value;
					// The cached text is updated before this check, so when the button is not
					// registered the exception leaves the field holding the new text.
					Guard.ThrowIfFalse(m_toolBarItemService.Contains(m_toolBarItemID),
					                   new ApplicationException(
					                   	"ToolBar should be created before setting the DisplayText"));
					var toolBarItem = m_toolBarItemService.GetItem(m_toolBarItemID);
					((IToolBarItem) toolBarItem).Text = value;
				}
			}
		}

		public Image Icon
		{
			get { return m_icon; }
			set
			{
				// Icons compare by reference: assigning the same Image object again does nothing,
				// while a separate but identical image is still pushed to the button.
				if (!ReferenceEquals(m_icon, value))
				{
					m_icon = value;
					Guard.ThrowIfFalse(m_toolBarItemService.Contains(m_toolBarItemID),
									   new ApplicationException(
										"ToolBar should be created before setting the Icon"));
					var toolBarItem = m_toolBarItemService.GetItem(m_toolBarItemID);
					toolBarItem.Image = value;
				}
			}
		}

		#region Implementation of IToolBarItemView

				/// <summary>
				/// This and the following write-only setters share one pattern: require that the
				/// item service contains the ID, fetch the item, and set one property. Nothing is
				/// cached, so a button re-added after uninitialize gets only name, text, position
				/// and icon from this class, and these values must be set again.
				/// </summary>
				public Color BackColor
				{
					set
					{
						Guard.ThrowIfFalse(m_toolBarItemService.Contains(m_toolBarItemID),
						                   new ApplicationException("ToolBar should be created before setting the BackColor"));
						var toolBarItem = m_toolBarItemService.GetItem(m_toolBarItemID);
						toolBarItem.BackColor = value;
					}
				}

				public Color ButtonBackColor
				{
					set
					{
						Guard.ThrowIfFalse(m_toolBarItemService.Contains(m_toolBarItemID),
						                   new ApplicationException("ToolBar should be created before setting the ButtonBackColor"));
						var toolBarItem = m_toolBarItemService.GetItem(m_toolBarItemID);
						toolBarItem.ButtonBackColor = value;
					}
				}

				public Color ButtonBorderColor
				{
					set
					{
						Guard.ThrowIfFalse(m_toolBarItemService.Contains(m_toolBarItemID),
						                   new ApplicationException(
						                   	"ToolBar should be created before setting the ButtonBorderColor"));
						var toolBarItem = m_toolBarItemService.GetItem(m_toolBarItemID);
						toolBarItem.ButtonBorderColor = value;
					}
				}

				public Color ButtonBorderHoverColor
				{
					set
					{
						Guard.ThrowIfFalse(m_toolBarItemService.Contains(m_toolBarItemID),
						                   new ApplicationException(
						                   	"ToolBar should be created before setting the ButtonBorderHoverColor"));
						var toolBarItem = m_toolBarItemService.GetItem(m_toolBarItemID);
						toolBarItem.ButtonBorderHoverColor = value;
					}
				}

                public Color ButtonHoverColor
                {
					set
					{
						Guard.ThrowIfFalse(m_toolBarItemService.Contains(m_toolBarItemID),
						                   new ApplicationException("ToolBar should be created before setting the ButtonHoverColor"))
						                  ;
						var toolBarItem = m_toolBarItemService.GetItem(m_toolBarItemID);
						toolBarItem.ButtonHoverColor = value;
					}
				}

				public Size ButtonSize
				{
					set
					{
						Guard.ThrowIfFalse(m_toolBarItemService.Contains(m_toolBarItemID),
										   new ApplicationException("ToolBar should be created before setting the ButtonSize"))
										  ;
						var toolBarItem = m_toolBarItemService.GetItem(m_toolBarItemID);
						toolBarItem.ButtonSize = value;
					}
				}

				public Image DisabledImage
				{
					set
					{
						Guard.ThrowIfFalse(m_toolBarItemService.Contains(m_toolBarItemID),
						                   new ApplicationException("ToolBar should be created before setting the DisabledImage"))
						                  ;
						var toolBarItem = m_toolBarItemService.GetItem(m_toolBarItemID);
						toolBarItem.DisabledImage = value;
					}
				}

				public Boolean Enabled
				{
					set
					{
						Guard.ThrowIfFalse(m_toolBarItemService.Contains(m_toolBarItemID),
						                   new ApplicationException("ToolBar should be created before setting the Enabled"));
						var toolBarItem = m_toolBarItemService.GetItem(m_toolBarItemID);
						toolBarItem.Enabled = value;
					}
				}

				public Font Font
				{
					set
					{
						Guard.ThrowIfFalse(m_toolBarItemService.Contains(m_toolBarItemID),
						                   new ApplicationException("ToolBar should be created before setting the Font"));
						var toolBarItem = m_toolBarItemService.GetItem(m_toolBarItemID);
						toolBarItem.Font = value;
					}
				}

				public Color ForeColor
				{
					set
					{
						Guard.ThrowIfFalse(m_toolBarItemService.Contains(m_toolBarItemID),
						                   new ApplicationException("ToolBar should be created before setting the ForeColor"));
						var toolBarItem = m_toolBarItemService.GetItem(m_toolBarItemID);
						toolBarItem.ForeColor = value;
					}
				}

				public Image HoverImage
				{
					set
					{
						Guard.ThrowIfFalse(m_toolBarItemService.Contains(m_toolBarItemID),
						                   new ApplicationException("ToolBar should be created before setting the HoverImage"));
						var toolBarItem = m_toolBarItemService.GetItem(m_toolBarItemID);
						toolBarItem.HoverImage = value;
					}
				}

				/// <summary>
				/// Stored on the toolbar item as NumberOfColumns; NumberOfRow below maps likewise
				/// to NumberOfRows.
				/// </summary>
				public int NumberOfColumn
				{
					set
					{
						Guard.ThrowIfFalse(m_toolBarItemService.Contains(m_toolBarItemID),
						                   new ApplicationException("ToolBar should be created before setting the NumberOfColumn"));
						var toolBarItem = m_toolBarItemService.GetItem(m_toolBarItemID);
						toolBarItem.NumberOfColumns = value;
					}
				}

				public int NumberOfRow
				{
					set
					{
						Guard.ThrowIfFalse(m_toolBarItemService.Contains(m_toolBarItemID),
						                   new ApplicationException("ToolBar should be created before setting the NumberOfRow"));
						var toolBarItem = m_toolBarItemService.GetItem(m_toolBarItemID);
						toolBarItem.NumberOfRows = value;
					}
				}

				public Image PressedImage
				{
					set
					{
						Guard.ThrowIfFalse(m_toolBarItemService.Contains(m_toolBarItemID),
						                   new ApplicationException("ToolBar should be created before setting the PressedImage"));
						var toolBarItem = m_toolBarItemService.GetItem(m_toolBarItemID);
						toolBarItem.PressedImage = value;
					}
				}

				public Boolean TransparentImage
				{
					set
					{
						Guard.ThrowIfFalse(m_toolBarItemService.Contains(m_toolBarItemID),
						                   new ApplicationException("ToolBar should be created before setting the TransparentImage"));
						var toolBarItem = m_toolBarItemService.GetItem(m_toolBarItemID);
						toolBarItem.TransparentImage = value;
					}
				}

				public Point TransparentPixelPosition
				{
					set
					{
						Guard.ThrowIfFalse(m_toolBarItemService.Contains(m_toolBarItemID),
						                   new ApplicationException(
						                   	"ToolBar should be created before setting the TransparentPixelPosition"));
						var toolBarItem = m_toolBarItemService.GetItem(m_toolBarItemID);
						toolBarItem.TransparentPixelPosition = value;
					}
				}

				public bool RadioButtonMode
				{
					set
					{
						Guard.ThrowIfFalse(m_toolBarItemService.Contains(m_toolBarItemID),
										   new ApplicationException(
											"ToolBar should be created before setting the TransparentPixelPosition"));
						var toolBarItem = m_toolBarItemService.GetItem(m_toolBarItemID);
						toolBarItem.RadioButtonMode = value;
					}
				}

				public bool Checked
				{
					set
					{
						Guard.ThrowIfFalse(m_toolBarItemService.Contains(m_toolBarItemID),
										   new ApplicationException(
											"ToolBar should be created before setting the TransparentPixelPosition"));
						var toolBarItem = m_toolBarItemService.GetItem(m_toolBarItemID);
						toolBarItem.Checked = value;
					}
				}

		#endregion

		#endregion
	}
}

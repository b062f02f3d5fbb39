/*
 * Holds a DOM UI event's view and detail on top of the base event's type, bubbling and cancel
 * flags. Each constructor with arguments delegates to InitUiEvent or InitUiEventNs, which first
 * initialise the base event and then store the view and detail; the parameterless one leaves view
 * null and detail 0.
 */
using SharpVectors.Dom;
using SharpVectors.Dom.Events;
using SharpVectors.Dom.Views;


namespace SharpVectors.Dom.Events
{
	public class UiEvent : Event, IUiEvent
	{
		private IAbstractView view;
		private long detail;

		public UiEvent() : base()
		{
		}

		public UiEvent(string eventType, bool bubbles, bool cancelable, 
			IAbstractView view, long detail) : base()
		{
			InitUiEvent(eventType, bubbles, cancelable, view, detail);
		}

		public UiEvent(string namespaceUri, string eventType, bool bubbles, 
			bool cancelable, IAbstractView view, long detail) : base()
		{
			InitUiEventNs(namespaceUri, eventType, bubbles, cancelable, 
				view, detail);
		}

		public IAbstractView View 
		{
			get { return view;}
		}

		public long Detail
		{
			get { return detail; }
		}

		/// <summary>
		/// Can also be called after construction; each call overwrites the stored view and detail.
		/// </summary>
		public void InitUiEvent(string eventType, bool bubbles, bool cancelable, 
			IAbstractView view, long detail)
		{
			this.InitEvent(eventType, bubbles, cancelable);
			this.view = view;
			this.detail = detail;
		}

		public void InitUiEventNs(string namespaceUri, string eventType, bool bubbles, bool cancelable, 
			IAbstractView view, long detail)
		{
			this.InitEventNs(namespaceUri, eventType, bubbles, cancelable);
			this.view = view;
			this.detail = detail;
		}
	}
}

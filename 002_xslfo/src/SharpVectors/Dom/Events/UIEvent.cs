/*
 * A DOM UI event that adds a view and a numeric detail to Event. Both values are set only through
 * InitUiEvent or InitUiEventNs. Each of these first initialises the base event, with or without a
 * namespace, and then stores the two values. The parameterless constructor leaves view null and
 * detail 0. The other two constructors call the matching Init method.
 */
using System;

namespace SharpVectors.Dom.Events
{
    public class UiEvent: Event, IUiEvent
    {
        //read-only
        //Viewer: The AbstractView from which the event was generated
        private SharpVectors.Dom.Views.IAbstractView view;

        private Int64 detail;
        public UiEvent()
            : base()
        {
        }
        public UiEvent(string eventType, bool bubbles, bool cancelable,
            SharpVectors.Dom.Views.IAbstractView view, Int64 detail)
            : base()
        {
            this.InitUiEvent(eventType, bubbles, cancelable, view, detail);
        }
        public UiEvent(string namespaceUri, string eventType, bool bubbles,
            bool cancelable, SharpVectors.Dom.Views.IAbstractView view, Int64 detail)
            : base()
        {
            this.InitUiEventNs(namespaceUri, eventType, bubbles, cancelable, view, detail);
        }
        public SharpVectors.Dom.Views.IAbstractView View
            {
                get
                {
                    return view;
                }
            }
        public Int64 Detail
            {
                get
                {
                    return detail;
                }
            }
        
        /// <summary>
        /// Can be called again on an existing event, and it overwrites the type, flags, view and
        /// detail.
        /// </summary>
        public void InitUiEvent(string eventType, bool bubbles,
            bool cancelable, SharpVectors.Dom.Views.IAbstractView view, Int64 detail)
        {
            this.InitEvent(eventType, bubbles, cancelable);
            this.view = view; ;
            this.detail = detail; ;
        }
        /// <summary>
        /// Same as InitUiEvent, but the base event also records namespaceUri through InitEventNs.
        /// </summary>
        public void InitUiEventNs(string namespaceUri, string eventType, bool bubbles,
            bool cancelable, SharpVectors.Dom.Views.IAbstractView view, Int64 detail)
        {
            InitEventNs(namespaceUri, eventType, bubbles, cancelable);
            this.view = view; ;
            this.detail = detail; ;
        }
    }
}

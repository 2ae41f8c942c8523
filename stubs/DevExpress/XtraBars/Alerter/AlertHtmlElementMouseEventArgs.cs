// Stand-in for DevExpress.XtraBars.Alerter.AlertHtmlElementMouseEventArgs (DevExpress is not served): a click on an element of a templated alert window, with the id of the element and of its parents.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.XtraBars.Alerter
{
    public class AlertHtmlElementMouseEventArgs : EventArgs
    {
        private readonly IList<string> parentIds;

        public AlertHtmlElementMouseEventArgs(AlertHtmlPopup htmlPopup, string elementId, IList<string> parentIds)
        {
            HtmlPopup = htmlPopup;
            ElementId = elementId;
            this.parentIds = parentIds ?? new string[0];
        }

        public AlertHtmlPopup HtmlPopup { get; }

        /// <summary>The id of the clicked element, or null when it has none.</summary>
        public string ElementId { get; }

        /// <summary>Whether one of the clicked element's parents has this id.</summary>
        public bool ParentHasId(string id)
        {
            return parentIds.Contains(id);
        }
    }
}

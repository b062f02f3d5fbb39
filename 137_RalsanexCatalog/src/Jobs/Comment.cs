/*
 * Carries one XML comment element: who wrote it, its creation time both as a DateTime and as a
 * separate string, its type and resolved type, its details and an outcome action.
 */
using System;
using System.Xml.Serialization;

namespace Ralsanex.Catalog.Jobs
{
    [XmlRoot(ElementName="comment")]
	public class Comment {
        [XmlElement(ElementName="user")]
		public string User { get; set; }
        [XmlElement(ElementName="comment-creation-time")]
		public DateTime CommentCreationTime { get; set; }
        [XmlElement(ElementName="comment-creation-time-datetime")]
		public string CommentCreationTimeDateTime { get; set; }
        [XmlElement(ElementName="comment-type")]
		public string CommentType { get; set; }
        [XmlElement(ElementName="comment-type-resolved")]
		public string CommentTypeResolved { get; set; }
        [XmlElement(ElementName="comment-details")]
		public string CommentDetails { get; set; }
        [XmlElement(ElementName="outcome-action")]
        public string OutcomeAction { get; set; }
	}
}

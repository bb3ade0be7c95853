/*
 * Holds a titled summary entry with sub items, an optional click action and an edit flag; Body
 * starts as an empty list.
 */
using System;
using System.Collections.Generic;

namespace Library.SelveTor.Portable.Models.ConsumerCollection
{
    public class ConsumerCollectionSummaryItem
    {
        public string Title { get; set; } = string.Empty;
        public List<ConsumerCollectionSummarySubItem> Body { get; set; } = new List<ConsumerCollectionSummarySubItem>();
        public Action ClickAction { get; set; }
        public bool CanEdit { get; set; }
    }
}

/*
 * Plain data holder for a card: id, description text, image resource id and an action.
 */
using System;

namespace SelveTor.Droid.RecycleView.Adapter
{
    public class Card
    {
        public int Id { get; set; }
        public string Description { get; set; }

        public int ImageSourceId { get; set; }

        public Action Action { get; set; }
    }
}

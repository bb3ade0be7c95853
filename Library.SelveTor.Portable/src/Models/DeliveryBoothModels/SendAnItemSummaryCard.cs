/*
 * Holds whether a card is shown, which defaults to true, and its list of actions.
 */
using System.Collections.Generic;

namespace Library.SelveTor.Portable.Models.DeliveryBoothModels
{
    public class SendAnItemSummaryCard
    {
        public bool IsVisible { get; set; } = true;
        public List<CardAction> Actions { get; set; }
    }
}

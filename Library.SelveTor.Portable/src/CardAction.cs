using System;

namespace Library.SelveTor.Portable
{
    /// <summary>
    /// One button on a summary card: its label, whether it can be pressed, and what pressing it
    /// does.
    /// </summary>
    public class CardAction
    {
        public string Name { get; set; }
        public bool CanActivate { get; set; } = true;
        public Action Action { get; set; }
    }
}

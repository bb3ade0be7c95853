/*
 * Menu entry holding a title, description and an EventHandler for its click.
 */
namespace Library.SelveTor.Portable.Models.OtherServices
{
    public class OtherServicesMenuModel
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public EventHandler ClickEvent { get; set; }
    }
}

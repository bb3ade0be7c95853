/*
 * Immutable list item that pairs an id and a display value with a grouping flag.
 */
namespace Library.SelveTor.Shared.Registration
{
	public class AddressListItemModel
	{
		public AddressListItemModel(string id, string value, bool isGrouped)
		{
			Id = id;
			Value = value;
			IsGrouped = isGrouped;
		}

		public string Id { get; }
		public string Value { get; }
		public bool IsGrouped { get; }
	}
}

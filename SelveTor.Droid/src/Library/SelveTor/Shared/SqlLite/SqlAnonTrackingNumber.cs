/*
 * Stores a tracking number with its token expiration time and product name in the first row of its
 * table. Add overwrites that row or inserts one, Get returns it or null, and Remove deletes it if
 * present.
 */
using Library.SelveTor.Portable.Models.SqlLite;
using System;
using System.Linq;

namespace Library.SelveTor.Shared.SqlLite
{
	public class SqlAnonTrackingNumber : SqlConnection<AnonTrackingNumber>
	{
		public void Add(string trackingNumber, DateTime tokenExpirationTime, string productName = null)
		{
			var item = GetItems().FirstOrDefault();
			if (item == null)
			{
				var newItem = new AnonTrackingNumber() { Value = trackingNumber, TokenExpirationTime = tokenExpirationTime, ProductName = productName };
				Insert(newItem);

				return;
			}

			// Every field is overwritten, so a call without productName clears a previously stored
			// product name.
			item.Value = trackingNumber;
			item.TokenExpirationTime = tokenExpirationTime;
			item.ProductName = productName;

			Update(item);
		}

		public AnonTrackingNumber Get()
		{
			var item = GetItems().FirstOrDefault();
			return item;
		}

		public void Remove()
		{
			var item = GetItems().FirstOrDefault();

			if (item != null)
			{
				Delete(item);
			}
		}
	}
}

using System;
using System.Collections.Generic;
using System.Linq;
using Library.SelveTor.Portable.Models.SqlLite;

namespace Library.SelveTor.Shared.SqlLite
{
	public class SqlImageCache : SqlConnection<AdvertImageModel>
	{
		public List<AdvertImageModel> GetAll()
		{
			return GetItems();
		}

		/// <summary>
		/// Throws if a stored row has a null ResourceId.
		/// </summary>
		public AdvertImageModel Get(string id)
		{
			return GetItems().Where(x => x.ResourceId.Equals(id)).FirstOrDefault();
		}

		public void Add(AdvertImageModel image)
		{
			// Looks up by image Id while the insert stores ResourceId; only when no row matches is
			// a new row with ResourceId and Content added.
			var item = GetItems().Where(x => x.ResourceId.Equals(image?.Id.ToString())).FirstOrDefault();

			if (item == null)
			{
				var newItem = new AdvertImageModel() { ResourceId = image.ResourceId, Content = image.Content };
				Insert(newItem);
			}
		}
	}
}

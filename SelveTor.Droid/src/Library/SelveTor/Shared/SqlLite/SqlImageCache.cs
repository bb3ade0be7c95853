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
			// Only when no row holds the image's ResourceId is a new row with ResourceId and Content
			// added.
			var item = GetItems().Where(x => x.ResourceId.Equals(image?.ResourceId)).FirstOrDefault();

			if (item == null)
			{
				var newItem = new AdvertImageModel() { ResourceId = image.ResourceId, Content = image.Content };
				Insert(newItem);
			}
		}
	}
}

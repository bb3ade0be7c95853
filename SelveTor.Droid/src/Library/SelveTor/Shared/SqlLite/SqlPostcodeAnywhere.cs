/*
 * Limits address-by-postcode searches to 50 per local calendar day. A single PostcodeAnywhereModel
 * row, the first one returned, holds the remaining count and the last-used time.
 */
using System;
using System.Collections.Generic;
using Library.SelveTor.Portable.Models.SqlLite;

namespace Library.SelveTor.Shared.SqlLite
{
	public class SqlPostcodeAnywhere : SqlConnection<PostcodeAnywhereModel>
	{
		readonly Int32 MaximunNumberOfSearches = 50;

		public SqlPostcodeAnywhere()
		{

		}

		/// <summary>
		/// Inserts a full row on first use. When the stored date is a different day, it resets to
		/// 50: for example, a last use at 23:50 and a call at 00:10 give 50 again.
		/// </summary>
		private PostcodeAnywhereModel GetModel()
		{
			PostcodeAnywhereModel model;
			List<PostcodeAnywhereModel> sqlLitePostcodeAnywhereList = GetItems();

			if (sqlLitePostcodeAnywhereList.Count == 0)
			{
				model = new PostcodeAnywhereModel();

				model.LastIncreaseDate = DateTime.Now;
				model.RemainingSearchCounter = MaximunNumberOfSearches;

				Insert(model);
			}
			else
			{
				model = sqlLitePostcodeAnywhereList[0];

				if (DateTime.Now.Date != model.LastIncreaseDate.Date)
				{
					model.RemainingSearchCounter = MaximunNumberOfSearches;
					model.LastIncreaseDate = DateTime.Now;

					Update(model);
				}
			}

			return model;
		}

		public Boolean CanSearchForAddressPostcode()
		{
			if (GetModel().RemainingSearchCounter <= 0)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Does not check the limit itself, so calling it at 0 stores -1. Callers should ask
		/// CanSearchForAddressPostcode first.
		/// </summary>
		public int UpdateSearchForAddressPostcode()
		{
			PostcodeAnywhereModel model = GetModel();

			model.RemainingSearchCounter--;

			model.LastIncreaseDate = DateTime.Now;

			Update(model);

			return model.RemainingSearchCounter;
		}

		public int GetRemainingSearchCounter()
		{
			int remainingSearch = GetModel().RemainingSearchCounter;

			// Clamps negative counts to 0 for display.
			if (remainingSearch < 0)
			{
				return 0;
			}

			return remainingSearch;
		}
	}
}

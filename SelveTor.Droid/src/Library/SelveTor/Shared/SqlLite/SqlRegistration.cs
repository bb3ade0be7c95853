/*
 * Keeps the state of a registration in the first row of its table: the device id, the serialized
 * user details, a token, the last step reached and an aborted flag. Add resets the flow to the
 * first page and sets the data to expire one day later. After that time RemoveExpiredData clears
 * the device id, details and token but keeps the row and its step. Readers return an empty string,
 * null or Restart when no row exists.
 */
using System;
using System.Linq;
using Library.SelveTor.Portable.Models.SqlLite;
using Library.SelveTor.Portable.Models.WebService.Registration;
using Library.SelveTor.Portable.Utils;

namespace Library.SelveTor.Shared.SqlLite
{
	public class SqlRegistration : SqlConnection<RegistrationTable>
	{
		public void Add(string deviceId, NewUserRequestBody model)
		{
			var item = GetItems().FirstOrDefault();
			if (item != null)
			{
				item.DeviceId = deviceId;
				// Example: Add at 10:00 sets expiry to 10:00 next day, so RemoveExpiredData before
				// then changes nothing.
				item.DataExpiryDate = DateTime.Now.AddDays(1);
				item.RegistrationDetails = JsonHelper.Serialize(model);
				item.LastKnownLocation = RegistrationPath.FirstPage;
				item.HasAbortedRegistration = false;

				Update(item);
			}
			else
			{
				var newItem = new RegistrationTable
				{
					DeviceId = deviceId,
					RegistrationDetails = JsonHelper.Serialize(model),
					DataExpiryDate = DateTime.Now.AddDays(1),
					LastKnownLocation = RegistrationPath.FirstPage
				};
				Insert(newItem);
			}
		}
		

		/// <summary>
		/// Does nothing until Add has created the row.
		/// </summary>
		public void SetToken(string token)
		{
			var item = GetItems().FirstOrDefault();
			if (item != null)
			{
				item.Token = token;
				Update(item);
			}
		}

		public string GetToken()
		{
			var item = GetItems().FirstOrDefault();
			if (item != null)
			{
				return item.Token;
			}
			return "";
		}

		public void UpdateLastKnownLocation(RegistrationPath lastKnownPath)
		{
			var item = GetItems().FirstOrDefault();
			if (item != null)
			{
				item.LastKnownLocation = lastKnownPath;
				item.HasAbortedRegistration = false;

				Update(item);
			}
		}

		public RegistrationPath GetLastKnownLocation()
		{
			var item = GetItems().FirstOrDefault();
			if (item != null)
			{
				return item.LastKnownLocation;
			}
			return RegistrationPath.Restart;
		}
		/// <summary>
		/// The step goes back to Restart, and IsRegistartionInProcess returns false until Add or
		/// UpdateLastKnownLocation clears the flag again.
		/// </summary>
		public void SetRegistartionAborted()
		{
			var item = GetItems().FirstOrDefault();
			if (item != null)
			{
				item.HasAbortedRegistration = true;
				item.LastKnownLocation = RegistrationPath.Restart;
				
				Update(item);
			}
		}

		public bool IsRegistartionInProcess()
		{
			var item = GetItems().FirstOrDefault();
			// A row still counts as in process after RemoveExpiredData has cleared its details.
			return item != null && !item.HasAbortedRegistration;
		}

		public void RemoveExpiredData()
		{
			var item = GetItems().FirstOrDefault();

			if (item != null && item.DataExpiryDate < DateTime.Now)
			{
				item.RegistrationDetails = null;
				item.DeviceId = null;
				item.Token = null;
				Update(item);
			}
		}

		/// <summary>
		/// Deletes the whole row, unlike RemoveExpiredData, so later reads fall back to empty
		/// strings, null and Restart.
		/// </summary>
		public void RemoveAllData()
		{
			var item = GetItems().FirstOrDefault();

			if (item != null)
			{
				Delete(item);
			}
		}

		public string GetEmail()
		{
			var item = GetItems().FirstOrDefault();

			if (item != null)
			{
				var userDetails = JsonHelper.Deserialize<NewUserRequestBody>(item.RegistrationDetails);
				return userDetails.Email;
			}

			return "";
		}

		public NewUserRequestBody GetUserDetails()
		{
			var item = GetItems().FirstOrDefault();

			if (item != null)
			{
				var userDetails = JsonHelper.Deserialize<NewUserRequestBody>(item.RegistrationDetails);
				return userDetails;
			}

			return null;
		}

		public string GetDeviceId()
		{
			var item = GetItems().FirstOrDefault();

			if (item != null)
			{
				return item.DeviceId;
			}

			return "";
		}
	}
}

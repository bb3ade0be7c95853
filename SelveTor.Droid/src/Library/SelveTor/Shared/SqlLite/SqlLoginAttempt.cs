/*
 * Tracks failed logins per email address to lock an account after repeated failures. Each email
 * has one LoginAttemptModel row with a remaining-attempt counter and the time of the last failure.
 * Emails are lowercased before any lookup, so callers must pass a non-null email. A row older than
 * 30 minutes counts as expired: it is deleted, either by RemoveAllAccountsWithExpiredLocks or when
 * that email is next checked.
 */
using System;
using Library.SelveTor.Portable.Models.SqlLite;

namespace Library.SelveTor.Shared.SqlLite
{
	public class SqlLoginAttempt : SqlConnection<LoginAttemptModel>
	{
		readonly Int32 MaximunNumberOfAttempts = 5;
		readonly Int32 LockedTimeInMinutes = 30;

		public SqlLoginAttempt()
		{

		}

		private void CreateModel(String email, int numberOfAttempts)
		{
			email = email.ToLower();

			Insert(new LoginAttemptModel {
				Email = email,
				LastAttemptDate = DateTime.Now,
				RemainingAttemptsCounter = numberOfAttempts
			});
		}

		/// <summary>
		/// With no row the full count of 5 is reported. The result looks like "\n\n1 attempt
		/// remaining." or "\n\n3 attempts remaining.".
		/// </summary>
		public String GetRemainingAttemptsText(String email)
		{
			email = email.ToLower();

			Int32 attempts = MaximunNumberOfAttempts;

			foreach (LoginAttemptModel model in GetItems())
			{
				if (model.Email.Equals(email))
				{
					attempts = model.RemainingAttemptsCounter;
				}
			}

			var s = (attempts == 1) ? String.Empty : "s";
			return "\n\n" + attempts + " attempt" + s + " remaining.";
		}

		public void RemoveAllAccountsWithExpiredLocks()
		{
			foreach (LoginAttemptModel model in GetItems())
			{
				if (HasPassedThirtyMinutes(DateTime.Now, model.LastAttemptDate))
				{
					Delete(model);
				}
			}
		}

		/// <summary>
		/// Uses the absolute gap, so a clock set backwards also counts. The gap must exceed 30
		/// minutes strictly: exactly 30 returns false.
		/// </summary>
		private bool HasPassedThirtyMinutes(DateTime nowTime, DateTime lastTime)
		{
			TimeSpan totalTime;

			if (nowTime > lastTime)
			{
				totalTime = nowTime.Subtract(lastTime);
			}
			else
			{
				totalTime = lastTime.Subtract(nowTime);
			}

			if (totalTime.TotalMinutes > LockedTimeInMinutes)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Failures 1 to 5 within the window leave 4, 3, 2, 1, 0. At 0 the account is locked. Each
		/// failure resets LastAttemptDate, so the 30-minute window restarts from the latest
		/// failure. Only the first matching row is changed.
		/// </summary>
		public void SetFailedAttempt(String email)
		{
			email = email.ToLower();

			foreach (LoginAttemptModel model in GetItems())
			{
				if (model.Email.Equals(email))
				{
					if (HasPassedThirtyMinutes(DateTime.Now, model.LastAttemptDate))
					{
						Delete(model);

						CreateModel(email, MaximunNumberOfAttempts - 1);
						return;
					}

					model.RemainingAttemptsCounter--;
					model.LastAttemptDate = DateTime.Now;

					Update(model);
					return;
				}
			}

			/**
			 * If there are no entries, means it's the first time the user fails
			 * We don't need to check if it Has Passed Thirty Minutes in this place,
			 * because we are going to write the model right away
			 **/

			CreateModel(email, MaximunNumberOfAttempts - 1);
		}

		/// <summary>
		/// Has a side effect: an expired row is deleted here, so the next failure starts again from
		/// 4.
		/// </summary>
		public bool IsAccountLocked(String email)
		{
			email = email.ToLower();

			foreach (LoginAttemptModel model in GetItems())
			{
				if (model.Email.Equals(email))
				{
					if (HasPassedThirtyMinutes(DateTime.Now, model.LastAttemptDate))
					{
						Delete(model);

						return false;
					}

					return (model.RemainingAttemptsCounter <= 0) ? true : false;
				}
			}

			return false;
		}

		public void SuccessLoginDeleteModel(String email)
		{
			email = email.ToLower();

			foreach (LoginAttemptModel model in GetItems())
			{
				if (model.Email.Equals(email))
				{
					Delete(model);
				}
			}
		}
	}
}

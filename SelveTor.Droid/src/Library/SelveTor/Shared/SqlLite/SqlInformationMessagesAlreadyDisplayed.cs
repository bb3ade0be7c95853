/*
 * Records, per message id, whether an information message was read in the message centre,
 * suppressed for good or postponed to a date. InsertUpdateEntry creates a row, with flags false by
 * default, or merges only the arguments that are not null. MessageToBeShown decides from those
 * fields whether the message appears.
 */
using Library.SelveTor.Portable.Models.SqlLite;
using System;

namespace Library.SelveTor.Shared.SqlLite
{
	public class SqlInformationMessagesAlreadyDisplayed : SqlConnection<ReadInformationMessagesModel>
	{
		public void InsertUpdateEntry(int messageId, DateTime? remindMeLater = null, bool? dontShowAgain = null, bool? readInMessageCentre = null)
		{
			var item = GetItem(messageId);
			if (item == null)
			{
				Insert(new ReadInformationMessagesModel
				{
					Id = messageId,
					RemindMeLaterDateTime = remindMeLater,
					DontShowAgain = dontShowAgain ?? false,
					ReadInMessageCentre = readInMessageCentre ?? false,
				});
			}
			else
			{ 
                // Null arguments leave stored fields untouched, so passing null cannot clear an
                // existing reminder date.
                if (remindMeLater != null)
				    item.RemindMeLaterDateTime = remindMeLater;
                if (dontShowAgain != null)
                    item.DontShowAgain = dontShowAgain.Value;
                if (readInMessageCentre != null)
                    item.ReadInMessageCentre = readInMessageCentre.GetValueOrDefault();
                Update(item);
			}
		}

        public void MarkMessageAsRead(int messageId)
        {
			var item = GetItem(messageId);
			if (item == null)
			{
                // Creating the row through InsertUpdateEntry leaves DontShowAgain false and no
                // reminder date set.
                InsertUpdateEntry(messageId, readInMessageCentre: true);
			}
			else
			{
                item.ReadInMessageCentre = true;
			    Update(item);
			}
        }

		public bool CheckIfMessageIsRead(int messageId)
        {
			var item = GetItem(messageId);
			if (item == null)
			{
				return false;
			}
			else
			{
                return item.ReadInMessageCentre;
			}
        }

		/// <summary>
		/// Example: with DontShowAgain false, a reminder set for tomorrow gives false and one set
		/// for yesterday gives true. No row, or no reminder date, gives true, and DontShowAgain
		/// true always gives false.
		/// </summary>
		public bool MessageToBeShown(int messageId)
		{
			var item = GetItem(messageId);
			if (item != null)
			{
				if (item.DontShowAgain)
				{
					return false;
				}

				if (item.RemindMeLaterDateTime != null)
				{
					var now = DateTime.Now;
					var date = item.RemindMeLaterDateTime;
					if (date != null)
						return now > date;

					return false;
				}
			}

			return true;
		}
	}
}

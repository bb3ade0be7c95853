/*
 * Generic SQLite store for one model type T, backed by a single database file in the
 * ApplicationData folder. Each call opens a fresh connection inside a lock, does one operation,
 * disposes the connection and reports the result to App Center Analytics as a success or exception
 * event. Most methods catch failures: writes then do nothing, and reads return an empty list or
 * default(T). ExecuteCommand lets exceptions through to its caller. Subclasses build per-feature
 * logic on the CRUD methods shown here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using Library.SelveTor.Portable.Models.SqlLite;
using System.Runtime.CompilerServices;
using Library.SelveTor.Portable.Utils.Dates;
using Microsoft.AppCenter.Analytics;

namespace Library.SelveTor.Shared.SqlLite
{
	public class SqlConnection<T> where T : new()
	{
		/// <summary>
		/// Static fields of a generic class are separate for each closed type, so calls for the
		/// same T are serialised, but calls for different model types take different locks on the
		/// same file.
		/// </summary>
		public static readonly object locker = new object();
		public string DatabasePath;
		public string DatabaseName = "SelveTorDatabase.db3";

		public SqlConnection()
		{
			try
			{
				DatabasePath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), DatabaseName);

				lock (locker)
				{
					using (SQLiteConnection connection = new SQLiteConnection(DatabasePath, true))
					{
						// Runs on every construction, so the table for T is in place before any
						// other method is called; if this fails, the error is only tracked and
						// later calls may fail too.
						connection.CreateTable<T>();
					}
				}

				TrackEventSuccess();
			}
			catch (Exception e)
			{
				TrackEventException(e);
			}
		}

		public void Insert(T model)
		{
			try
			{
				lock (locker)
				{
					using (SQLiteConnection connection = new SQLiteConnection(DatabasePath, true))
					{
						connection.Insert(model);
					}
				}

				TrackEventSuccess();
			}
			catch (Exception e)
			{
				TrackEventException(e);
			}
		}

		public void InsertAll(List<T> modelList)
		{
			try
			{
				lock (locker)
				{
					using (SQLiteConnection connection = new SQLiteConnection(DatabasePath, true))
					{
						// The true argument asks sqlite-net to run the whole batch in one
						// transaction.
						connection.InsertAll(modelList, true);
					}
				}

				TrackEventSuccess();
			}
			catch (Exception e)
			{
				TrackEventException(e);
			}
		}

		public void Update(T model)
		{
			try
			{
				lock (locker)
				{
					using (SQLiteConnection connection = new SQLiteConnection(DatabasePath, true))
					{
						connection.Update(model);
					}
				}

				TrackEventSuccess();
			}
			catch (Exception e)
			{
				TrackEventException(e);
			}
		}

		public void UpdateAll(List<T> modelList)
		{
			try
			{
				lock (locker)
				{
					using (SQLiteConnection connection = new SQLiteConnection(DatabasePath, true))
					{
						connection.UpdateAll(modelList, true);
					}
				}

				TrackEventSuccess();
			}
			catch (Exception e)
			{
				TrackEventException(e);
			}
		}

		public void Delete(T model)
		{
			try
			{
				lock (locker)
				{
					using (SQLiteConnection connection = new SQLiteConnection(DatabasePath, true))
					{
						connection.Delete(model);
					}
				}

				TrackEventSuccess();
			}
			catch (Exception e)
			{
				TrackEventException(e);
			}
		}

		public void Delete(Int32 id)
		{
			try
			{
				lock (locker)
				{
					using (SQLiteConnection connection = new SQLiteConnection(DatabasePath, true))
					{
						connection.Delete<T>(id);
					}
				}

				TrackEventSuccess();
			}
			catch (Exception e)
			{
				TrackEventException(e);
			}
		}

		public void DeleteAll()
		{
			try
			{
				lock (locker)
				{
					using (SQLiteConnection connection = new SQLiteConnection(DatabasePath, true))
					{
						connection.DeleteAll<T>();
					}
				}

				TrackEventSuccess();
			}
			catch (Exception e)
			{
				TrackEventException(e);
			}
		}

		public T GetItem(Int32 id)
		{
			try
			{
				lock (locker)
				{
					using (SQLiteConnection connection = new SQLiteConnection(DatabasePath, true))
					{
						// sqlite-net's Get throws InvalidOperationException when no row has this
						// primary key, so a missing id ends up in the catch block below.
						T result = connection.Get<T>(id);

						TrackEventSuccess();

						return result;
					}
				}
			}
			catch (Exception ex)
			{
				if (typeof(T) == typeof(ReadInformationMessagesModel) && ex is InvalidOperationException && !string.IsNullOrWhiteSpace(ex?.Message) && ex.Message.Contains("sequence contains no elements", StringComparison.OrdinalIgnoreCase))
				{
					// Don't log this error as it will flood insights/FaB (e.g. SmartResi VMs.PushMessage) - should only occur when first promotional (marketing) message is
					// received; there are no previous [para 1] VMs to show in Read Messages section.
				}
				else
				{
					TrackEventException(ex);
				}

				// For reference types this is null, so callers must handle null for both a missing
				// row and a database error.
				return default(T);
			}
		}

		public List<T> GetItems()
		{
			try
			{
				lock (locker)
				{
					using (SQLiteConnection connection = new SQLiteConnection(DatabasePath, true))
					{
						List<T> result = connection.Table<T>().ToList();

						TrackEventSuccess();

						return result;
					}
				}
			}
			catch (Exception e)
			{
				TrackEventException(e);

				// Returns an empty list rather than null on failure, so callers that loop over the
				// result see "no rows".
				return new List<T>();
			}
		}

		public List<T> ExecuteQuery(string query)
		{
			try
			{
				lock (locker)
				{
					using (SQLiteConnection connection = new SQLiteConnection(DatabasePath, true))
					{
						List<T> result = connection.Query<T>(query);

						TrackEventSuccess();

						return result;
					}
				}
			}
			catch (Exception e)
			{
				TrackEventException(e);

				return new List<T>();
			}
		}

		/// <summary>
		/// Unlike the other methods this has no try/catch, so SQL errors reach the caller and are
		/// not tracked.
		/// </summary>
		public void ExecuteCommand(string query)
		{
			lock (locker)
			{
				using (SQLiteConnection connection = new SQLiteConnection(DatabasePath, true))
				{
					connection.Execute(query);
					return;
				}
			}
		}

		/// <summary>
		/// CallerMemberName fills in the calling method, such as "Insert", or ".ctor" when called
		/// from the constructor.
		/// </summary>
		private static void TrackEventException(Exception ex, [CallerMemberName] string method = null)
		{
			int exceptionCounter = 0;
			Exception deepestInnerException = ex?.InnerException;

			// Follows the chain from ex.InnerException. For ex → A → B it starts at A, moves to B,
			// then stops because B has no inner exception. The counter caps the walk at ten
			// further steps.
			while (deepestInnerException?.InnerException != null && exceptionCounter < 10)
			{
				deepestInnerException = deepestInnerException?.InnerException;
				exceptionCounter++;
			}

			var properties = new Dictionary<string, string>
			{
				{ "T", typeof(T)?.FullName },
				{ "Method", method },
				{ "TimeOfDay", TimeOfDayHelper.GetCurrentTimeHourRange() },
				{ "ExceptionType", ex?.GetType()?.FullName },
				{ "ExceptionMessage", ex?.Message },
				{ "ExceptionStackTrace", ex?.StackTrace },
				{ "DeepestInnerExceptionType", deepestInnerException?.GetType()?.FullName },
				{ "DeepestInnerExceptionMessage", deepestInnerException?.Message }
			};

			// SQLite result codes are added only when the exception, or its deepest inner
			// exception, is a SQLiteException.
			switch (ex)
			{
				case SQLiteException sqlException:
					properties.Add("SQLiteExceptionResult", sqlException?.Result.ToString());
					break;
			}

			switch (deepestInnerException)
			{
				case SQLiteException sqlInnerException:
					properties.Add("DeepestInnerSQLiteExceptionResult", sqlInnerException?.Result.ToString());
					break;
			}

			Analytics.TrackEvent("SqlConnection<T> - Exception", properties);
		}

		private static void TrackEventSuccess([CallerMemberName] string method = null)
		{
			Analytics.TrackEvent("SqlConnection<T> - Success", new Dictionary<string, string>
			{
				{ "T", typeof(T)?.FullName },
				{ "Method", method },
				{ "TimeOfDay", TimeOfDayHelper.GetCurrentTimeHourRange() }
			});
		}
	}
}

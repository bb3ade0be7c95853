/*
 * Stores typed key/value settings, each scoped to a user by a SHA-256 hash of the user name; a
 * null user hashes like an empty one, so settings without a user share one scope. Values are kept
 * as strings with a type tag of String, Int32 or Bool. The typed getters return null when the key
 * is missing, the tag differs or the text does not parse. Insert never overwrites an existing key,
 * and Update only changes a row whose tag matches, so a value's type is fixed by its first insert.
 * Every lookup loads all rows through the shared connection and filters them in memory.
 */
using Library.SelveTor.Portable.Models.SqlLite;
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Library.SelveTor.Shared.SqlLite
{
    public class SqlAppSetting
    {
        public bool Insert(string key, string value, string user = null)
        {
            return Insert(key, value, "String", user);
        }

        public bool Insert(string key, int value, string user = null)
        {
            return Insert(key, value.ToString(), "Int32", user);
        }

        public bool Insert(string key, bool value, string user = null)
        {
            // bool.ToString writes "True" or "False", which bool.TryParse in GetBool reads back
            // case-insensitively.
            return Insert(key, value.ToString(), "Bool", user);
        }

        /// <summary>
        /// Returns a setting entry with the specific key
        /// </summary>
        /// <param name="key">The setting key, most commonly in format of xxxxxxxxx-1.yyyyy-yyyyy
        /// 							      where x = feature, 1 = instance, y = property</param>
        /// <returns>Nulled value if no setting is found</returns>
        public string GetString(string key, string user = null)
        {
            var userHash = GetUserHash(user);

            var item = _sqlConnection.GetItems().FirstOrDefault(model => model.Key == key && model.UserHash == userHash);
            if (item?.Type == "String")
            {
                return item.Value;
            }

            return null;
        }

        public int? GetInt(string key, string user = null)
        {
            var userHash = GetUserHash(user);

            var item = _sqlConnection.GetItems().FirstOrDefault(model => model.Key == key && model.UserHash == userHash);
            // A row tagged as another type, or text that does not parse as an Int32, gives null
            // rather than an exception.
            if (item?.Type == "Int32" && Int32.TryParse(item.Value, out var value))
            {
                return value;
            }

            return null;
        }

        public bool? GetBool(string key, string user = null)
        {
            var userHash = GetUserHash(user);

            var item = _sqlConnection.GetItems().FirstOrDefault(model => model.Key == key && model.UserHash == userHash);
            if (item?.Type == "Bool" && bool.TryParse(item.Value, out var value))
            {
                return value;
            }

            return null;
        }

        /// <summary>
        /// Unlike the other lookups this ignores the user, so it reports the tag of the first row
        /// with this key for whichever user stored it.
        /// </summary>
        public string GetType(string key)
        {
            return _sqlConnection.GetItems().FirstOrDefault(model => model.Key == key)?.Type;
        }

        public bool Update(string key, string value, string user = null)
        {
            return Update(key, value, "String", user);
        }

        public bool Update(string key, int value, string user = null)
        {
            return Update(key, value.ToString(), "Int32", user);
        }

        public bool Update(string key, bool value, string user = null)
        {
            return Update(key, value.ToString(), "Bool", user);
        }

        public void Delete(string key, string user = null)
        {
            var userHash = GetUserHash(user);

            // Only the first matching row is removed.
            var item = _sqlConnection.GetItems().FirstOrDefault(model => model.Key == key && model.UserHash == userHash);
            if (item != null)
            {
                _sqlConnection.Delete(item);
            }
        }

        public bool SettingExists(string key, string user = null)
        {
            var userHash = GetUserHash(user);
            return _sqlConnection.GetItems().Any(model => model.Key == key && model.UserHash == userHash);
        }
        
        /// <summary>
        /// Returns true when the key already exists for this user; in that case nothing is written
        /// and the old value stays. False means a new row was inserted.
        /// </summary>
        private bool Insert(string key, string value, string type, string user = null)
        {
            var exists = SettingExists(key, user);

            if (!exists)
            {
                _sqlConnection.Insert(new AppSettingModel
                {
                    Key = key,
                    UserHash = GetUserHash(user),
                    Value = value,
                    Type = type
                });
            }

            return exists;
        }

        private bool Update(string key, string value, string type, string user = null)
        {
            var userHash = GetUserHash(user);

            // The tag must match too, so Update(key, 5) on a key stored as String finds no row and
            // returns false.
            var item = _sqlConnection.GetItems().FirstOrDefault(model => model.Key == key && model.Type == type && model.UserHash == userHash);
            if (item != null)
            {
                item.Value = value;
                _sqlConnection.Update(item);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The 32 hash bytes are turned into a string by ASCII decoding, and that string is what
        /// UserHash stores and compares, so the same user always maps to the same string.
        /// </summary>
        private string GetUserHash(string user)
        {
            using (var sha256Hash = SHA256.Create())
            {
                var inputBytes = System.Text.Encoding.ASCII.GetBytes(user ?? string.Empty);

                var hashData = sha256Hash.ComputeHash(inputBytes);

                return System.Text.Encoding.ASCII.GetString(hashData);
            }
        }

		/// <summary>
		/// Shared by every method here; the class works through this connection rather than
		/// inheriting one.
		/// </summary>
		private readonly SqlConnection<AppSettingModel> _sqlConnection = new();
    }
}

/*
 * Detects whether a bundled asset's text has changed by comparing its content hash with one saved
 * earlier. GetHash reads the whole asset as text and folds in each UTF-16 char with the FNV-1a
 * offset and prime. The unchecked block lets the multiply wrap, and the uint is then reinterpreted
 * as an int.
 */
using System.IO;
using Android.App;

namespace Library.SelveTor.Shared.HelperGeneral
{
    public class ChangedFileHelper
    {
        public static bool HashNotChanged(string file_path, int previousHash)
        {
            return GetHash(file_path) == previousHash;
        }

        public static int GetHash(string file_path)
        {
            var content = "";
            using (StreamReader sr = new StreamReader(Android.App.Application.Context.Assets.Open(file_path)))
            {
                content = sr.ReadToEnd();
            }

            return GetStableHash(content);
        }

        private static int GetStableHash(string content)
        {
            unchecked
            {
                uint hash = 2166136261;
                foreach (char ch in content)
                {
                    hash = (hash ^ ch) * 16777619;
                }
                return (int)hash;
            }
        }
    }
}

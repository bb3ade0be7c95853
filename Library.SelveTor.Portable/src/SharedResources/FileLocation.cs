namespace Library.SelveTor.Portable.SharedResources
{
    /// <summary>
    /// Where the app's bundled files are read from.
    /// </summary>
    public static class FileLocation
    {
        /// <summary>
        /// The folder of the HTML pages shipped in the app's assets; a page's file name is added
        /// to it, such as about_app_file_name.
        /// </summary>
        public static string GetAssestsHtmlFileLocation()
        {
            return "file:///android_asset/html/";
        }
    }
}

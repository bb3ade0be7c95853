/*
 * Names the categories an error can be filed under. Each is a single instance whose ToString
 * returns its name.
 */
namespace Library.SelveTor.Portable.Torvarel
{
    public class TorvarelErrorTypeCategory
    {
        public static TorvarelErrorTypeCategory ServiceMessage = new TorvarelErrorTypeCategory("ServiceMessage");
        public static TorvarelErrorTypeCategory FieldValidation = new TorvarelErrorTypeCategory("FieldValidation");
        public static TorvarelErrorTypeCategory SystemError = new TorvarelErrorTypeCategory("SystemError");
        public static TorvarelErrorTypeCategory ConnectionError = new TorvarelErrorTypeCategory("ConnectionError");
        public static TorvarelErrorTypeCategory SystemValidation = new TorvarelErrorTypeCategory("SystemValidation");
        public static TorvarelErrorTypeCategory ScanningError = new TorvarelErrorTypeCategory("ScanningError");

        public string Name { get; }

        /// <summary>
        /// The constructor is public, so other categories can be made. No equality is overridden,
        /// though, so a new instance with the same name does not equal the static one.
        /// </summary>
        public TorvarelErrorTypeCategory(string name)
        {
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}

using System;

namespace Library.SelveTor.Shared.Registration
{
    /// <summary>
    /// Labels for each password strength colleciton
    /// </summary>
    [Flags]
    public enum PasswordCriteria
    {
        /// <summary>
        /// Each criterion is a separate bit, so several can be combined. All five together give the
        /// value 31.
        /// </summary>
        None = 0,
        MinChars = 1 << 0,
        MinOneLetter = 1 << 1,
        MinOneNumber = 1 << 2,
        MinOneSpecialChar = 1 << 3,
        NoSpaces = 1 << 4
    }
}

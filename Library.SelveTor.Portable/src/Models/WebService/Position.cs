namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// The "position" object of a mail piece.
    /// </summary>
    public class Position
    {
    }
}

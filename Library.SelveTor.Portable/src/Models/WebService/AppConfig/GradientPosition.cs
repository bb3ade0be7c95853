/*
 * Four gradient sides numbered 1 to 4; 0 matches none.
 */
namespace Library.SelveTor.Portable.Models.WebService.AppConfig
{
    public enum GradientPosition
    {
        Left = 1,
        Top = 2,
        Right = 3,
        Bottom = 4,
    }
}

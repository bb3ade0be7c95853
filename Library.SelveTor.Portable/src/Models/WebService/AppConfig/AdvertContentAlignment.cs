/*
 * Three alignments numbered from 1; default 0 matches none of them.
 */
namespace Library.SelveTor.Portable.Models.WebService.AppConfig
{
    public enum AdvertContentAlignment
    {
        Centre = 1,
        Left = 2,
        Right = 3,
    }
}

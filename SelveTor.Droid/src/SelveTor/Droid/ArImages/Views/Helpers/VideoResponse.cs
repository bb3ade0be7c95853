/*
 * Plain data holder for a video result: success flag or error message, plus path, token, license
 * manifest URL, id and title.
 */
namespace SelveTor.Droid.ArImages.Views.Helpers;

public class VideoResponse
{
    public bool IsSuccess { get; set; }
    public string LicenseManifestURL { get; set; }
    public string VideoPath { get; set; }
    public string Token { get; set; }
    public string ErrorMessage { get; set; }
    public string Id { get; set; }
    public string Title { get; set; }
}

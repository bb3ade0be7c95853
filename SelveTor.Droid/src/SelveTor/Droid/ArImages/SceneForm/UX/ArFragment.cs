using Google.AR.Core;

namespace SelveTor.Droid.ArImages.SceneForm.UX
{
    /// <summary>
    /// The AR fragment with ARCore's default session configuration.
    /// </summary>
    public class ArFragment : BaseArFragment
    {
        protected override Config GetSessionConfiguration(Session session)
        {
            return new Config(session);
        }
    }
}

// Stand-in for the analytics SDK's C# wrapper (Torvarel.Droid): builds tag manager instances for an
// Android application, each keeping what it stores in a folder of the application's files.

using Android.App;

namespace Torvarel.Droid
{
    public class TorvarelInstanceFactoryDroid
    {
        public TorvarelInstanceFactoryDroid(Application application)
        {
            Application = application;
        }

        public Application Application { get; }

        public ITorvarel CreateInstance(TorvarelConfig config)
        {
            return new TorvarelInstance(config, Application == null ? null : System.IO.Path.Combine(Application.FilesDir.AbsolutePath, "torvarel"));
        }
    }
}

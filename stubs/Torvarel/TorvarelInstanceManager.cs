// Stand-in for the analytics SDK's C# wrapper (Torvarel): creates tag manager instances through the
// platform's instance factory.

using Torvarel.Droid;

namespace Torvarel
{
    public class TorvarelInstanceManager : ITorvarelInstanceManager
    {
        readonly TorvarelInstanceFactoryDroid instanceFactory;

        public TorvarelInstanceManager(TorvarelInstanceFactoryDroid instanceFactory)
        {
            this.instanceFactory = instanceFactory;
        }

        public ITorvarel CreateInstance(TorvarelConfig config)
        {
            return instanceFactory.CreateInstance(config);
        }
    }
}

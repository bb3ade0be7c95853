using MonkeyCache.FileStore;
using System;

namespace Library.SelveTor.Portable.Utils.MonkeyCache
{
    public class MonkeyCacheBase
    {
        protected static void BarrelCheck()
        {
            if (string.IsNullOrEmpty(Barrel.ApplicationId))
            {
                Barrel.ApplicationId = AppApplicationId;
            }
        }

        protected const string AppApplicationId = "rm_barrel_key";
    }
}

/*
 * Holds the account, profile and environment values that TorvarelAppInstance passes to the
 * Torvarel configuration.
 */
using Torvarel;
using Environment = Torvarel.Environment;

namespace Library.SelveTor.Shared.Torvarel
{
  public static class TorvarelConfigValues
  {
    public static readonly string InstanceId = "AndroidMobileAppInstance";
    // ProfileName = https://my.torvareliq.com/setup/profiles/mobileapp
    public static readonly Environment Environment = Environment.Prod;
    public static readonly string ProfileName = "mobileapp";
    public static readonly string AccountName = "your-torvarel-account";
  }
}

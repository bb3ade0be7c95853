/*
 * Describes the verify-email page of login and registration, using the Login template, with fixed
 * tags.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeLoginVerifyEmail : TorvarelViewType
{
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.Login;
    public override string PageApplicationStep => "VerifyEmail";
    public override string PageApplicationName => "Login_Registration";
    public override string[] Tags => new[] { "Login_Registration", "VerifyEmail" };
}

/*
 * Describes the about-the-app page, reported under the Account application with the Options
 * template.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeMoreAboutTheApp : TorvarelViewType
{
    public override string PageApplicationName => "Account";
    public override string PageApplicationStep => "AboutTheApp";
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.Options;
    public override string[] Tags => new[] { "Account", "AboutTheApp" };
}

/*
 * Shared base for both reset-password screens. It fixes the page name "ResetPassword" and the
 * ResetPassword template, and sets the breadcrumb and menu tree to None. Subclasses only supply
 * the step and events.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.ResetPassword
{
    #region TorvarelViewTypeResetPasswordBase

    public abstract class TorvarelViewTypeResetPasswordBase : TorvarelViewType
    {
        public override string PageApplicationName => "ResetPassword";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.ResetPassword;
        public override TorvarelBreadCrumbType PageBreadCrumb => TorvarelBreadCrumbType.None;
        public override TorvarelTreeType PageMenuTree => TorvarelTreeType.None;
    }

    #endregion TorvarelViewTypeResetPasswordBase
}

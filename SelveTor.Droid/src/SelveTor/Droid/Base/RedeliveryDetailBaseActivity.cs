namespace SelveTor.Droid.Base
{
    /// <summary>
    /// Base of the numbered redelivery steps: each step sets its layout and views in
    /// SetContentView, which runs once the screen is created.
    /// </summary>
    public abstract class RedeliveryDetailBaseActivity : BaseActivity
    {
        protected abstract void SetContentView();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView();
        }
    }
}

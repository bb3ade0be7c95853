namespace SelveTor.Droid.General.Validators
{
    /// <summary>
    /// Accepts every value. Used for optional fields that still go through the same validation
    /// flow as the required ones.
    /// </summary>
    public class AlwaysValidType<T> : Validator<T>
    {
        public override bool IsValid(T value)
        {
            return true;
        }
    }
}

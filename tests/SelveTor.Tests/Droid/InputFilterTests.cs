using Android.App;
using Android.Text;
using Android.Widget;
using SelveTor.Droid.General.Filters;
using Xunit;

namespace SelveTor.Tests.Droid
{
    /// <summary>
    /// The filters run as the field takes typed or pasted text.
    /// </summary>
    public class InputFilterTests
    {
        private static EditText FieldWith(IInputFilter filter)
        {
            var field = new EditText(Application.Context);
            // Filters also run when Text is set from code, so setting Text stands for a paste.
            field.SetFilters(new[] { filter });
            return field;
        }

        [Fact]
        public void CharsFilterDropsTheGivenCharactersAndKeepsCleanTextAsTyped()
        {
            var email = FieldWith(new InputFilterChars(" "));

            email.Text = " some one@example.com ";
            Assert.Equal("someone@example.com", email.Text);

            email.Text = "a.b-c@example.com";
            Assert.Equal("a.b-c@example.com", email.Text);
        }

        [Fact]
        public void AlphanumericFilterKeepsOnlyLettersAndDigits()
        {
            var reference = FieldWith(new InputFilterAlphanumeric());

            reference.Text = "AB-12 3/é!";

            // 'é' is kept, so the letter test is not ASCII-only. The '-', ' ', '/' and '!' are
            // dropped.
            Assert.Equal("AB123é", reference.Text);
        }
    }
}

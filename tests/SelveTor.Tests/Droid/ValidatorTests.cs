using Android.App;
using Google.Android.Material.TextField;
using SelveTor.Droid.General;
using SelveTor.Droid.General.Validators;
using Xunit;

namespace SelveTor.Tests.Droid
{
    public class ValidatorTests
    {
        // The postcode rule of the redelivery address form.
        private const string PostcodePattern = "^[A-Z]([0-9]|[0-9][0-9]|[0-9][A-Z]|[A-Z][0-9]|[A-Z][0-9][0-9A-Z])\\s?[0-9][A-BD-HJLNP-UW-Z][A-BD-HJLNP-UW-Z]$";

        private sealed class Field
        {
            public Field(string text = "")
            {
                Layout = new TextInputLayout(Application.Context);
                var edit = new TextInputEditText(Application.Context) { Text = text };
                // Errors are read back from Layout, which the input writes to.
                Input = new MaterialTextInput(Layout, edit);
            }

            public TextInputLayout Layout { get; }

            public MaterialTextInput Input { get; }

            public string Text
            {
                set => Input.Input.Text = value;
            }
        }

        [Fact]
        public void NotEmptyRejectsNullEmptyAndBlankText()
        {
            var validator = new StringNotEmptyValidator();

            Assert.False(validator.IsValid(null));
            Assert.False(validator.IsValid(string.Empty));
            // Whitespace alone counts as empty.
            Assert.False(validator.IsValid(" \t "));
            Assert.True(validator.IsValid("a"));
        }

        [Fact]
        public void MaxLengthAllowsTheLimitAndTreatsNullAsEmpty()
        {
            var validator = new StringMaxLenghtValidator(5);

            // The limit is inclusive: five characters pass, six fail. Null counts as length zero.
            Assert.True(validator.IsValid("12345"));
            Assert.False(validator.IsValid("123456"));
            Assert.True(validator.IsValid(null));
        }

        [Fact]
        public void RegexIgnoresSurroundingSpacesAndNeverMatchesNull()
        {
            var validator = new RegexMatchValidator(PostcodePattern);

            // Text is trimmed before matching. The pattern is anchored, so " X" after a postcode
            // still fails.
            Assert.True(validator.IsValid("  SW1A 1AA "));
            Assert.False(validator.IsValid("SW1A 1AA X"));
            Assert.False(validator.IsValid(null));
        }

        [Fact]
        public void InputValidatorShowsTheFirstFailingValidatorsMessage()
        {
            var postcode = new Field();
            var validator = new InputValidator();
            // Validators run in list order. Empty text fails both, but only "required" is shown.
            validator.AddInput(postcode.Input, new List<Validator<string>>
            {
                new StringNotEmptyValidator("required"),
                new RegexMatchValidator(PostcodePattern, "invalid postcode"),
            });

            validator.Validate();
            Assert.False(validator.IsValid);
            Assert.Equal("required", postcode.Layout.Error);

            postcode.Text = "not a postcode";
            validator.Validate();
            Assert.False(validator.IsValid);
            Assert.Equal("invalid postcode", postcode.Layout.Error);

            postcode.Text = "SW1A 1AA";
            validator.Validate();
            Assert.True(validator.IsValid);
            // Passing clears the error to null, not to an empty string.
            Assert.Null(postcode.Layout.Error);
        }

        [Fact]
        public void InputValidatorFailsWhenAnyInputFailsAndClearsTheValidOnes()
        {
            var street = new Field("High Street");
            var city = new Field();
            var validator = new InputValidator();
            validator.AddInput(street.Input, new StringNotEmptyValidator("street required"));
            validator.AddInput(city.Input, new StringNotEmptyValidator("city required"));
            // A stale error is set first to show that Validate clears it on a valid input.
            street.Input.SetInvalid("old error");

            validator.Validate();

            Assert.False(validator.IsValid);
            Assert.True(street.Input.IsValid);
            Assert.Null(street.Layout.Error);
            Assert.False(city.Input.IsValid);
            Assert.Equal("city required", city.Layout.Error);
        }

        [Fact]
        public void ChainedValidatorFailsOnlyWhenNoInputPassesAndReportsTheLastMessage()
        {
            var flat = new Field();
            var building = new Field();
            var number = new Field();
            var chained = new ChainedInputValidator();
            // The single space puts the first two fields in an error state without text; only the
            // last field carries the message.
            chained.AddInput(flat.Input, new StringNotEmptyValidator(), " ");
            chained.AddInput(building.Input, new StringNotEmptyValidator(), " ");
            chained.AddInput(number.Input, new StringNotEmptyValidator(), "Please enter at least one");
            var reported = new List<string>();
            chained.OnErrorMessageChanged += (sender, message) => reported.Add(message);

            chained.Validate();

            Assert.False(chained.IsValid);
            Assert.Equal(" ", flat.Layout.Error);
            Assert.Equal(" ", building.Layout.Error);
            Assert.Equal("Please enter at least one", number.Layout.Error);
            // The event fires once, with the last input's message.
            Assert.Equal(new[] { "Please enter at least one" }, reported);

            building.Text = "Rose Cottage";
            chained.Validate();

            Assert.True(chained.IsValid);
            Assert.All(new[] { flat, building, number }, field => Assert.Null(field.Layout.Error));
            // When valid, an empty string is reported, not null.
            Assert.Equal(new[] { "Please enter at least one", string.Empty }, reported);

            // The message is reported only when it changes.
            chained.Validate();
            Assert.Equal(2, reported.Count);
        }
    }
}

/*
 * Holds the state shared by the text-input wrappers: the current text in Value, an IsValid flag
 * and a ValidationError message. Changes to Value and IsValid are announced through
 * INotifyPropertyChanged, and InputFinished is an event that subclasses raise.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using EventHandler = System.EventHandler;

namespace SelveTor.Droid.General
{
    public abstract class MaterialTextInputBase : INotifyPropertyChanged
    {
        private bool isValid;
        private string value;

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler InputFinished;

        /// <summary>
        /// Subclasses set this without raising PropertyChanged, so listeners must read it after
        /// IsValid changes.
        /// </summary>
        public string ValidationError { get; protected set; }

        public bool IsValid
        {
            get => isValid;
            set => SetField(ref isValid, value);
        }

        public string Value
        {
            get => value;
            set => SetField(ref this.value, value);
        }

        protected void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// InputFinished is typed as a plain EventHandler but receives PropertyChangedEventArgs
        /// whose name is the calling member, for example Input_EditorAction.
        /// </summary>
        protected void OnInputFinished([CallerMemberName] string name = null)
        {
            InputFinished?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Always stores the value and raises PropertyChanged, even when the new value equals the
        /// old one, and always returns true.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}

/*
 * Holds one read-only value inside a Java.Lang.Object for Java-typed APIs.
 */
namespace SelveTor.Droid.ArImages.ViewModels;

public class SimpleLiveData<T> : Java.Lang.Object
{
    public T Value { get; }
    public SimpleLiveData(T value) => Value = value;
}

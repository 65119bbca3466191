/*
 * Each data-returning operation of the value-object service gets its own args type here. The
 * subclasses add nothing but a fixed TResult and a constructor that passes all four arguments to
 * the base. The base's Result casts the first element of the results array. The query returns a
 * collection of V_ValueObjectClass. Publish, disable and delete, for both classes and values,
 * return collections of strings.
 */
namespace Weldalor.Foundation.ValueObject
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using Weldalor.Foundation.DataEntity.ValueObject;

    /// <summary>
    /// The completed-event args of the proxy's operations that return data. Each keeps the
    /// results array that the proxy hands it; Result is the operation's return value and throws
    /// the call's Error, if any, when read.
    /// </summary>
    public class ValueObjectServiceCompletedEventArgs<TResult> : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        public ValueObjectServiceCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public TResult Result
        {
            get
            {
                // If Cancelled is set, this throws InvalidOperationException. Otherwise, if Error
                // is set, it throws TargetInvocationException with Error as the inner exception.
                // Handlers should check Error and Cancelled before reading Result.
                base.RaiseExceptionIfNecessary();
                // A null or empty results array throws here. For example, new object[] { ids }
                // gives ids back, and a null first element gives null when TResult is a reference
                // type.
                return (TResult) this.results[0];
            }
        }
    }

    public class QueryValueObjectClassCompletedEventArgs : ValueObjectServiceCompletedEventArgs<ObservableCollection<V_ValueObjectClass>>
    {
        public QueryValueObjectClassCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class PublishValueObjectClassCompletedEventArgs : ValueObjectServiceCompletedEventArgs<ObservableCollection<string>>
    {
        public PublishValueObjectClassCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class PublishValueObjectCompletedEventArgs : ValueObjectServiceCompletedEventArgs<ObservableCollection<string>>
    {
        public PublishValueObjectCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class DisableValueObjectClassCompletedEventArgs : ValueObjectServiceCompletedEventArgs<ObservableCollection<string>>
    {
        public DisableValueObjectClassCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class DisableValueObjectCompletedEventArgs : ValueObjectServiceCompletedEventArgs<ObservableCollection<string>>
    {
        public DisableValueObjectCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class DeleteValueObjectClassCompletedEventArgs : ValueObjectServiceCompletedEventArgs<ObservableCollection<string>>
    {
        public DeleteValueObjectClassCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class DeleteValueObjectCompletedEventArgs : ValueObjectServiceCompletedEventArgs<ObservableCollection<string>>
    {
        public DeleteValueObjectCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
}

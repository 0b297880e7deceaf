// Replacement of the UniRx library, written from its callers: Observable.Interval and Take hand on
// to System.Reactive, whose Subscribe(Action<T>) (namespace System) the callers use.
using System;

namespace UniRx
{
    public static class Observable
    {
        public static IObservable<long> Interval(TimeSpan period)
        {
            return System.Reactive.Linq.Observable.Interval(period);
        }

        public static IObservable<T> Take<T>(this IObservable<T> source, int count)
        {
            return System.Reactive.Linq.Observable.Take(source, count);
        }
    }
}

namespace UniRx.Diagnostics
{
}

// Stand-in for Visual Studio's isolation runtime (Microsoft.QualityTools.Testing.Fakes), which is
// not served and cannot run here: there is no profiler to detour methods. Only the delegates and
// helpers that the generated fakes call.
namespace Microsoft.QualityTools.Testing.Fakes
{
    public static class FakesDelegates
    {
        public delegate void Action();
        public delegate void Action<T>(T arg);
        public delegate void Action<T1, T2>(T1 arg1, T2 arg2);
        public delegate void Action<T1, T2, T3>(T1 arg1, T2 arg2, T3 arg3);
        public delegate TResult Func<T, TResult>(T arg);
        public delegate TResult Func<T1, T2, TResult>(T1 arg1, T2 arg2);
    }

    // Turns a delegate without the instance into one that takes the instance first and ignores it.
    public static class FakesExtensions
    {
        public static FakesDelegates.Action<T> Uncurrify<T>(FakesDelegates.Action action)
        {
            if (action == null) return null;
            return delegate (T @this) { action(); };
        }

        public static FakesDelegates.Action<T, T1> Uncurrify<T, T1>(FakesDelegates.Action<T1> action)
        {
            if (action == null) return null;
            return delegate (T @this, T1 arg1) { action(arg1); };
        }

        public static FakesDelegates.Action<T, T1, T2> Uncurrify<T, T1, T2>(FakesDelegates.Action<T1, T2> action)
        {
            if (action == null) return null;
            return delegate (T @this, T1 arg1, T2 arg2) { action(arg1, arg2); };
        }

        public static FakesDelegates.Func<T, T1, TResult> Uncurrify<T, T1, TResult>(FakesDelegates.Func<T1, TResult> func)
        {
            if (func == null) return null;
            return delegate (T @this, T1 arg1) { return func(arg1); };
        }
    }
}

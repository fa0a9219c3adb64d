// Stand-in for Visual Studio's isolation runtime (Microsoft.QualityTools.Testing.Fakes.Stubs),
// which is not served and cannot run here. Stubs are plain subclasses; only the interfaces and
// defaults that the generated stubs use.
using System;

namespace Microsoft.QualityTools.Testing.Fakes.Stubs
{
    public interface IStubBehavior
    {
    }

    public interface IStubObserver
    {
    }

    public interface IStub
    {
        IStubBehavior InstanceBehavior { get; set; }
    }

    public interface IStub<T> : IStub where T : class
    {
    }

    public interface IStubObservable
    {
        IStubObserver InstanceObserver { get; set; }
    }

    public interface IPartialStub
    {
        bool CallBase { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StubClassAttribute : Attribute
    {
        public StubClassAttribute(Type stubbedType)
        {
            StubbedType = stubbedType;
        }

        public Type StubbedType { get; private set; }
    }

    public static class StubBehaviors
    {
        sealed class Behavior : IStubBehavior
        {
        }

        public static IStubBehavior Current = new Behavior();

        public static IStubBehavior GetValueOrCurrent(IStubBehavior behavior)
        {
            return behavior ?? Current;
        }
    }

    public static class StubObservers
    {
        public static IStubObserver Current;

        public static IStubObserver GetValueOrCurrent(IStubObserver observer)
        {
            return observer ?? Current;
        }
    }
}

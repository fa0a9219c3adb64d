/*
 * Declares generic delegate types with a ref parameter, which the standard Action and Func
 * delegates cannot express.
 */
namespace Microsoft.QualityTools.Testing.Fakes.Delegates
{
    using System.Diagnostics;


    [DebuggerNonUserCode]
    public static class CE603HALDelegates
    {
        public delegate void Ref0Action2<TRef0, T1>(ref TRef0 str, T1 input);

        public delegate R Ref0Func3<TRef0, T1, R>(ref TRef0 msg, T1 keyData);

        /// <summary>
        /// Unlike the other two, the ref parameter here comes second.
        /// </summary>
        public delegate void Ref1Action3<T0, TRef1, T2>(T0 @this, ref TRef1 str, T2 input);
    }
}

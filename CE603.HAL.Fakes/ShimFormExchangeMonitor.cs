/*
 * Replaces the behavior of FormExchangeMonitor members at run time with delegates supplied by a
 * test, through the Fakes shim runtime. Each property setter registers a detour. The
 * instance-level setters on ShimFormExchangeMonitor pass base.Instance, so they affect only the
 * wrapped object. The setters in AllInstances pass null, so they cover every object, and their
 * delegates receive the instance as the first argument. Bind overloads redirect one interface of
 * the wrapped instance to another object, and Behavior decides what happens to members that have
 * no detour.
 */
namespace CE603.HAL.Fakes {
    using CE603.HAL;
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// The ShimClass attribute ties this class to FormExchangeMonitor, which tells the runtime
    /// whose methods the detours below rewrite.
    /// </summary>
    [Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(FormExchangeMonitor))]
    [DebuggerNonUserCodeAttribute()]
    [DebuggerDisplayAttribute("Shim of FormExchangeMonitor")]
    public class ShimFormExchangeMonitor : ShimBase<FormExchangeMonitor> {
        
        public ShimFormExchangeMonitor() {
        }
        
        /// <summary>
        /// Wraps an existing FormExchangeMonitor, so base.Instance refers to it and each
        /// instance-level setter below detours calls on that one object.
        /// </summary>
        public ShimFormExchangeMonitor(FormExchangeMonitor instance) : 
                base(instance) {
        }
        
        /// <summary>
        /// Redirects the wrapped instance's IComponent members to target. The null check runs
        /// first, so a null target throws ArgumentNullException before anything is registered.
        /// Returning this allows chaining, for example shim.Bind(a).Bind(b).
        /// </summary>
        public ShimFormExchangeMonitor Bind(IComponent target) {
            if ((target == null)) {
                throw new System.ArgumentNullException("target");
            }
            ShimRuntime.Bind<FormExchangeMonitor, ShimFormExchangeMonitor, IComponent>(this, target);
            return this;
        }
        
        /// <summary>
        /// Same pattern as the IComponent overload. The generic arguments pick which interface is
        /// redirected, so each overload covers exactly one interface.
        /// </summary>
        public ShimFormExchangeMonitor Bind(ISynchronizeInvoke target) {
            if ((target == null)) {
                throw new System.ArgumentNullException("target");
            }
            ShimRuntime.Bind<FormExchangeMonitor, ShimFormExchangeMonitor, ISynchronizeInvoke>(this, target);
            return this;
        }
        
        public ShimFormExchangeMonitor Bind(IBindableComponent target) {
            if ((target == null)) {
                throw new System.ArgumentNullException("target");
            }
            ShimRuntime.Bind<FormExchangeMonitor, ShimFormExchangeMonitor, IBindableComponent>(this, target);
            return this;
        }
        
        public ShimFormExchangeMonitor Bind(IContainerControl target) {
            if ((target == null)) {
                throw new System.ArgumentNullException("target");
            }
            ShimRuntime.Bind<FormExchangeMonitor, ShimFormExchangeMonitor, IContainerControl>(this, target);
            return this;
        }
        
        public ShimFormExchangeMonitor Bind(IDropTarget target) {
            if ((target == null)) {
                throw new System.ArgumentNullException("target");
            }
            ShimRuntime.Bind<FormExchangeMonitor, ShimFormExchangeMonitor, IDropTarget>(this, target);
            return this;
        }
        
        public ShimFormExchangeMonitor Bind(IWin32Window target) {
            if ((target == null)) {
                throw new System.ArgumentNullException("target");
            }
            ShimRuntime.Bind<FormExchangeMonitor, ShimFormExchangeMonitor, IWin32Window>(this, target);
            return this;
        }
        
        /// <summary>
        /// Binding IDisposable redirects the public Dispose contract. The non-public Dispose(bool)
        /// is detoured separately through DisposeBoolean.
        /// </summary>
        public ShimFormExchangeMonitor Bind(System.IDisposable target) {
            if ((target == null)) {
                throw new System.ArgumentNullException("target");
            }
            ShimRuntime.Bind<FormExchangeMonitor, ShimFormExchangeMonitor, System.IDisposable>(this, target);
            return this;
        }
        
        /// <summary>
        /// Static because a constructor detour cannot belong to an object that already exists. The
        /// delegate receives the newly constructed FormExchangeMonitor.
        /// </summary>
        public static FakesDelegates.Action<FormExchangeMonitor> Constructor {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 20)]
            set {
                // A null instance, the name ".ctor" and an empty Type array together select the
                // public parameterless constructor for every construction.
                ShimRuntime.SetShimPublicInstance(value, typeof(FormExchangeMonitor), null, ".ctor", typeof(void), new System.Type[0]);
            }
        }
        
        /// <summary>
        /// The delegate has no instance parameter. Uncurrify adapts it to the instance-taking form
        /// the runtime stores, and base.Instance restricts the detour to the wrapped object.
        /// </summary>
        public FakesDelegates.Action<bool> DisposeBoolean {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Dispose", 36)]
            set {
                // The array { typeof(bool) } picks the Dispose(bool) overload. The typeof(void)
                // return type is also part of the signature being matched.
                ShimRuntime.SetShimNonPublicInstance(FakesExtensions.Uncurrify<FormExchangeMonitor, bool>(value), typeof(FormExchangeMonitor), base.Instance, "Dispose", typeof(void), new System.Type[] { typeof(bool) });
            }
        }
        
        /// <summary>
        /// Detours the non-public FormDebug_FormClosing handler on this instance only. The delegate
        /// receives the same sender and FormClosingEventArgs the handler would have received.
        /// </summary>
        public FakesDelegates.Action<object, FormClosingEventArgs> FormDebug_FormClosingObjectFormClosingEventArgs {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("FormDebug_FormClosing", 36)]
            set {
                ShimRuntime.SetShimNonPublicInstance(FakesExtensions.Uncurrify<FormExchangeMonitor, object, FormClosingEventArgs>(value), typeof(FormExchangeMonitor), base.Instance, "FormDebug_FormClosing", typeof(void), new System.Type[] { typeof(object), typeof(FormClosingEventArgs) });
            }
        }
        
        /// <summary>
        /// The empty Type array selects the parameterless InitializeComponent. The delegate takes
        /// no arguments because Uncurrify supplies the instance binding.
        /// </summary>
        public FakesDelegates.Action InitializeComponent {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("InitializeComponent", 36)]
            set {
                ShimRuntime.SetShimNonPublicInstance(FakesExtensions.Uncurrify<FormExchangeMonitor>(value), typeof(FormExchangeMonitor), base.Instance, "InitializeComponent", typeof(void), new System.Type[0]);
            }
        }
        
        /// <summary>
        /// The property name appends the parameter type to TextToHex. Whatever the delegate returns
        /// replaces TextToHex's result for the given string.
        /// </summary>
        public FakesDelegates.Func<string, string> TextToHexString {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("TextToHex", 36)]
            set {
                // typeof(string) appears twice: once as the return type and once as the single
                // entry in the parameter array.
                ShimRuntime.SetShimNonPublicInstance(FakesExtensions.Uncurrify<FormExchangeMonitor, string, string>(value), typeof(FormExchangeMonitor), base.Instance, "TextToHex", typeof(string), new System.Type[] { typeof(string) });
            }
        }
        
        /// <summary>
        /// The Clear and Save click handlers share the (object, EventArgs) signature. Only the
        /// method-name string tells their detours apart.
        /// </summary>
        public FakesDelegates.Action<object, EventArgs> toolStripButton_Clear_ClickObjectEventArgs {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("toolStripButton_Clear_Click", 36)]
            set {
                ShimRuntime.SetShimNonPublicInstance(FakesExtensions.Uncurrify<FormExchangeMonitor, object, EventArgs>(value), typeof(FormExchangeMonitor), base.Instance, "toolStripButton_Clear_Click", typeof(void), new System.Type[] { typeof(object), typeof(EventArgs) });
            }
        }
        
        public FakesDelegates.Action<object, EventArgs> toolStripButton_Save_ClickObjectEventArgs {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("toolStripButton_Save_Click", 36)]
            set {
                ShimRuntime.SetShimNonPublicInstance(FakesExtensions.Uncurrify<FormExchangeMonitor, object, EventArgs>(value), typeof(FormExchangeMonitor), base.Instance, "toolStripButton_Save_Click", typeof(void), new System.Type[] { typeof(object), typeof(EventArgs) });
            }
        }
        
        /// <summary>
        /// CurrentProxy lets members without a detour run their existing code.
        /// </summary>
        public static void BehaveAsCurrent() {
            Behavior = ShimBehaviors.CurrentProxy;
        }
        
        /// <summary>
        /// NotImplemented makes calls to members without a detour throw instead of running their
        /// existing code.
        /// </summary>
        public static void BehaveAsNotImplemented() {
            Behavior = ShimBehaviors.NotImplemented;
        }
        
        /// <summary>
        /// There is only a setter. Attaching to the type applies the behavior to every
        /// FormExchangeMonitor, not just the wrapped one.
        /// </summary>
        public static IShimBehavior Behavior {
            set {
                ShimBehaviors.AttachToType(typeof(FormExchangeMonitor), value);
            }
        }
        
        /// <summary>
        /// Defines shims for all instances of the shimmed type.
        /// </summary>
        public static class AllInstances {
            
            /// <summary>
            /// ViewString can only be detoured here, for all instances. Its first parameter is
            /// passed by ref, so the delegate type carries a ref string that the detour can assign
            /// back to the caller.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.Delegates.CE603HALDelegates.Ref1Action3<FormExchangeMonitor, string, bool> ViewStringStringRefBoolean {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ViewString", 20)]
                set {
                    // MakeByRefType is needed because the runtime matches ViewString's signature
                    // exactly, and a plain string type would describe a different parameter list.
                    ShimRuntime.SetShimPublicInstance(value, typeof(FormExchangeMonitor), null, "ViewString", typeof(void), new System.Type[] { typeof(string).MakeByRefType(), typeof(bool) });
                }
            }
            
            /// <summary>
            /// Unlike the instance-level DisposeBoolean, this delegate already takes the
            /// FormExchangeMonitor as its first argument, so no Uncurrify step is needed.
            /// </summary>
            public static FakesDelegates.Action<FormExchangeMonitor, bool> DisposeBoolean {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Dispose", 36)]
                set {
                    // Passing null instead of base.Instance is what widens the detour to every
                    // instance.
                    ShimRuntime.SetShimNonPublicInstance(value, typeof(FormExchangeMonitor), null, "Dispose", typeof(void), new System.Type[] { typeof(bool) });
                }
            }
            
            public static FakesDelegates.Action<FormExchangeMonitor, object, FormClosingEventArgs> FormDebug_FormClosingObjectFormClosingEventArgs {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("FormDebug_FormClosing", 36)]
                set {
                    ShimRuntime.SetShimNonPublicInstance(value, typeof(FormExchangeMonitor), null, "FormDebug_FormClosing", typeof(void), new System.Type[] { typeof(object), typeof(FormClosingEventArgs) });
                }
            }
            
            /// <summary>
            /// The delegate receives the instance whose InitializeComponent is being called, which
            /// lets one detour tell different objects apart.
            /// </summary>
            public static FakesDelegates.Action<FormExchangeMonitor> InitializeComponent {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("InitializeComponent", 36)]
                set {
                    ShimRuntime.SetShimNonPublicInstance(value, typeof(FormExchangeMonitor), null, "InitializeComponent", typeof(void), new System.Type[0]);
                }
            }
            
            /// <summary>
            /// The delegate gets the instance and the input string, and its result becomes
            /// TextToHex's return value for that call.
            /// </summary>
            public static FakesDelegates.Func<FormExchangeMonitor, string, string> TextToHexString {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("TextToHex", 36)]
                set {
                    ShimRuntime.SetShimNonPublicInstance(value, typeof(FormExchangeMonitor), null, "TextToHex", typeof(string), new System.Type[] { typeof(string) });
                }
            }
            
            /// <summary>
            /// Applies to every instance's Clear click handler. The delegate receives the instance,
            /// followed by the sender and EventArgs.
            /// </summary>
            public static FakesDelegates.Action<FormExchangeMonitor, object, EventArgs> toolStripButton_Clear_ClickObjectEventArgs {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("toolStripButton_Clear_Click", 36)]
                set {
                    ShimRuntime.SetShimNonPublicInstance(value, typeof(FormExchangeMonitor), null, "toolStripButton_Clear_Click", typeof(void), new System.Type[] { typeof(object), typeof(EventArgs) });
                }
            }
            
            /// <summary>
            /// Same shape as the Clear handler. Setting one does not affect the other, because each
            /// is registered under its own method name.
            /// </summary>
            public static FakesDelegates.Action<FormExchangeMonitor, object, EventArgs> toolStripButton_Save_ClickObjectEventArgs {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("toolStripButton_Save_Click", 36)]
                set {
                    ShimRuntime.SetShimNonPublicInstance(value, typeof(FormExchangeMonitor), null, "toolStripButton_Save_Click", typeof(void), new System.Type[] { typeof(object), typeof(EventArgs) });
                }
            }
        }
    }
}

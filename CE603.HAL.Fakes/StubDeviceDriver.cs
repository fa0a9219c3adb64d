namespace CE603.HAL.Fakes {
    using CE603.HAL;
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    using System.Diagnostics;
    
    
    /// <summary>
    /// Stub type of CE603.HAL.DeviceDriver
    /// </summary>
    [Microsoft.QualityTools.Testing.Fakes.Stubs.StubClassAttribute(typeof(DeviceDriver))]
    [DebuggerNonUserCodeAttribute()]
    [DebuggerDisplayAttribute("Stub of DeviceDriver")]
    public class StubDeviceDriver : DeviceDriver, IStub<DeviceDriver>, IStubObservable, IPartialStub, IStub {
        
        /// <summary>
        /// Defaults to false.
        /// </summary>
        private bool ___callBase;
        
        private IStubBehavior ___instanceBehavior;
        
        private IStubObserver ___instanceObserver;
        
        /// <summary>
        /// Initializes a new instance
        /// </summary>
        public StubDeviceDriver() {
                // InitializeStub has no body, so construction adds nothing beyond DeviceDriver's
                // own constructor.
                this.InitializeStub();
        }
        
        /// <summary>
        /// Initializes the stub state
        /// </summary>
        private void InitializeStub() {
        }
        
        /// <summary>
        /// Gets and sets a value indicating whether the members of
        /// the inherited object should be called.
        /// </summary>
        public bool CallBase {
            get {
                return this.___callBase;
            }
            set {
                this.___callBase = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the observer of this stub instance.
        /// </summary>
        /// <returns>The stub observer.</returns>
        public IStubObserver InstanceObserver {
            get {
                // A null field falls back to the current observer in StubObservers, so leaving it
                // unset follows the shared setting.
                return StubObservers.GetValueOrCurrent(this.___instanceObserver);
            }
            set {
                this.___instanceObserver = value;
            }
        }
        
        public IStubBehavior InstanceBehavior {
            get {
                // A null field falls back to the current StubBehaviors setting, in the same way as
                // InstanceObserver.
                return StubBehaviors.GetValueOrCurrent(this.___instanceBehavior);
            }
            set {
                this.___instanceBehavior = value;
            }
        }
    }
}

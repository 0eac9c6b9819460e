namespace DataSetSQLEngine.My {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Diagnostics;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;



    [GeneratedCode("MyTemplate", "8.0.0.0")]
    [HideModuleName()]
    [StandardModule()]
    internal sealed class MyProject {
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComVisible(false)]
        internal sealed class ThreadSafeObjectProvider<T> where T : new() {
            private readonly global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T> m_Context = new global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T>();

            internal T GetInstance {
                [DebuggerHidden()]
                get {
                    T value = this.m_Context.Value;
                    if ((object)value == null) {
                        value = new T();
                        this.m_Context.Value = value;
                    }
                    return value;
                }
            }

            [DebuggerHidden()]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public ThreadSafeObjectProvider() { }
        }

        private static readonly ThreadSafeObjectProvider<global::DataSetSQLEngine.My.MyComputer> m_ComputerObjectProvider = new ThreadSafeObjectProvider<global::DataSetSQLEngine.My.MyComputer>();
        [HelpKeyword("My.Computer")]
        
        internal static global::DataSetSQLEngine.My.MyComputer Computer {
            [DebuggerHidden()]
            get { return m_ComputerObjectProvider.GetInstance; }
        }

        private static readonly ThreadSafeObjectProvider<global::DataSetSQLEngine.My.MyApplication> m_AppObjectProvider = new ThreadSafeObjectProvider<global::DataSetSQLEngine.My.MyApplication>();
        [HelpKeyword("My.Application")]
        
        internal static global::DataSetSQLEngine.My.MyApplication Application {
            [DebuggerHidden()]
            get { return m_AppObjectProvider.GetInstance; }
        }

        private static readonly ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.User> m_UserObjectProvider = new ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.User>();
        [HelpKeyword("My.User")]
        
        internal static global::Microsoft.VisualBasic.ApplicationServices.User User {
            [DebuggerHidden()]
            get { return m_UserObjectProvider.GetInstance; }
        }

        private static readonly ThreadSafeObjectProvider<MyWebServices> m_MyWebServicesObjectProvider = new ThreadSafeObjectProvider<MyWebServices>();
        [HelpKeyword("My.WebServices")]
        
        internal static MyWebServices WebServices {
            [DebuggerHidden()]
            get { return m_MyWebServicesObjectProvider.GetInstance; }
        }
        
        [MyGroupCollection("System.Web.Services.Protocols.SoapHttpClientProtocol", "Create__Instance__", "Dispose__Instance__", "")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal sealed class MyWebServices {
            [DebuggerHidden()]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public override bool Equals(object o) {
                return base.Equals(RuntimeHelpers.GetObjectValue(o));
            }

            [DebuggerHidden()]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public override int GetHashCode() {
                return base.GetHashCode();
            }

            [DebuggerHidden()]
            [EditorBrowsable(EditorBrowsableState.Never)]
            internal new Type GetType() {
                return typeof(MyWebServices);
            }

            [DebuggerHidden()]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public override string ToString() {
                return base.ToString();
            }

            [DebuggerHidden()]
            private static T Create__Instance__<T>(T instance) where T : new() {
                if (instance == null) { return new T(); }
                else { return instance; }
            }

            [DebuggerHidden()]
            private void Dispose__Instance__<T>(ref T instance) {
                instance = default(T);
            }

            [DebuggerHidden()]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public MyWebServices() { }

            #region  My.WebServices Definition

            #endregion

        }
    }
}

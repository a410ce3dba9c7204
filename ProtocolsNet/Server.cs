/*
 * Turns calls on IDorbetec into named calls on a native connection. Server fixes the proxied type
 * to IDorbetec, and its base AbstractServer is a RealProxy whose transparent proxy, returned by
 * the Server property, routes every call to Invoke. Invoke looks up the method's CallMethod name
 * and calls Module1.CallVerbindung with that name and the arguments on the Verbindung's native
 * pointer. It then wraps the result or the error in a ReturnMessage.
 */
using System;
using System.Runtime.Remoting; // ObjRef
using System.Runtime.Remoting.Activation; // ActivationServices
using System.Runtime.Remoting.Messaging; // IMethodCallMessage
using System.Runtime.Remoting.Proxies; // RealProxy
using System.Runtime.Remoting.Services; // RemotingServices
using System.Runtime.Remoting.Lifetime; // ILease
using System.Runtime.Serialization; // SerializationEntry
using System.Runtime.InteropServices; // MarshalAsAttribute


namespace ProtocolsNet {
    [CLSCompliant(true)]
    public partial class AbstractServer : RealProxy {
        Type m_type;
        Verbindung m_Verbindung;


        public AbstractServer(Verbindung v, Type type) : base(type) {
            m_type = type;
            m_Verbindung = v;
        }

        public virtual object Server {
            get {
                return GetTransparentProxy();
            }
        }

        public virtual Verbindung CurrentVerbindung {
            get {
                return m_Verbindung;
            }
        }

        public override IMessage Invoke(IMessage msg) {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            System.Reflection.MethodInfo methode = (System.Reflection.MethodInfo)call.MethodBase;
            // If the method has no CallMethod attribute, this is null. Reading callMethod.Method
            // inside the try then raises a NullReferenceException, which comes back to the caller
            // as the call's exception.
            CallMethod callMethod = (CallMethod)Attribute.GetCustomAttribute(methode, typeof(CallMethod));
            try {
                string fehler;
                object ergebnis;
                unsafe {
                    ergebnis = Module1.CallVerbindung(m_Verbindung.m_Verbindung, callMethod.Method, call.Args, out fehler);
                }
                if (fehler != null)
                    return new ReturnMessage(new Exception(fehler), call);
                // Example: if the connection delivers an Int16 for a method declared to return
                // Int32, IsInstanceOfType fails, and the value goes to ConvertVariantType with
                // both types. A null result skips conversion.
                if (ergebnis != null && !methode.ReturnType.IsInstanceOfType(ergebnis))
                    ergebnis = Module1.ConvertVariantType(ergebnis.GetType(), methode.ReturnType, ergebnis);
                return new ReturnMessage(ergebnis, null, 0, call.LogicalCallContext, call);
            } catch (Exception e) {
                return new ReturnMessage(e, call);
            }
        }
    }

    [CLSCompliant(true)]
    public class Server : AbstractServer {
        public Server(Verbindung v) : base(v, typeof(IDorbetec)) {
        }
    }

}

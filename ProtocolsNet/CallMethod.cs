/*
 * Attribute holding the remote call name that AbstractServer.Invoke sends for a method on the
 * proxy contract.
 */
using System;

namespace ProtocolsNet {

[AttributeUsage(AttributeTargets.Method)]
[CLSCompliant(true)]
public class CallMethod : Attribute {
    string m_method;

    public string Method {
        get {
            return m_method;
        }
    }
        
    public CallMethod(string method) {
        m_method = method;
    }
}

}

/*
 * Wraps one native connection opened through a Verbindungsfabrik with a configuration dictionary,
 * and records the first connection made for that factory as its root. Dispose clears the native
 * connection's address field. When an application adapter exists, it also frees the GCHandle the
 * adapter holds and deletes the adapter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices; // GCHandle

namespace ProtocolsNet {

    [CLSCompliant(true)]
    public class Verbindung : IDisposable {
        unsafe IApplicationAdapter* m_applicationAdapter;
        private IDictionary m_config;
        public unsafe PROTABS.Verbindung* m_Verbindung; // unbeschaedigte (= nicht modifizierte) Adresse der prothreads-Verbindung
        public IApplication m_Application; // unser .NET-Application
        public Verbindungsfabrik m_VerbindungsFabrik; // unsere .NET-Verbindungsfabrik

        public unsafe Verbindung(Verbindungsfabrik fabrik, IDictionary config)
        {
            m_VerbindungsFabrik = fabrik;
            m_config = config;
            m_Verbindung = Module1.OpenVerbindung(fabrik.m_Fabrik, config);
            // RootVerbindung reads and writes the factory's field, so only the first Verbindung
            // built on a given factory sets it; later ones leave it pointing at the first.
            if (RootVerbindung == null)
                RootVerbindung = this;
        }

        public void SetApplication(IApplication application)
        {
            m_Application = application;
        }

        unsafe void ReleaseResources()
        {
            unsafe
            {
                m_Verbindung->unbeschaedigteAdresse = 0;
            }
            // The GCHandle stored in peer is freed before the adapter is deleted, and peer is
            // zeroed so the adapter no longer holds a freed handle.
            if (m_applicationAdapter != null) {
                GCHandle handle = (GCHandle)m_applicationAdapter->peer;
                handle.Free();
                m_applicationAdapter->peer = IntPtr.Zero;
                Module1.delete(m_applicationAdapter);
            }
        }

        public Verbindung RootVerbindung {
            get {
                return m_VerbindungsFabrik.RootVerbindung;
            }
            set {
                m_VerbindungsFabrik.m_RootVerbindung = value;
            }
        }

            

        public IDictionary Config {
            get
            {
                return m_config;
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                unsafe
                {
                    ReleaseResources();
                }
            }
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

}

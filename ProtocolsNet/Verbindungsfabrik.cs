using System;
using System.Runtime.InteropServices; // GCHandle + free


namespace ProtocolsNet {
    [CLSCompliant(true)]
    public class Verbindungsfabrik : IDisposable {
        public unsafe PROTABS.Verbindungsfabrik* m_Fabrik;
        public Verbindung m_RootVerbindung;


        /// <summary>
        /// Copies the names of all registered factories from a native array ended by a null entry;
        /// an immediately null first entry gives an empty array.
        /// </summary>
        public static unsafe String[] GetAllVerbindungsfabriken()
        {
            int anzahl;

            unsafe
            {
                sbyte** c = Module1.GetRegisteredVerbindungsfabriken();

                // Counts the entries up to the null terminator; the loop has no body.
                for (anzahl = 0;*(c+anzahl) != null;anzahl++);

                // Und ordentlich in ein CLI konformes Array umschaufeln
                string[] fabriken = new string[anzahl];
                int i;
                for (i = 0; i < anzahl; i++)
                    fabriken[i] = new string(c[i]);

                return fabriken;
            }
        }

        /// <summary>
        /// The native copy of name is freed right after the lookup; an unknown name returns null,
        /// not an exception.
        /// </summary>
        public static unsafe Verbindungsfabrik CreateVerbindungsFabrik(string name)
        {
            GC.Collect(); // need to free objects, so free called in ApplicationAdapter's destructor
            unsafe
            {
                PROTABS.Verbindungsfabrik* c;

                // Parameter in unsafe konvertieren
			sbyte* unsafeName = Module1.ToNativeString(name);

                // prothreads-Hilfsfunktion aufrufen
				c = Module1.CreateVerbindungsFabrik(unsafeName);
                
                // Konversiertes Memory wieder freigeben
				Module1.delete(unsafeName);

                // Falls Fabrik noch nicht vorhanden...
                if (c == null)
                    return null;
                else
                    return new Verbindungsfabrik(c);
            }
        }

        /* Intern aufgerufene Methoden */
        private unsafe Verbindungsfabrik( PROTABS.Verbindungsfabrik* fabrik /*prothreads-Objekt*/)
        {
            m_Fabrik = fabrik;
            // Set later by the first Verbindung built on this factory.
            m_RootVerbindung = null;
        }


        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                unsafe
                {
                    ReleaseResources();
                }
			}
		}

        /// <summary>
        /// Frees nothing; m_Fabrik keeps its value after Dispose.
        /// </summary>
        private void ReleaseResources() // Anwender macht explizit ein "using CFabrik = Verbindungsfabrik.create("Name")"
        {
        }


        public Verbindung RootVerbindung {
            get {
                return m_RootVerbindung;
            }
        }


        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


	}
}

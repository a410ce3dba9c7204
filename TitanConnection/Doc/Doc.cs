using System;
using System.Collections;

namespace TitanConnection.Doc
{
    /// <summary>
    /// A document of channels that Business.doParameterUpdate writes to the device.
    /// </summary>
    public class Doc
    {
        readonly DocData docData = new DocData();

        public DocData GetDocData()
        {
            return docData;
        }
    }

    public class DocData
    {
        /// <summary>
        /// Untyped list; ParamDoc fills it with ParamKanal entries.
        /// </summary>
        readonly ArrayList kanaele = new ArrayList();

        /// <summary>
        /// Returns the list itself, so changes by callers change the document.
        /// </summary>
        public ArrayList GetKanaele()
        {
            return kanaele;
        }
    }
}

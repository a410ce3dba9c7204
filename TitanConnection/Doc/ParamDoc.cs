using System;

namespace TitanConnection.Doc
{
    /// <summary>
    /// A document of parameter channels (pnu, index, value).
    /// </summary>
    public class ParamDoc : Doc
    {
        /// <summary>
        /// Appends without checking, so the same channel can appear twice.
        /// </summary>
        public void AddNewChannel(ParamKanal kanal)
        {
            GetDocData().GetKanaele().Add(kanal);
        }
    }
}

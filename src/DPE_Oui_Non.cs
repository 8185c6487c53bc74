using System.Xml.Serialization;
using DPE;

namespace DPE
{
    /// <summary>
    /// Serialized as "0", "1" or "2". sans_objet = 0 is the default for unset fields, so code
    /// indexing by value must handle 0.
    /// </summary>
    public enum DPE_Oui_Non
    {
        /// <summary>
        /// A comprendre comme une valeur correspondant à l'absence de saisie (ou une question n'appelant pas une réponse oui / non).
        /// </summary>
        [XmlEnum(Name = "0")]
        sans_objet = 0,
        /// <summary>
        /// Oui.
        /// </summary>
        [XmlEnum(Name = "1")]
        oui = 1,
        /// <summary>
        /// Non.
        /// </summary>
        [XmlEnum(Name = "2")]
        non = 2,
    }
}

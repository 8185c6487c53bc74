/*
 * Other water heater kinds. XmlSerializer maps each member to the numeric code in its attribute,
 * so XML carries "0" to "3".
 */
namespace DPE
{
    using System.Xml.Serialization;
    public enum E_autre_type_chauffe_eau 
    {
        [XmlEnum(Name = "0")]
        sans_objet,
        [XmlEnum(Name = "1")]
        accumulateur_gaz,
        [XmlEnum(Name = "2")]
        reseau_de_chaleur,
        [XmlEnum(Name = "3")]
        autres_combustion
        
    }
}

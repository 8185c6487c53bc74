/*
 * Thermal inertia classes, which XmlSerializer writes and reads as the codes "0" to "2" instead of
 * member names.
 */
namespace DPE
{
    using System.Xml.Serialization;
    public enum E_Inertie
    {
        [XmlEnum(Name = "0")]
        Inertie_légère,
        [XmlEnum(Name = "1")]   
        Inertie_moyenne,
        [XmlEnum(Name = "2")]
        Inertie_lourde_ou_très_lourde
        
    }
}

/*
 * Altitude bands, exchanged in XML as the codes "0" to "2".
 */
namespace DPE
{
    using System.Xml.Serialization;
    public enum E_altitude 
    {
        [XmlEnum(Name = "0")]
        Alt_0_400m,
        [XmlEnum(Name = "1")]
        Alt_400_800m, 
        [XmlEnum(Name = "2")]
        Alt_superieur_800m
    }
}

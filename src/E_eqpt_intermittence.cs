/*
 * Intermittence equipment options, exchanged in XML as the codes "0" to "4".
 */
namespace DPE
{
    using System.Xml.Serialization;
    public enum E_eqpt_intermittence {
        /// <summary>
        /// XmlSerializer throws when reading a code outside "0" to "4", because only these
        /// attributed codes map to members.
        /// </summary>
        [XmlEnum(Name = "0")]
        absent,
        [XmlEnum(Name = "1")]
        central_sans_min_temperature,
        [XmlEnum(Name = "2")]
        central_avec_min_temperature,
        [XmlEnum(Name = "3")]
        par_piece_avec_min_temperature,
        [XmlEnum(Name = "4")]
        par_piece_avec_min_temperature_et_temp_detection_presence
        
    }
}

using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Xml.Serialization;



namespace DPE.DataClasses
{
    /// <summary>
    /// Input for one photovoltaic installation; it carries no result, the production is written to
    /// Sortie_batiment.Ppv.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class photovoltaique
    {
        // Surface de capteur en m2
        public double S_capteur { get; set; }
        
        // Orientation du capteur
        public E_orientation_capteur Orientation_capteur { get; set; }

        // Inclinaison du capteur
        public E_inclinaison_capteur Inclinaison_capteur { get; set; }
    }
}

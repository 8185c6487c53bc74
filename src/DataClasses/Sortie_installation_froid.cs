using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

namespace DPE.DataClasses
{
    /// <summary>
    /// Cooling result for one installation.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Sortie_installation_froid
    {

        public string nom { get; internal set; }
        // les consommations sont variables en fonction du type de système de froid
        public double SEER { get; internal set; }
        public double EER { get; internal set; }

        // consommation conventionnelle énergie primaire de l'installation froid en kWh énergie primaire par m2 de SHAB par an
        public double Cfr { get; internal set; }
        /// <summary>
        /// Need, where Cfr above is the consumption.
        /// </summary>
        public double Bfr { get; internal set; }
    }
}

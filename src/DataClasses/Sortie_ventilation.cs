/*
 * Carries one ventilation result, Pventmoy, zero until assembly code assigns it through the
 * internal setter.
 */
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

using System.Xml.Serialization;

namespace DPE.DataClasses
{
    [ClassInterface(ClassInterfaceType.AutoDual)]

    public class Sortie_ventilation
    {
        // Puissance ventilateurs
        public double Pventmoy { get; internal set; }
    }

}

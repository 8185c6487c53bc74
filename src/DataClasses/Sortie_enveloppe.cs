/*
 * Carries the envelope results GV and DR, readable by any caller but assignable only inside the
 * assembly; both stay zero until set.
 */
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

using System.Xml.Serialization;

namespace DPE.DataClasses
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class Sortie_Enveloppe
    {

        public double GV { get; internal set; }


        public double DR { get; internal set; } // Ratio Déperditions énergétiques (W/K) / SU (m²)
  
    }

}

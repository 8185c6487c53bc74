using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

namespace DPE.DataClasses
{
    /// <summary>
    /// Heating installation result; the generator and emitter lists stay null until the engine
    /// fills them.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Sortie_installation
    {
        /* renvoie une chaine de caractère correspondant au nom du générateur.
         * La saisie du nom se fait en comparant le nom saisi par l'utilisateur dans le formulaire à un nom donné dans la librairie "générateur de chauffage"
         */
        public string nom { get; internal set; }
        /// <summary>
        /// Cch_bois is one wood total here, whereas Sortie_batiment splits wood into four kinds.
        /// </summary>
        public double Cch1 { get; internal set; }
        public double Bch { get; internal set; }
        public double Cch_electricite { get; internal set; }
        public double Cch_gaz { get; internal set; }
        public double Cch_fioul { get; internal set; }
        public double Cch_bois { get; internal set; }
        public double Cch_RCU { get; internal set; }
        public double Cch_propane { get; internal set; }
        public double Cch_butane { get; internal set; }
        public double Cch_charbon { get; internal set; }
        public double Cch_solaire { get; internal set; }
        public double Cch_appoint_elec { get; internal set; }
        public double Caux_dist_ch { get; internal set; }
        public double Qaux_ch { get; internal set; }
        /// <summary>
        /// Fch is reported alongside Cch_solaire.
        /// </summary>
        public double Fch { get; internal set; }

        /// <summary>
        /// Collection des sorties des générateurs
        /// </summary>
        public List<Sortie_generateur> generateur_collection_sortie { get; internal set; }
        public List<Sortie_emetteur> emetteur_collection_sortie { get; internal set; }




    }
}

using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

namespace DPE.DataClasses
{
    /// <summary>
    /// Hot water installation result; the generator list stays null until the engine sets it.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Sortie_installation_ECS
    {
        /* renvoie une chaine de caractère correspondant au nom du générateur.
         * La saisie du nom se fait en comparant le nom saisi par l'utilisateur dans le formulaire à un nom donné dans la librairie "générateur de chauffage"
         */
        public string nom { get; internal set; }
        public double Cecs { get; internal set; }
        public double Becs { get; internal set; }
        /// <summary>
        /// Solar production for hot water, next to the consumption Cecs.
        /// </summary>
        public double Prodsolaire_ecs { get; internal set; }
        public double Qcirc_ecs { get; internal set; }
        public double Caux_dist_ecs { get; internal set; }
        public double Rs { get; internal set; }
        public double Iecs { get; internal set; }
        public double Rd { get; internal set; }

        /// <summary>
        /// Collection des sorties des générateurs
        /// </summary>
        public List<Sortie_generateur> generateur_collection_sortie { get; internal set; }
        public double Fecs { get; internal set; }
    }
}

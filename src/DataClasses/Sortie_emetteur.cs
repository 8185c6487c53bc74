using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

namespace DPE.DataClasses
{
    /// <summary>
    /// Result for one heat emitter; the name is matched against the emitter library.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Sortie_emetteur
    {
        /* renvoie une chaine de caractère correspondant au nom de l'émetteur.
         * La saisie du nom se fait en comparant le nom saisi par l'utilisateur dans le formulaire à un nom donné dans la librairie "émetteur de chauffage".
         */
        public string nom { get; internal set; }          

        // Rendement de régulation de l'émetteur d'infiltré
        public double Rr { get; internal set; }

        // Rendement d'émission de l'émetteur d'infiltré
        public double Re { get; internal set; }

        // Rendement de distribution de l'émetteur d'infiltré
        public double Rd { get; internal set; }

        /// <summary>
        /// Unlike the other members, I0 has a public setter and can be written by COM callers.
        /// </summary>
        public double I0 { get; set; }
        public double INT1 { get; internal set; }
    }
}

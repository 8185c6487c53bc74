using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

using System.Xml.Serialization;
using System.Diagnostics.Eventing.Reader;


namespace DPE.DataClasses
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Sortie_generateur
    {
        /// <summary>
        /// Internal constructor: COM callers cannot create this type, only read the ones the engine
        /// returns.
        /// </summary>
        internal Sortie_generateur()
        {
            // 101 slots, indices 0 to 100; loops over Qpx and Tchx_final must use the same bound.
            Qpx = new double[101];
            Tchx_final = new double[101];

        }

        /* renvoie une chaine de caractère correspondant au nom du générateur.
         * La saisie du nom se fait en comparant le nom saisi par l'utilisateur dans le formulaire à un nom donné dans la librairie "générateur de chauffage"
         */
        public string nom { get; internal set; }

        // consommation conventionnelle (en kWh énergie primaire par m2 de SH par an ou kWh d'EP par an) du générateur de chauffage 
        public double Cch { get; internal set; }

        // consommation conventionnelle en kWh énergie primaire par m2 de SHAB par an du générateur de chauffage
        public double Cch_ep_m2 { get; internal set; }

        // consommation conventionnelle (en kWh énergie primaire par m2 de SH par an) du générateur d'ECS 
        public double Cecs { get; internal set; }

        // consommation conventionnelle en kWh énergie primaire par m2 de SHAB par an du générateur d'ECS
        public double Cecs_ep_m2 { get; internal set; }

        // Débit circulateur de ch
        public double Qcirc_ch { get; internal set; }

        // fraction du générateur de chauffage utilisé pour chauffer l'habitation
        public double Part_Efchauf { get; internal set; }

        // Pmfou est en réalité un debit masse, exprimée en kg/s.
        // De plus toutes les entrées / sorties concernant des énergies ou puissances sont en Wh ou en W (et non kWh)
        public double Pmfou1 { get; internal set; }
        public double Pmcons1 { get; internal set; }
        public double Ich1 { get; internal set; }
        public double Iecs1 { get; internal set; }
        
        // pertes génération de GV par génération ch
        public double Rg { get; internal set; }

        // pertes génération de ECS par génération ECS
        public double Rgecs { get; internal set; }
        /// <summary>
        /// Rg and Rgecs are ratios of generation losses to output, as their comments state.
        /// </summary>
        public double Pveil { get; internal set; }

        //rendement de génération nominal
        public double Rpn { get; internal set; }

        // rendement de génération intermédiaire
        public double Rpint { get; internal set; }
        public double Qp0 { get; internal set; }
        /// <summary>
        /// Tfonc100 and Tfonc30 have public setters, unlike the other results.
        /// </summary>
        public double Tfonc100 { get; set; }
        public double Tfonc30 { get; set; }
        /// <summary>
        /// COP applies to heating and COP_ECS to hot water; the same generator can carry both.
        /// </summary>
        public double COP { get; internal set; }
        public double COP_ECS { get; internal set; }

        public double[] Qpx { get; internal set; }
        public double[] Tchx_final { get; internal set; }

    }

    }

using System.Runtime.InteropServices;

namespace DPE.Core
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    class Calcul_photovoltaique
    {
        DataClasses.photovoltaique entree_PV;
        double[,] K;

        const double r = 0.17;          //correspond au facteur de normalisation des performances du module à 1000 W/m² (unitaire) [sans dimension]
        const double C = 0.86;          //correspond au facteur de performance du module à 1000 W/m [sans dimension]

        internal Calcul_photovoltaique(DataClasses.photovoltaique _entree_PV)
        {
            entree_PV = _entree_PV;

            // Row is orientation (1 to 5), column is tilt (1 to 4); index 0 stays at 0 and yields
            // no production.
            K = new double[6, 5];

            K[1, 1] = 1.0;	//Inclinaison = 0° (horizontal)         //cf TH-BCE 5.7 page 123 et 272
            K[1, 2] = 0.96; //Inclinaison <20°                     // cf page 272 TH-BCE
            K[1, 3] = 0.83; //Inclinaison 20 à 40°                 // cf page 272 TH-BCE
            K[1, 4] = 0.59; //> 40                                 // cf page 272 TH-BCE
            K[2, 1] = 1.00; //Aplomb(vertical) Orientation = Est  // cf page 272 TH-BCE
            K[2, 2] = 1.03; //Inclinaison <20°                     // cf page 272 TH-BCE
            K[2, 3] = 0.94; //Inclinaison 20 à 40°                 // cf page 272 TH-BCE
            K[2, 4] = 0.71; //Inclinaison >40°                     // cf page 272 TH-BCE
            K[3, 1] = 1.0;  // Aplomb(vertical) orientation = Sud
            K[3, 2] = 1.07; // Inclinaison <20°
            K[3, 3] = 0.97; // Inclinaison 20 à 40° 
            K[3, 4] = 0.73; // Inclinaison >40°
            K[4, 1] = 1.0;  // Aplomb(vertical) orientation = Ouest
            K[4, 2] = 1.03; // Inclinaison <20°
            K[4, 3] = 0.94; // Inclinaison 20 à 40°
            K[4, 4] = 0.71; // Inclinaison >40°
            K[5, 1] = 1.0;  // Inclinaison = 0°(horizontal) 
            K[5, 2] = 0.96; // Inclinaison <20°
            K[5, 3] = 0.83; // Inclinaison 20 à 40°
            K[5, 4] = 0.59; // > 40°
        }

        internal double calcul(double E_pv)
        {
            if (entree_PV != null)
            {
                // For example, K = 1.07, 20 m² and E_pv = 1300 give 1.07 × 20 × 0.17 × 1300 × 0.86
                // ≈ 4067.
                return K[(int)entree_PV.Orientation_capteur, (int)entree_PV.Inclinaison_capteur] * entree_PV.S_capteur * r * E_pv * C;
            }
            else
                return 0;
        }
    }
}

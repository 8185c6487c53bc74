/*
 * Derives the cooling unit's SEER and EER once, in the constructor, from an entered SEER or from a
 * table chosen by climate zone and installation year. calcul_Froid then shares the building
 * cooling need by cooled area and copies it to sortie_installation_froid. SEER and EER do not
 * follow later changes to the input.
 */
using System.Runtime.InteropServices;

namespace DPE.Core
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    class Calcul_installation_froid
    {
        internal DataClasses.Installation_froid entree_installation_froid;    // Variable interne qui stocke les données saisies par l'utilisateur
        internal double Bfr  { get; set; }
        internal double Cfr { get; set; }
        internal double SEER { get; private set; }
        internal double EER { get; private set; }
        internal DataClasses.Sortie_installation_froid sortie_installation_froid;

        /// <summary>
        /// Rows are the climate group (0 or 1), columns the year band: 0 before 2008, 1 for 2008 to
        /// 2014, 2 from 2015.
        /// </summary>
        double[,] tab_SEER;

        //Constructeur
        public Calcul_installation_froid(DataClasses.Installation_froid _entree_installation, E_zone_climatique zone_climatique)
        {
            entree_installation_froid = _entree_installation;
            sortie_installation_froid = new DataClasses.Sortie_installation_froid();
            tab_SEER = new double[2, 3];
            tab_SEER[0, 0] = 3.6;   //Zone chaude
            tab_SEER[0, 1] = 6.5;   // 2008 à 2014
            tab_SEER[0, 2] = 6.7;   // 2015
            tab_SEER[1, 0] = 3.25;  //Zone froide
            tab_SEER[1, 1] = 5.7;   // 2008 à 2014
            tab_SEER[1, 2] = 7.5;   // 2015
            int annee_indice;
            // EER stays 0, and SEER keeps its default 0, for energies other than electricity and
            // RCU.
            EER = 0;

            if (entree_installation_froid.energie == energie_generateur.electricité)   
            {
                if (entree_installation_froid.annee < 2008)
                {
                    annee_indice = 0;
                }
                else if (entree_installation_froid.annee < 2015)
                {
                    annee_indice = 1;
                }
                else
                {
                    annee_indice = 2;
                }
                if (entree_installation_froid.Is_SEER_connu == DPE_Oui_Non.oui)
                {
                    SEER = entree_installation_froid.SEER;
                    EER = 0.95 * SEER;
                }
                else
                {
                    int zone;
                    // Zones before H3 use the hot-zone row, and all others the cold-zone row.
                    if (zone_climatique < E_zone_climatique.H3)
                    {
                        zone = 0;
                    }
                    else
                    {
                        zone = 1;
                    }
                    SEER = tab_SEER[zone, annee_indice];
                    // Only band 0 keeps the table SEER as EER; a 2010 unit in row 1 gives SEER 5.7
                    // and EER 0.95 × 5.7 = 5.415.
                    if (annee_indice == 0)
                        EER = SEER;
                    else
                        EER = 0.95 * SEER;
                }
            }
            else if (entree_installation_froid.energie == energie_generateur.RCU)
            {
                EER = 0.7695;  //Bfr/rendement du réseau froid
            }
        }

        internal void calcul_Froid(double Bfr_bat, double Sh_total)
        {
            // Example: Bfr_bat 10000, Sh_fr 40 and Sh_total 100 give 4000; a Sh_total of 0 gives
            // infinity or NaN in double arithmetic, not an exception.
            Bfr = Bfr_bat * entree_installation_froid.Sh_fr / Sh_total;
            sortie_installation_froid.Bfr = Bfr;
        }
    }
}

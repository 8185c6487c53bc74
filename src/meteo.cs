using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace DPE
{
    internal partial class meteo
    {
        /// <summary>
        /// Only meteo can replace these tables, but any caller holding the array can still change
        /// its elements.
        /// </summary>
        internal double[,,,] meteo_tab { get; private set; }
        internal double[,,,] meteo_tab_ancien { get; private set; }
        internal double[,] meteo_tab_vent { get; private set; }
        internal double[,] meteo_tab_Epv { get; private set; }
        /// <summary>
        /// Unlike the tables above, any code in the assembly can reassign these fields.
        /// </summary>
        internal int[] Ni;
        internal int[] Nj_mois;
        internal double[,] Nhi;
        internal double[,] Fch_ecs_tab;

        /// <summary>
        /// Fills the tables from the figures of the 3CL-DPE 2021 method shipped in Data/*.csv
        /// (separator ';', decimal point '.'). Index 0 of month and zone stays unused, and the -999
        /// markers of months without heating or cooling are kept as they are.
        /// </summary>
        internal meteo()
        {
            // meteo.csv : ancien ; zone ; altitude ; mois ; then the 18 columns of Liste_tab_meteo.
            meteo_tab = new double[13, 9, 3, 18];
            meteo_tab_ancien = new double[13, 9, 3, 18];
            foreach (double[] ligne in Lire_csv("meteo.csv"))
            {
                double[,,,] tab = (ligne[0] == 0) ? meteo_tab : meteo_tab_ancien;
                for (int j = 0; j < 18; j++)
                {
                    tab[(int)ligne[3], (int)ligne[1], (int)ligne[2], j] = ligne[4 + j];
                }
            }

            // ensoleillement_pv.csv : mois ; then one column per zone, in kWh/m².
            meteo_tab_Epv = new double[13, 9];
            foreach (double[] ligne in Lire_csv("ensoleillement_pv.csv"))
            {
                for (int zone = 1; zone < 9; zone++)
                {
                    meteo_tab_Epv[(int)ligne[0], zone] = ligne[zone];
                }
            }

            // fraction_solaire.csv : zone ; Fch of solar heating ; then the five Fecs columns.
            Fch_ecs_tab = new double[9, 6];
            foreach (double[] ligne in Lire_csv("fraction_solaire.csv"))
            {
                for (int j = 0; j < 6; j++)
                {
                    Fch_ecs_tab[(int)ligne[0], j] = ligne[1 + j];
                }
            }

            Ni = new int[] { 0, 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
            Nj_mois = (int[])Ni.Clone();

            // eclairage.csv : zone ; Nh. The method gives only the annual hours, so each day of
            // the year takes Nh / 365.
            Nhi = new double[13, 9];
            foreach (double[] ligne in Lire_csv("eclairage.csv"))
            {
                for (int mois = 1; mois < 13; mois++)
                {
                    Nhi[mois, (int)ligne[0]] = ligne[1] / 365;
                }
            }
        }

        /// <summary>
        /// Reads one embedded CSV file, skipping its header line, as rows of numbers.
        /// </summary>
        private static IEnumerable<double[]> Lire_csv(string fichier)
        {
            using (StreamReader lecteur = new StreamReader(typeof(meteo).Assembly.GetManifestResourceStream(fichier)))
            {
                lecteur.ReadLine();
                string ligne;
                while ((ligne = lecteur.ReadLine()) != null)
                {
                    yield return Array.ConvertAll(ligne.Split(';'), valeur => double.Parse(valeur, CultureInfo.InvariantCulture));
                }
            }
        }
    }
}

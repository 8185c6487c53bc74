/*
 * Looks up, for one heating emitter, an intermittence factor and three yield factors from fixed
 * tables, and derives two intermittence values from that factor and a parameter G. The constructor
 * copies a few input fields and fills every table, so an instance is ready for either entry point
 * right away. INT first maps the emitter kind to a typology. It then picks one of eight
 * intermittence tables by dwelling type, individual or collective heating, divided heating and
 * per-room regulation, and divides the result by 1 + 0.1(G − 1). init_rendement, also reached
 * through calcul_Cch, reads the static yield tables by the raw integer values of the input enums.
 */
using System;
using System.Runtime.InteropServices;
using DPE.DataClasses;

namespace DPE.Core
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    internal class Calcul_emetteur
    {
        /// <summary>
        /// Input record; INT, init_rendement and initialisation_emetteur read its enum fields at
        /// call time, whereas the constructor copies a few other fields only once.
        /// </summary>
        private emetteur entree_emetteur;

        /// <summary>
        /// Set by INT from a fixed cell of the collective table (1.03) rather than from this
        /// emitter's own inputs; it stays 0 until INT runs.
        /// </summary>
        internal double INT1_bijonction_base;
        /// <summary>
        /// Set by INT as I0 scaled by the G divisor; it stays 0 until INT runs.
        /// </summary>
        internal double INT1;

        /// <summary>
        /// Zeroed by the constructor and not read or changed by any other method in this class.
        /// </summary>
        internal double S_ratio;
        internal double Sh_chauffee;
        internal int Nbre_gen;
        /// <summary>
        /// Row selector for the intermittence tables, reset by initialisation_emetteur at the start
        /// of each INT call and cast to int as the first index, so its enum values must stay within
        /// 0 to 3.
        /// </summary>
        internal E_typo_emetteur typo_emetteur { get; set; }
        /// <summary>
        /// Rr, Re and Rd are yield factors assigned only by init_rendement; they stay 0 until it
        /// runs.
        /// </summary>
        internal double Rr { get; set; }
        internal double Re { get; set; }
        internal double Rd { get; set; }
        /// <summary>
        /// Intermittence factor chosen by INT; once INT returns normally it is above 0, since lower
        /// values throw.
        /// </summary>
        internal double I0 { get; set; }
        // rajoutes exigence 2017 version 1.04
        internal E_type_emetteur type_emetteur { get; set; }
        internal string nom { get { return this.entree_emetteur.nom; } }

        /// <summary>
        /// Both values are copied once in the constructor, and the private setters keep code
        /// outside the class from changing them.
        /// </summary>
        internal DPE_Oui_Non Is_distribution_monotube { get; private set; }
        internal E_type_distribution_chauffage type_distribution_chauffage { get; private set; }

        // tableau des valeurs d'intermittence
        private double[, ,] tab_I0_divise_par_piece_MI;
        /// <summary>
        /// Every intermittence table is per instance and filled by initialisation_I0; cells it
        /// never assigns stay 0, which INT rejects just like the -1 markers.
        /// </summary>
        private double[, ,] tab_I0_central_par_piece_MI;
        private double[, ,] tab_I0_central_sans_regul_piece_MI;
        /// <summary>
        /// Individual-heating tables for dwellings other than a single house have no inertia
        /// dimension and are indexed [typology, Equipement_intermittence].
        /// </summary>
        private double[,] tab_I0_divise_par_piece_IC_indiv;
        private double[,] tab_I0_central_par_piece_IC_indiv;
        private double[,] tab_I0_central_sans_regul_piece_IC_indiv;
        /// <summary>
        /// Collective tables take Is_comptage_individuel minus one as the second index and
        /// Equipement_intermittence_collectif as the third.
        /// </summary>
        private double[, ,] tab_I0_central_par_piece_IC_coll;
        private double[, ,] tab_I0_central_sans_regul_piece_IC_coll;
        /// <summary>
        /// Zeroed by the constructor and not used further in this class.
        /// </summary>
        internal double Fch;
        /// <summary>
        /// The yield tables are static, so all instances share them; each constructor rebuilds them
        /// with the same values before init_rendement reads them.
        /// </summary>
        internal static double[] tab_Re;
        internal static double[,] tab_Rd;
        internal static double[] tab_Rr;

        // rajoutés version 1.03
        internal double annee_installation { get; set; }


        /// <summary>
        /// Copies the fields kept apart from the input, then fills the yield tables and the
        /// intermittence tables. INT and init_rendement index these tables directly, so both init
        /// calls must stay in the constructor.
        /// </summary>
        public Calcul_emetteur(emetteur _entree_emetteur)
        {
            this.entree_emetteur = _entree_emetteur;
            S_ratio = 0;
            Fch = 0;


            this.Sh_chauffee = entree_emetteur.Sh_chauffee;
            this.type_emetteur = entree_emetteur.type_emetteur;
            this.Is_distribution_monotube = entree_emetteur.Is_distribution_monotube;
            this.type_distribution_chauffage = entree_emetteur.type_distribution_chauffage;

            this.annee_installation = entree_emetteur.annee_installation;
            this.initialisation_rdt();
            this.initialisation_I0();

        }

        /// <summary>
        /// Chooses I0 from the table matching the dwelling and heating set-up, rejects non-positive
        /// results, then scales I0 and a fixed reference value by G. The inertie argument matters
        /// only for a single house. An enum value outside a table's bounds throws
        /// IndexOutOfRangeException before the I0 check is reached.
        /// </summary>
        internal void INT(double G, int inertie, E_type_logement type_log)
        {
            // Refreshes typo_emetteur from the input before it serves as the first index below.
            initialisation_emetteur();

            if (type_log == E_type_logement.maison_individuelle)
            {
                // Collapses inertia to a row: 0, 1 and any negative value give row 0, and 2 and
                // above give row 1; for example, 3 reads row 1.
                if (inertie < 2)
                    inertie = 0;
                else
                    inertie = 1;

                // Divided heating is checked first; per-room regulation is only considered for
                // central heating.
                if (entree_emetteur.type_installation_chauffage == E_type_chauffage.chauffage_divisé)
                    this.I0 = tab_I0_divise_par_piece_MI[(int)this.typo_emetteur, inertie, (int)entree_emetteur.Equipement_intermittence];
                else if (entree_emetteur.Is_regulation_par_piece == DPE_Oui_Non.oui)
                    this.I0 = tab_I0_central_par_piece_MI[(int)this.typo_emetteur, inertie, (int)entree_emetteur.Equipement_intermittence];
                else
                    this.I0 = tab_I0_central_sans_regul_piece_MI[(int)this.typo_emetteur, inertie, (int)entree_emetteur.Equipement_intermittence];
            }
            else
            {
                // Every dwelling type other than a single house lands here, where inertia plays no
                // part.
                if (entree_emetteur.Is_individuel == DPE_Oui_Non.oui)
                {
                    if (entree_emetteur.type_installation_chauffage == E_type_chauffage.chauffage_divisé)
                        this.I0 = tab_I0_divise_par_piece_IC_indiv[(int)this.typo_emetteur, (int)entree_emetteur.Equipement_intermittence];
                    else if (entree_emetteur.Is_regulation_par_piece == DPE_Oui_Non.oui)
                        this.I0 = tab_I0_central_par_piece_IC_indiv[(int)this.typo_emetteur, (int)entree_emetteur.Equipement_intermittence];
                    else
                        this.I0 = tab_I0_central_sans_regul_piece_IC_indiv[(int)this.typo_emetteur, (int)entree_emetteur.Equipement_intermittence];
                }
                else
                {
                    // Collective heating has no divided-heating table. The count flag is shifted
                    // down by one, so only enum values 1 and 2 fit the two rows, and the equipment
                    // index comes from Equipement_intermittence_collectif.
                    if (entree_emetteur.Is_regulation_par_piece == DPE_Oui_Non.oui)
                        this.I0 = tab_I0_central_par_piece_IC_coll[(int)this.typo_emetteur, (int)entree_emetteur.Is_comptage_individuel - 1, (int)entree_emetteur.Equipement_intermittence_collectif];
                    else
                        this.I0 = tab_I0_central_sans_regul_piece_IC_coll[(int)this.typo_emetteur, (int)entree_emetteur.Is_comptage_individuel - 1, (int)entree_emetteur.Equipement_intermittence_collectif];
                }
            }

            // Catches both the -1 markers and cells that were never filled (default 0). For
            // example, a collective installation whose Equipement_intermittence_collectif casts to
            // 3 reads a zero cell and throws, and a house without per-room regulation and
            // equipment 3 reads -1 and throws.
            if (this.I0 <= 0)
            {
                throw new ArgumentException("Le paramètre doit avoir une valeur supérieure à 0 dans l'installation" + this.entree_emetteur.nom, "I0");
            }
            // Fixed reference cell [1, 1, 1] of the collective no-regulation table, 1.03, taken
            // whatever this emitter's inputs are.
            double i0_central_sr = tab_I0_central_sans_regul_piece_IC_coll[1, 1, 1];

            // Both values share the divisor 1 + 0.1(G − 1). G = 1 leaves them unchanged, while G =
            // 3 gives a divisor of 1.2, so with I0 = 0.9 INT1 is 0.75 and the base is 1.03 / 1.2 ≈
            // 0.858. G = −9 makes the divisor 0, and the double division then yields infinity
            // instead of throwing.
            this.INT1_bijonction_base = i0_central_sr / (1 + 0.1 * (G - 1));
            this.INT1 = this.I0 / (1 + 0.1 * (G - 1));
        }

        /// <summary>
        /// Fills Re, Rr and Rd by casting input enums to table indices. An enum value past a
        /// table's end throws IndexOutOfRangeException, and index 0 of tab_Re and tab_Rr is never
        /// assigned, so it yields 0.
        /// </summary>
        internal void init_rendement()
        {
            this.Re = tab_Re[(int)this.entree_emetteur.type_emetteur_chauffage];

            this.Rr = tab_Rr[(int)this.entree_emetteur.type_regulation_chauffage];

            // These two distribution kinds bypass tab_Rd and get a yield of 1, so their isolation
            // flag is never read.
            if (entree_emetteur.type_distribution_chauffage == E_type_distribution_chauffage.Pas_de_réseau_de_distribution || entree_emetteur.type_distribution_chauffage == E_type_distribution_chauffage.Sans_objet )
                this.Rd = 1;
            else
                this.Rd = tab_Rd[(int)this.entree_emetteur.type_distribution_chauffage, (int)this.entree_emetteur.Is_distribution_chauffage_isole - 1];
        }

        /// <summary>
        /// Builds the static yield tables; the trailing comments list the values assigned below, in
        /// index order starting at 1.
        /// </summary>
        private void initialisation_rdt()
        {

            // Each array is sized one past its highest assigned index so enum values index it
            // directly; slot 0 keeps the default 0.
            tab_Re = new double[9]; //{0.95,0.97,0.95,0.95,0.95,1,0.98,0.95}
            tab_Rd = new double[7, 2];
            tab_Rr = new double[16]; //{0.99,0.99,0.96,0.98,0.96,0.95,0.95,0.9,0.96,0.8,0.9,0.95,0.9,0.96,0.9}

            tab_Rr[1] = 0.99;
            tab_Rr[2] = 0.99;
            tab_Rr[3] = 0.96;
            tab_Rr[4] = 0.98;
            tab_Rr[5] = 0.96;
            tab_Rr[6] = 0.95;
            tab_Rr[7] = 0.95;
            tab_Rr[8] = 0.9;
            tab_Rr[9] = 0.96;
            tab_Rr[10] = 0.8;
            tab_Rr[11] = 0.9;
            tab_Rr[12] = 0.95;
            tab_Rr[13] = 0.9;
            tab_Rr[14] = 0.96;
            tab_Rr[15] = 0.9;




            tab_Re[1] = 0.95;
            tab_Re[2] = 0.97;
            tab_Re[3] = 0.95;
            tab_Re[4] = 0.95;
            tab_Re[5] = 0.95;
            tab_Re[6] = 1;
            tab_Re[7] = 0.98;
            tab_Re[8] = 0.95;

            // Rows 0 and 1 give 1 in both columns, and for every other row column 1 holds the
            // lower value, for example 0.8 against 0.85 in row 2.
            tab_Rd[1, 1] = 1;
            tab_Rd[0, 1] = 1;
            tab_Rd[2, 1] = 0.8;
            tab_Rd[3, 1] = 0.85;
            tab_Rd[4, 1] = 0.87;
            tab_Rd[5, 1] = 0.88;
            tab_Rd[6, 1] = 0.91;

            tab_Rd[1, 0] = 1;
            tab_Rd[0, 0] = 1;
            tab_Rd[2, 0] = 0.85;
            tab_Rd[3, 0] = 0.87;
            tab_Rd[4, 0] = 0.9;
            tab_Rd[5, 0] = 0.92;
            tab_Rd[6, 0] = 0.95;
        }
        /// <summary>
        /// Fills the eight intermittence tables cell by cell. The first index is the typology, then
        /// (for houses) the inertia row or (for collective heating) the count row, then the
        /// equipment. A -1 marks a combination INT must reject, and unassigned cells stay 0 and are
        /// rejected the same way.
        /// </summary>
        private void initialisation_I0()
        {

            tab_I0_divise_par_piece_MI = new double[4, 2, 5];
            tab_I0_central_par_piece_MI = new double[4, 2, 5];
            tab_I0_central_sans_regul_piece_MI = new double[4, 2, 5];

            // Typology rows 0, 1 and 3 carry identical values in this table; row 2 differs and has
            // no valid equipment index 4.
            tab_I0_divise_par_piece_MI[0, 0, 0] = 0.84;
            tab_I0_divise_par_piece_MI[0, 0, 1] = 0.83;
            tab_I0_divise_par_piece_MI[0, 0, 2] = 0.81;
            tab_I0_divise_par_piece_MI[0, 0, 3] = 0.77;
            tab_I0_divise_par_piece_MI[0, 0, 4] = 0.75;

            tab_I0_divise_par_piece_MI[0, 1, 0] = 0.86;
            tab_I0_divise_par_piece_MI[0, 1, 1] = 0.85;
            tab_I0_divise_par_piece_MI[0, 1, 2] = 0.83;
            tab_I0_divise_par_piece_MI[0, 1, 3] = 0.8;
            tab_I0_divise_par_piece_MI[0, 1, 4] = 0.78;

            tab_I0_divise_par_piece_MI[1, 0, 0] = 0.84;
            tab_I0_divise_par_piece_MI[1, 0, 1] = 0.83;
            tab_I0_divise_par_piece_MI[1, 0, 2] = 0.81;
            tab_I0_divise_par_piece_MI[1, 0, 3] = 0.77;
            tab_I0_divise_par_piece_MI[1, 0, 4] = 0.75;

            tab_I0_divise_par_piece_MI[1, 1, 0] = 0.86;
            tab_I0_divise_par_piece_MI[1, 1, 1] = 0.85;
            tab_I0_divise_par_piece_MI[1, 1, 2] = 0.83;
            tab_I0_divise_par_piece_MI[1, 1, 3] = 0.8;
            tab_I0_divise_par_piece_MI[1, 1, 4] = 0.78;

            tab_I0_divise_par_piece_MI[3, 0, 0] = 0.84;
            tab_I0_divise_par_piece_MI[3, 0, 1] = 0.83;
            tab_I0_divise_par_piece_MI[3, 0, 2] = 0.81;
            tab_I0_divise_par_piece_MI[3, 0, 3] = 0.77;
            tab_I0_divise_par_piece_MI[3, 0, 4] = 0.75;

            tab_I0_divise_par_piece_MI[3, 1, 0] = 0.86;
            tab_I0_divise_par_piece_MI[3, 1, 1] = 0.85;
            tab_I0_divise_par_piece_MI[3, 1, 2] = 0.83;
            tab_I0_divise_par_piece_MI[3, 1, 3] = 0.8;
            tab_I0_divise_par_piece_MI[3, 1, 4] = 0.78;

            tab_I0_divise_par_piece_MI[2, 0, 0] = 0.9;
            tab_I0_divise_par_piece_MI[2, 0, 1] = 0.89;
            tab_I0_divise_par_piece_MI[2, 0, 2] = 0.88;
            tab_I0_divise_par_piece_MI[2, 0, 3] = 0.86;
            tab_I0_divise_par_piece_MI[2, 0, 4] = -1;

            tab_I0_divise_par_piece_MI[2, 1, 0] = 0.92;
            tab_I0_divise_par_piece_MI[2, 1, 1] = 0.91;
            tab_I0_divise_par_piece_MI[2, 1, 2] = 0.9;
            tab_I0_divise_par_piece_MI[2, 1, 3] = 0.88;
            tab_I0_divise_par_piece_MI[2, 1, 4] = -1;

            // With central heating and per-room regulation, rows 1 and 3 match each other but row
            // 0 is lower, for example 0.86 against 0.88 at [., 0, 0].
            tab_I0_central_par_piece_MI[0, 0, 0] = 0.86;
            tab_I0_central_par_piece_MI[0, 0, 1] = 0.85;
            tab_I0_central_par_piece_MI[0, 0, 2] = 0.83;
            tab_I0_central_par_piece_MI[0, 0, 3] = 0.79;
            tab_I0_central_par_piece_MI[0, 0, 4] = 0.77;

            tab_I0_central_par_piece_MI[0, 1, 0] = 0.88;
            tab_I0_central_par_piece_MI[0, 1, 1] = 0.87;
            tab_I0_central_par_piece_MI[0, 1, 2] = 0.85;
            tab_I0_central_par_piece_MI[0, 1, 3] = 0.82;
            tab_I0_central_par_piece_MI[0, 1, 4] = 0.8;

            tab_I0_central_par_piece_MI[1, 0, 0] = 0.88;
            tab_I0_central_par_piece_MI[1, 0, 1] = 0.87;
            tab_I0_central_par_piece_MI[1, 0, 2] = 0.85;
            tab_I0_central_par_piece_MI[1, 0, 3] = 0.82;
            tab_I0_central_par_piece_MI[1, 0, 4] = 0.8;

            tab_I0_central_par_piece_MI[1, 1, 0] = 0.9;
            tab_I0_central_par_piece_MI[1, 1, 1] = 0.89;
            tab_I0_central_par_piece_MI[1, 1, 2] = 0.87;
            tab_I0_central_par_piece_MI[1, 1, 3] = 0.85;
            tab_I0_central_par_piece_MI[1, 1, 4] = 0.82;

            tab_I0_central_par_piece_MI[3, 0, 0] = 0.88;
            tab_I0_central_par_piece_MI[3, 0, 1] = 0.87;
            tab_I0_central_par_piece_MI[3, 0, 2] = 0.85;
            tab_I0_central_par_piece_MI[3, 0, 3] = 0.82;
            tab_I0_central_par_piece_MI[3, 0, 4] = 0.8;

            tab_I0_central_par_piece_MI[3, 1, 0] = 0.9;
            tab_I0_central_par_piece_MI[3, 1, 1] = 0.89;
            tab_I0_central_par_piece_MI[3, 1, 2] = 0.87;
            tab_I0_central_par_piece_MI[3, 1, 3] = 0.85;
            tab_I0_central_par_piece_MI[3, 1, 4] = 0.82;

            tab_I0_central_par_piece_MI[2, 0, 0] = 0.9;
            tab_I0_central_par_piece_MI[2, 0, 1] = 0.89;
            tab_I0_central_par_piece_MI[2, 0, 2] = 0.88;
            tab_I0_central_par_piece_MI[2, 0, 3] = 0.86;
            tab_I0_central_par_piece_MI[2, 0, 4] = -1;

            tab_I0_central_par_piece_MI[2, 1, 0] = 0.92;
            tab_I0_central_par_piece_MI[2, 1, 1] = 0.91;
            tab_I0_central_par_piece_MI[2, 1, 2] = 0.9;
            tab_I0_central_par_piece_MI[2, 1, 3] = 0.88;
            tab_I0_central_par_piece_MI[2, 1, 4] = -1;

            // Without per-room regulation, equipment indices 3 and 4 are -1 for every typology and
            // inertia row, so INT throws for them.
            tab_I0_central_sans_regul_piece_MI[0, 0, 0] = 0.9;
            tab_I0_central_sans_regul_piece_MI[0, 0, 1] = 0.89;
            tab_I0_central_sans_regul_piece_MI[0, 0, 2] = 0.87;
            tab_I0_central_sans_regul_piece_MI[0, 0, 3] = -1;
            tab_I0_central_sans_regul_piece_MI[0, 0, 4] = -1;

            tab_I0_central_sans_regul_piece_MI[0, 1, 0] = 0.91;
            tab_I0_central_sans_regul_piece_MI[0, 1, 1] = 0.91;
            tab_I0_central_sans_regul_piece_MI[0, 1, 2] = 0.89;
            tab_I0_central_sans_regul_piece_MI[0, 1, 3] = -1;
            tab_I0_central_sans_regul_piece_MI[0, 1, 4] = -1;

            tab_I0_central_sans_regul_piece_MI[1, 0, 0] = 0.91;
            tab_I0_central_sans_regul_piece_MI[1, 0, 1] = 0.9;
            tab_I0_central_sans_regul_piece_MI[1, 0, 2] = 0.88;
            tab_I0_central_sans_regul_piece_MI[1, 0, 3] = -1;
            tab_I0_central_sans_regul_piece_MI[1, 0, 4] = -1;

            tab_I0_central_sans_regul_piece_MI[1, 1, 0] = 0.93;
            tab_I0_central_sans_regul_piece_MI[1, 1, 1] = 0.92;
            tab_I0_central_sans_regul_piece_MI[1, 1, 2] = 0.9;
            tab_I0_central_sans_regul_piece_MI[1, 1, 3] = -1;
            tab_I0_central_sans_regul_piece_MI[1, 1, 4] = -1;

            tab_I0_central_sans_regul_piece_MI[3, 0, 0] = 0.91;
            tab_I0_central_sans_regul_piece_MI[3, 0, 1] = 0.9;
            tab_I0_central_sans_regul_piece_MI[3, 0, 2] = 0.88;
            tab_I0_central_sans_regul_piece_MI[3, 0, 3] = -1;
            tab_I0_central_sans_regul_piece_MI[3, 0, 4] = -1;

            tab_I0_central_sans_regul_piece_MI[3, 1, 0] = 0.93;
            tab_I0_central_sans_regul_piece_MI[3, 1, 1] = 0.92;
            tab_I0_central_sans_regul_piece_MI[3, 1, 2] = 0.9;
            tab_I0_central_sans_regul_piece_MI[3, 1, 3] = -1;
            tab_I0_central_sans_regul_piece_MI[3, 1, 4] = -1;

            tab_I0_central_sans_regul_piece_MI[2, 0, 0] = 0.92;
            tab_I0_central_sans_regul_piece_MI[2, 0, 1] = 0.91;
            tab_I0_central_sans_regul_piece_MI[2, 0, 2] = 0.9;
            tab_I0_central_sans_regul_piece_MI[2, 0, 3] = -1;
            tab_I0_central_sans_regul_piece_MI[2, 0, 4] = -1;

            tab_I0_central_sans_regul_piece_MI[2, 1, 0] = 0.94;
            tab_I0_central_sans_regul_piece_MI[2, 1, 1] = 0.93;
            tab_I0_central_sans_regul_piece_MI[2, 1, 2] = 0.92;
            tab_I0_central_sans_regul_piece_MI[2, 1, 3] = -1;
            tab_I0_central_sans_regul_piece_MI[2, 1, 4] = -1;

            // These tables drop the inertia dimension and are indexed [typology, equipment].
            tab_I0_divise_par_piece_IC_indiv = new double[4, 5];
            tab_I0_central_par_piece_IC_indiv = new double[4, 5];
            tab_I0_central_sans_regul_piece_IC_indiv = new double[4, 5];

            tab_I0_divise_par_piece_IC_indiv[0, 0] = 0.9;
            tab_I0_divise_par_piece_IC_indiv[0, 1] = 0.89;
            tab_I0_divise_par_piece_IC_indiv[0, 2] = 0.88;
            tab_I0_divise_par_piece_IC_indiv[0, 3] = 0.86;
            tab_I0_divise_par_piece_IC_indiv[0, 4] = 0.83;

            tab_I0_divise_par_piece_IC_indiv[1, 0] = 0.9;
            tab_I0_divise_par_piece_IC_indiv[1, 1] = 0.89;
            tab_I0_divise_par_piece_IC_indiv[1, 2] = 0.88;
            tab_I0_divise_par_piece_IC_indiv[1, 3] = 0.86;
            tab_I0_divise_par_piece_IC_indiv[1, 4] = 0.83;

            tab_I0_divise_par_piece_IC_indiv[3, 0] = 0.9;
            tab_I0_divise_par_piece_IC_indiv[3, 1] = 0.89;
            tab_I0_divise_par_piece_IC_indiv[3, 2] = 0.88;
            tab_I0_divise_par_piece_IC_indiv[3, 3] = 0.86;
            tab_I0_divise_par_piece_IC_indiv[3, 4] = 0.83;

            tab_I0_divise_par_piece_IC_indiv[2, 0] = 0.95;
            tab_I0_divise_par_piece_IC_indiv[2, 1] = 0.94;
            tab_I0_divise_par_piece_IC_indiv[2, 2] = 0.93;
            tab_I0_divise_par_piece_IC_indiv[2, 3] = 0.91;
            tab_I0_divise_par_piece_IC_indiv[2, 4] = -1;

            tab_I0_central_par_piece_IC_indiv[0, 0] = 0.91;
            tab_I0_central_par_piece_IC_indiv[0, 1] = 0.9;
            tab_I0_central_par_piece_IC_indiv[0, 2] = 0.89;
            tab_I0_central_par_piece_IC_indiv[0, 3] = 0.87;
            tab_I0_central_par_piece_IC_indiv[0, 4] = 0.84;

            tab_I0_central_par_piece_IC_indiv[1, 0] = 0.93;
            tab_I0_central_par_piece_IC_indiv[1, 1] = 0.92;
            tab_I0_central_par_piece_IC_indiv[1, 2] = 0.91;
            tab_I0_central_par_piece_IC_indiv[1, 3] = 0.89;
            tab_I0_central_par_piece_IC_indiv[1, 4] = 0.86;

            tab_I0_central_par_piece_IC_indiv[3, 0] = 0.93;
            tab_I0_central_par_piece_IC_indiv[3, 1] = 0.92;
            tab_I0_central_par_piece_IC_indiv[3, 2] = 0.91;
            tab_I0_central_par_piece_IC_indiv[3, 3] = 0.89;
            tab_I0_central_par_piece_IC_indiv[3, 4] = 0.86;

            tab_I0_central_par_piece_IC_indiv[2, 0] = 0.95;
            tab_I0_central_par_piece_IC_indiv[2, 1] = 0.94;
            tab_I0_central_par_piece_IC_indiv[2, 2] = 0.93;
            tab_I0_central_par_piece_IC_indiv[2, 3] = 0.91;
            tab_I0_central_par_piece_IC_indiv[2, 4] = -1;

            // As for houses, lacking per-room regulation leaves equipment indices 3 and 4 invalid
            // for every typology.
            tab_I0_central_sans_regul_piece_IC_indiv[0, 0] = 0.95;
            tab_I0_central_sans_regul_piece_IC_indiv[0, 1] = 0.94;
            tab_I0_central_sans_regul_piece_IC_indiv[0, 2] = 0.93;
            tab_I0_central_sans_regul_piece_IC_indiv[0, 3] = -1;
            tab_I0_central_sans_regul_piece_IC_indiv[0, 4] = -1;

            tab_I0_central_sans_regul_piece_IC_indiv[1, 0] = 0.96;
            tab_I0_central_sans_regul_piece_IC_indiv[1, 1] = 0.95;
            tab_I0_central_sans_regul_piece_IC_indiv[1, 2] = 0.94;
            tab_I0_central_sans_regul_piece_IC_indiv[1, 3] = -1;
            tab_I0_central_sans_regul_piece_IC_indiv[1, 4] = -1;

            tab_I0_central_sans_regul_piece_IC_indiv[3, 0] = 0.96;
            tab_I0_central_sans_regul_piece_IC_indiv[3, 1] = 0.95;
            tab_I0_central_sans_regul_piece_IC_indiv[3, 2] = 0.94;
            tab_I0_central_sans_regul_piece_IC_indiv[3, 3] = -1;
            tab_I0_central_sans_regul_piece_IC_indiv[3, 4] = -1;

            tab_I0_central_sans_regul_piece_IC_indiv[2, 0] = 0.97;
            tab_I0_central_sans_regul_piece_IC_indiv[2, 1] = 0.96;
            tab_I0_central_sans_regul_piece_IC_indiv[2, 2] = 0.95;
            tab_I0_central_sans_regul_piece_IC_indiv[2, 3] = -1;
            tab_I0_central_sans_regul_piece_IC_indiv[2, 4] = -1;

            // Collective tables fill only equipment indices 0 to 2, so indices 3 and 4 stay 0 and
            // INT rejects them. Count row 1 sits above row 0, for example 1.01 against 0.93 at [0,
            // ., 0].
            tab_I0_central_par_piece_IC_coll = new double[4, 2, 5];
            tab_I0_central_sans_regul_piece_IC_coll = new double[4, 2, 5];

            tab_I0_central_par_piece_IC_coll[0, 1, 0] = 1.01;
            tab_I0_central_par_piece_IC_coll[0, 1, 1] = 0.99;
            tab_I0_central_par_piece_IC_coll[0, 1, 2] = 0.96;

            tab_I0_central_par_piece_IC_coll[1, 1, 0] = 1.03;
            tab_I0_central_par_piece_IC_coll[1, 1, 1] = 1.01;
            tab_I0_central_par_piece_IC_coll[1, 1, 2] = 0.98;

            tab_I0_central_par_piece_IC_coll[3, 1, 0] = 1.03;
            tab_I0_central_par_piece_IC_coll[3, 1, 1] = 1.01;
            tab_I0_central_par_piece_IC_coll[3, 1, 2] = 0.98;

            tab_I0_central_par_piece_IC_coll[2, 1, 0] = 1.05;
            tab_I0_central_par_piece_IC_coll[2, 1, 1] = 1.03;
            tab_I0_central_par_piece_IC_coll[2, 1, 2] = -1;

            tab_I0_central_par_piece_IC_coll[0, 0, 0] = 0.93;
            tab_I0_central_par_piece_IC_coll[0, 0, 1] = 0.91;
            tab_I0_central_par_piece_IC_coll[0, 0, 2] = 0.88;

            tab_I0_central_par_piece_IC_coll[1, 0, 0] = 0.95;
            tab_I0_central_par_piece_IC_coll[1, 0, 1] = 0.93;
            tab_I0_central_par_piece_IC_coll[1, 0, 2] = 0.9;

            tab_I0_central_par_piece_IC_coll[3, 0, 0] = 0.95;
            tab_I0_central_par_piece_IC_coll[3, 0, 1] = 0.93;
            tab_I0_central_par_piece_IC_coll[3, 0, 2] = 0.9;

            tab_I0_central_par_piece_IC_coll[2, 0, 0] = 0.97;
            tab_I0_central_par_piece_IC_coll[2, 0, 1] = 0.95;
            tab_I0_central_par_piece_IC_coll[2, 0, 2] = -1;

            // Here only equipment 0 and 1 are valid; cell [1, 1, 1] of this table (1.03) is the
            // fixed reference INT uses for INT1_bijonction_base.
            tab_I0_central_sans_regul_piece_IC_coll[0, 1, 0] = 1.03;
            tab_I0_central_sans_regul_piece_IC_coll[0, 1, 1] = 1.01;
            tab_I0_central_sans_regul_piece_IC_coll[0, 1, 2] = -1;

            tab_I0_central_sans_regul_piece_IC_coll[1, 1, 0] = 1.05;
            tab_I0_central_sans_regul_piece_IC_coll[1, 1, 1] = 1.03;
            tab_I0_central_sans_regul_piece_IC_coll[1, 1, 2] = -1;

            tab_I0_central_sans_regul_piece_IC_coll[3, 1, 0] = 1.05;
            tab_I0_central_sans_regul_piece_IC_coll[3, 1, 1] = 1.03;
            tab_I0_central_sans_regul_piece_IC_coll[3, 1, 2] = -1;

            tab_I0_central_sans_regul_piece_IC_coll[2, 1, 0] = 1.07;
            tab_I0_central_sans_regul_piece_IC_coll[2, 1, 1] = 1.05;
            tab_I0_central_sans_regul_piece_IC_coll[2, 1, 2] = -1;

            tab_I0_central_sans_regul_piece_IC_coll[0, 0, 0] = 0.95;
            tab_I0_central_sans_regul_piece_IC_coll[0, 0, 1] = 0.93;
            tab_I0_central_sans_regul_piece_IC_coll[0, 0, 2] = -1;

            tab_I0_central_sans_regul_piece_IC_coll[1, 0, 0] = 0.97;
            tab_I0_central_sans_regul_piece_IC_coll[1, 0, 1] = 0.95;
            tab_I0_central_sans_regul_piece_IC_coll[1, 0, 2] = -1;

            tab_I0_central_sans_regul_piece_IC_coll[3, 0, 0] = 0.97;
            tab_I0_central_sans_regul_piece_IC_coll[3, 0, 1] = 0.95;
            tab_I0_central_sans_regul_piece_IC_coll[3, 0, 2] = -1;

            tab_I0_central_sans_regul_piece_IC_coll[2, 0, 0] = 0.99;
            tab_I0_central_sans_regul_piece_IC_coll[2, 0, 1] = 0.97;
            tab_I0_central_sans_regul_piece_IC_coll[2, 0, 2] = -1;
        }

        /// <summary>
        /// Maps the input emitter kind onto one of four typologies. The default covers every kind
        /// not listed, which then reads the radiateur row of each table.
        /// </summary>
        internal void initialisation_emetteur()
        {
            switch (this.entree_emetteur.type_emetteur_chauffage)
            {
                case E_type_emetteur_chauffage.Soufflage_air_chaud:
                    {
                        typo_emetteur = E_typo_emetteur.air_soufflé;
                        break;
                    }
                case E_type_emetteur_chauffage.Plancher_chauffant:
                    {
                        typo_emetteur = E_typo_emetteur.plancher_chauffant;
                        break;
                    }
                case E_type_emetteur_chauffage.Plafond_chauffant:
                    {
                        typo_emetteur = E_typo_emetteur.plafond_chauffant;
                        break;
                    }
                default:
                    {
                        typo_emetteur = E_typo_emetteur.radiateur;
                        break;
                    }
            }
        }

        /// <summary>
        /// Only delegates to init_rendement, so it sets Re, Rr and Rd and nothing else.
        /// </summary>
        internal void calcul_Cch()
        {
            this.init_rendement();
        }
    }

}

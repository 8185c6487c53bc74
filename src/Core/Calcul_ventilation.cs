/*
 * Computes a dwelling's ventilation and air-permeability loss coefficients and its ventilation fan
 * auxiliary power from tables filled once in the constructor. DR reads three values per
 * ventilation type from tab_ventil_conv, plus exposure coefficients, and derives leakage, n50 and
 * infiltration flow. It leaves every intermediate in internal fields, which the next DR call
 * overwrites. Calcul_Paux picks the entered fan power or one from tab_Pmoy_aux, and reads
 * tab_ventil_conv directly, so it does not depend on DR having run first. Most lookups cast input
 * enum values to array indices, so an out-of-range value throws IndexOutOfRangeException.
 */
using System;
using System.Runtime.InteropServices;

namespace DPE.Core
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    class Calcul_ventilation
    {
        DataClasses.ventilation entree_ventilation;
        internal DataClasses.Sortie_ventilation sortie_ventilation;
        /// <summary>
        /// Indexed [type_vent, column]; DR reads columns 0, 1 and 2 as Qvarep_conv, Qvasouf_conv
        /// and SMEA_conv, all from the same row.
        /// </summary>
        double[,] tab_ventil_conv;
        double[,] tab_Q4Pa_conv;
        /// <summary>
        /// Only rows 1 and 3 are filled: row 1 supplies e and row 3 supplies f, with the column
        /// chosen by Exposition_facades, which must be 0 or 1.
        /// </summary>
        double[,] tab_coeff_protection;
        /// <summary>
        /// Indexed [dwelling group, VMC type, year band]. Group 1 holds fixed powers for single
        /// houses; group 0 holds per-unit values that Calcul_Paux scales by Qvarep_conv and SH. The
        /// year band is 1 only for installations after 2012.
        /// </summary>
        double[,,] tab_Pmoy_aux;

        /// <summary>
        /// Ventilation loss coefficient 0.34 × Qvarep_conv × SHAB, set by each DR call.
        /// </summary>
        internal double Hvent;
        /// <summary>
        /// Infiltration loss coefficient 0.34 × Qvinf, set by each DR call; DR returns Hvent +
        /// Hperm except for an apartment in a building.
        /// </summary>
        internal double Hperm;
        /// <summary>
        /// Exposure coefficient from row 1 of tab_coeff_protection, 0.07 for column 0 and 0.02 for
        /// column 1. It is the divisor in f / e, and is non-zero for both valid columns.
        /// </summary>
        internal double e;
        /// <summary>
        /// Coefficient from row 3 of tab_coeff_protection, used only as the numerator of f / e in
        /// coefzep.
        /// </summary>
        internal double f;
        /// <summary>
        /// Derived as Q4Pa divided by 0.08^(2/3) × hsp × SHAB; a zero hsp or SHAB makes this double
        /// division give infinity or NaN.
        /// </summary>
        internal double n50;
        /// <summary>
        /// Q4Paenv plus 0.45 × SMEA_conv × SHAB; it is the numerator of n50.
        /// </summary>
        internal double Q4Pa;
        /// <summary>
        /// Entered Q4Pa_conv times Surface_deperditive_horsPB, before the SMEA term is added.
        /// </summary>
        internal double Q4Paenv;
        internal double Qvarep_conv;        //débit de conception vent référence
        internal double Qvasouf_conv;       // débit vent référence expérience
        internal double Qvinf;              // débit infiltration
        internal double SMEA_conv;
        //Constructeur de la classe
        public Calcul_ventilation(DataClasses.ventilation _entree_ventilation)
        {
            // Every table is filled here; DR and Calcul_Paux only read them, so repeated calls
            // reuse the same values.
            entree_ventilation = _entree_ventilation;

            //******************Init tab_ventil_conv
            tab_ventil_conv = new double[38, 3];

            // Column 0 (Qvarep_conv) feeds Hvent in DR and multiplies the group-0 fan power in
            // Calcul_Paux. Row 0 has no label and is the row a type_vent of value 0 selects.
            tab_ventil_conv[0, 0] = 1.2;
            tab_ventil_conv[1, 0] = 2.23;                                       // TH_Maison_Individuelle_collectif_GN_CH_DPE_EXISTANT	    Id=1
            tab_ventil_conv[2, 0] = 1.97;                                       // TH_Maison_Individuelle_collectif_Fioul_CH_DPE_EXISTANT	Id=2
            tab_ventil_conv[3, 0] = 1.65;                                       // TH_Maison_Individuelle_collectif_Electrique_CH_DPE_EXISTANT	Id=3
            tab_ventil_conv[4, 0] = 1.50;                                       // TH_Maison_Individuelle_collectif_Electrique_DPE_EXISTANT	Id=4
            tab_ventil_conv[5, 0] = 1.32;                                       // TH_Maison_Individuelle_collectif_Bois_DPE_EXISTANT	  Id=5
            tab_ventil_conv[6, 0] = 1.50;                                       // TH_Maison_Individuelle_collectif_autres_src_chlr_DPE_EXISTANT	Id=6
            tab_ventil_conv[7, 0] = 1.44;                                       // TH_Maison_ou_Appart_neuf_construit_Bois_CH_DPE_NEW		Id=7
            tab_ventil_conv[8, 0] = 1.16;                                        // TH_Maison_ou_Appart_neuf_construit_Bois_CH_DPE_EXISTANT  Id=8
            tab_ventil_conv[9, 0] = 1.59;                                      // TH_Maison_ou_Appart_neuf_construit_GAZ_Fioul_CH_DPE_NEW  Id=9
            tab_ventil_conv[10, 0] = 1.53;                                      // TH_Maison_ou_Appart_neuf_construit_GAZ_Fioul_CH_DPE_EXISTANT  Id=10
            tab_ventil_conv[11, 0] = 1.22;                                       // TH_Maison_ou_Appart_neuf_construit_Electrique_CH_DPE_NEW   Id=11
            tab_ventil_conv[12, 0] =1.36;                                      // TH_Maison_ou_Appart_neuf_construit_Electrique_CH_DPE_EXISTANT Id=12
            tab_ventil_conv[13, 0] = 1.24;                                      // TH_Maison_ou_Appart_neuf_construit_autres_src_chlr_DPE_NEW  Id=13
            tab_ventil_conv[14, 0] =1.09;                                      // TH_Maison_ou_Appart_neuf_construit_autres_src_chlr_DPE_EXISTANT	Id=14
            tab_ventil_conv[15, 0] = 1.97;                                       // TH_Maison_ou_Appart_individuels_GAZ_Fioul_DPE_NEW	  Id=15
            tab_ventil_conv[16, 0] = 1.30;                                      // TH_Maison_ou_Appart_individuels_Electrique_DPE_NEW	  Id=16
            tab_ventil_conv[17, 0] = 1.24;                                       // TH_Appart_neuf_construit_source_chaleur_indef_DPE_NEW	Id=17
            tab_ventil_conv[18, 0] =0.6;                                       // TH_Appart_construit_GAZ_Fioul_CH_DPE_EXISTANT	  Id=18
            tab_ventil_conv[19, 0] = 0.26;                                      // TH_Appart_construit_Electrique_CH_DPE_EXISTANT	  Id=19
            tab_ventil_conv[20, 0] = 0.75;                                      // TH_Appart_construit_Bois_CH_DPE_EXISTANT		Id=20
            tab_ventil_conv[21, 0] = 0.46;                                      // TH_Appart_construit_autres_src_chlr_DPE_EXISTANT	Id=21
            tab_ventil_conv[22, 0] = 1.65;                                      // TH_Maison_Individuelle_collectif_source_chaleur_indef_DPE_EXISTANT Id=22
            tab_ventil_conv[23, 0] = 1.32;                                      // TH_Maison_Individuelle_collectif_source_chaleur_indef_DPE_EXISTANT Id=23
            tab_ventil_conv[24, 0] = 2.23;                                      // TH_Maison_individuelle_denso_poreuse_DPE_EXISTANT	Id=24
            tab_ventil_conv[25, 0] = 1.52;                                      // TH_Maison_individuelle_Murs_lourds_GAZ_Fioul_DPE_EXISTANT	Id=25
            tab_ventil_conv[26, 0] = 1.33;                                      // TH_Maison_individuelle_Murs_lourds_Electrique_DPE_EXISTANT   Id=26
            tab_ventil_conv[27, 0] = 1.17;                                      // TH_Maison_individuelle_Murs_lourds_autres_src_chlr_DPE_EXISTANT	  Id=27
            tab_ventil_conv[28, 0] = 1.52;                                      // TH_Maison_individuelle_Murs_legers_Gaz_Fioul_DPE_EXISTANT        Id=28
            tab_ventil_conv[29, 0] = 1.33;                                      // TH_Maison_individuelle_Murs_legers_Electrique_DPE_EXISTANT        Id=29
            tab_ventil_conv[30, 0] = 1.17;                                      // TH_Maison_individuelle_Murs_legers_autres_src_chlr_DPE_EXISTANT	 Id=30

            tab_ventil_conv[31, 0] = 2.24;                                      // TH_Maison_Individuelle_Collectif_Source_chaleur_indef_DPE_NEW	Id=31
            tab_ventil_conv[32, 0] = 1.97;                                      // TH_Maison_individuelle_denso_poreuse_DPE_NEW       Id=32
            tab_ventil_conv[33, 0] = 2.23;                                      // TH_Maison_individuelle_denso_poreuse_DPE_NEW      Id=33
            tab_ventil_conv[34, 0] = 0.99;                                      // TH_Appart_ancien_murs_lourds_GN_GPL_FOD_DPE_NEW	Id=34
            tab_ventil_conv[35, 0] = 0.79;                                     // TH_Appart_ancien_murs_lourds_Elec_DPE_NEW	    Id=35
            tab_ventil_conv[36, 0] = 0.36;                                     // TH_Appart_ancien_murs_légers_GN_GPL_FOD_DPE_NEW	Id=36
            tab_ventil_conv[37, 0] = 0.16;                                     // TH_Appart_ancien_murs_légers_Elec_DPE_NEW	    Id=37
            
            // Column 1 (Qvasouf_conv) enters DR only through Qvasouf_conv − Qvarep_conv in
            // coefzep. Rows where it equals column 0 (0, 18 to 23, 34 to 37) give coefzep = 1. The
            // zero rows give a negative difference, whose square still raises coefzep.
            tab_ventil_conv[0, 1] = 1.2;
		    tab_ventil_conv[1, 1] = 0.0;				// TH_Maison_Individuelle_collectif_GN_CH_DPE_EXISTANT		Id=1
		    tab_ventil_conv[2, 1] = 0.0;				// TH_Maison_Individuelle_collectif_Fioul_CH_DPE_EXISTANT	Id=2
		    tab_ventil_conv[3, 1] = 0.0;				// TH_Maison_Individuelle_collectif_Electrique_CH_DPE_EXISTANT	Id=3
		    tab_ventil_conv[4, 1] = 0.0;				// TH_Maison_Individuelle_collectif_Electrique_DPE_EXISTANT		Id=4
		    tab_ventil_conv[5, 1] = 0.0;				// TH_Maison_Individuelle_collectif_Bois_DPE_EXISTANT			Id=5
		    tab_ventil_conv[6, 1] = 0.0;				// TH_Maison_Individuelle_collectif_autres_src_chlr_DPE_EXISTANT	Id=6
		    tab_ventil_conv[7, 1] = 0.0;				// TH_Maison_ou_Appart_neuf_construit_Bois_CH_DPE_NEW			Id=7
		    tab_ventil_conv[8, 1] = 0.0;				// TH_Maison_ou_Appart_neuf_construit_Bois_CH_DPE_EXISTANT		Id=8
		    tab_ventil_conv[9, 1] = 0.0;				// TH_Maison_ou_Appart_neuf_construit_GAZ_Fioul_CH_DPE_NEW		Id=9
		    tab_ventil_conv[10, 1] = 0.0;				// TH_Maison_ou_Appart_neuf_construit_GAZ_Fioul_CH_DPE_EXISTANT	Id=10
		    tab_ventil_conv[11, 1] = 0.0;				// TH_Maison_ou_Appart_neuf_construit_Electrique_CH_DPE_NEW	Id=11
		    tab_ventil_conv[12, 1] = 0.0;				// TH_Maison_ou_Appart_neuf_construit_Electrique_CH_DPE_EXISTANT Id=12
		    tab_ventil_conv[13, 1] = 0.0;				// TH_Maison_ou_Appart_neuf_construit_autres_src_chlr_DPE_NEW	Id=13
		    tab_ventil_conv[14, 1] = 0.0;				// TH_Maison_ou_Appart_neuf_construit_autres_src_chlr_DPE_EXISTANT Id=14
		    tab_ventil_conv[15, 1] = 0.0;				// TH_Maison_ou_Appart_individuels_GAZ_Fioul_DPE_NEW		Id=15
		    tab_ventil_conv[16, 1] = 0.0;				// TH_Maison_ou_Appart_individuels_Electrique_DPE_NEW		Id=16
		    tab_ventil_conv[17, 1] = 0.0;				// TH_Appart_neuf_construit_source_chaleur_indef_DPE_NEW		Id=17
		    tab_ventil_conv[18, 1] = 0.6;				// TH_Appart_construit_GAZ_Fioul_CH_DPE_EXISTANT		Id=18
		    tab_ventil_conv[19, 1] = 0.26;				// TH_Appart_construit_Electrique_CH_DPE_EXISTANT		Id=19
		    tab_ventil_conv[20, 1] = 0.75;				// TH_Appart_construit_Bois_CH_DPE_EXISTANT			Id=20
		    tab_ventil_conv[21, 1] = 0.46;				// TH_Appart_construit_autres_src_chlr_DPE_EXISTANT		Id=21
		    tab_ventil_conv[22, 1] = 1.65;				// TH_Maison_Individuelle_collectif_source_chaleur_indef_DPE_EXISTANT Id=22
		    tab_ventil_conv[23, 1] = 1.32;				// TH_Maison_Individuelle_collectif_source_chaleur_indef_DPE_EXISTANT Id=23
		    tab_ventil_conv[24, 1] = 0.0;				// TH_Maison_individuelle_denso_poreuse_DPE_EXISTANT		Id=24
		    tab_ventil_conv[25, 1] = 0.0;				// TH_Maison_individuelle_Murs_lourds_GAZ_Fioul_DPE_EXISTANT		Id=25
		    tab_ventil_conv[26, 1] = 0.0;				// TH_Maison_individuelle_Murs_lourds_Electrique_DPE_EXISTANT	Id=26
		    tab_ventil_conv[27, 1] = 0.0;				// TH_Maison_individuelle_Murs_lourds_autres_src_chlr_DPE_EXISTANT	Id=27
		    tab_ventil_conv[28, 1] = 0.0;				// TH_Maison_individuelle_Murs_legers_Gaz_Fioul_DPE_EXISTANT	Id=28
		    tab_ventil_conv[29, 1] = 0.0;				// TH_Maison_individuelle_Murs_legers_Electrique_DPE_EXISTANT	Id=29
		    tab_ventil_conv[30, 1] = 0.0;				// TH_Maison_individuelle_Murs_legers_autres_src_chlr_DPE_EXISTANT Id=30

		    tab_ventil_conv[31, 1] = 0.0;				// TH_Maison_Individuelle_Collectif_Source_chaleur_indef_DPE_NEW Id=31
		    tab_ventil_conv[32, 1] = 0.0;				// TH_Maison_individuelle_denso_poreuse_DPE_NEW			Id=32
		    tab_ventil_conv[33, 1] = 0.0;				// TH_Maison_individuelle_denso_poreuse_DPE_NEW			Id=33
		    tab_ventil_conv[34, 1] = 0.99;				// TH_Appart_ancien_murs_lourds_GN_GPL_FOD_DPE_NEW 		Id=34
		    tab_ventil_conv[35, 1] = 0.79;				// TH_Appart_ancien_murs_lourds_Elec_DPE_NEW			Id=35
		    tab_ventil_conv[36, 1] = 0.36;				// TH_Appart_ancien_murs_légers_GN_GPL_FOD_DPE_NEW		Id=36
		    tab_ventil_conv[37, 1] = 0.16;				// TH_Appart_ancien_murs_légers_Elec_DPE_NEW			Id=37

		    // Column 2 (SMEA_conv) is multiplied by 0.45 × SHAB and added to the envelope leakage
		    // in Q4Pa; rows holding 0 here (0, 18 to 23, 34 to 37) add nothing.
		    tab_ventil_conv[0, 2] = 0.0;
		    tab_ventil_conv[1, 2] = 4.0;				// TH_Maison_Individuelle_collectif_GN_CH_DPE_EXISTANT		Id=1
		    tab_ventil_conv[2, 2] = 2.0;				// TH_Maison_Individuelle_collectif_Fioul_CH_DPE_EXISTANT	Id=2
		    tab_ventil_conv[3, 2] = 2.0;				// TH_Maison_Individuelle_collectif_Electrique_CH_DPE_EXISTANT	Id=3
		    tab_ventil_conv[4, 2] = 2.0;				// TH_Maison_Individuelle_collectif_Electrique_DPE_EXISTANT	Id=4
		    tab_ventil_conv[5, 2] = 2.0;				// TH_Maison_Individuelle_collectif_Bois_DPE_EXISTANT		Id=5
		    tab_ventil_conv[6, 2] = 2.0;				// TH_Maison_Individuelle_collectif_autres_src_chlr_DPE_EXISTANT	Id=6
		    tab_ventil_conv[7, 2] = 2.0;				// TH_Maison_ou_Appart_neuf_construit_Bois_CH_DPE_NEW		Id=7
		    tab_ventil_conv[8, 2] = 2.0;				// TH_Maison_ou_Appart_neuf_construit_Bois_CH_DPE_EXISTANT	Id=8
		    tab_ventil_conv[9, 2] = 2.0;				// TH_Maison_ou_Appart_neuf_construit_GAZ_Fioul_CH_DPE_NEW	Id=9
		    tab_ventil_conv[10, 2] = 2.0;				// TH_Maison_ou_Appart_neuf_construit_GAZ_Fioul_CH_DPE_EXISTANT	Id=10
		    tab_ventil_conv[11, 2] = 2.0;				// TH_Maison_ou_Appart_neuf_construit_Electrique_CH_DPE_NEW	Id=11
		    tab_ventil_conv[12, 2] = 1.5;				// TH_Maison_ou_Appart_neuf_construit_Electrique_CH_DPE_EXISTANT Id=12
		    tab_ventil_conv[13, 2] = 1.5;				// TH_Maison_ou_Appart_neuf_construit_autres_src_chlr_DPE_NEW	Id=13
		    tab_ventil_conv[14, 2] = 1.5;				// TH_Maison_ou_Appart_neuf_construit_autres_src_chlr_DPE_EXISTANT Id=14
		    tab_ventil_conv[15, 2] = 2.0;				// TH_Maison_ou_Appart_individuels_GAZ_Fioul_DPE_NEW		Id=15
		    tab_ventil_conv[16, 2] = 2.0;				// TH_Maison_ou_Appart_individuels_Electrique_DPE_NEW		Id=16
		    tab_ventil_conv[17, 2] = 1.5;				// TH_Appart_neuf_construit_source_chaleur_indef_DPE_NEW	Id=17
		    tab_ventil_conv[18, 2] = 0.0;				// TH_Appart_construit_GAZ_Fioul_CH_DPE_EXISTANT		Id=18
		    tab_ventil_conv[19, 2] = 0.0;				// TH_Appart_construit_Electrique_CH_DPE_EXISTANT		Id=19
		    tab_ventil_conv[20, 2] = 0.0;				// TH_Appart_construit_Bois_CH_DPE_EXISTANT			Id=20
		    tab_ventil_conv[21, 2] = 0.0;				// TH_Appart_construit_autres_src_chlr_DPE_EXISTANT		Id=21
		    tab_ventil_conv[22, 2] = 0.0;				// TH_Maison_Individuelle_collectif_source_chaleur_indef_DPE_EXISTANT Id=22
		    tab_ventil_conv[23, 2] = 0.0;				// TH_Maison_Individuelle_collectif_source_chaleur_indef_DPE_EXISTANT Id=23
		    tab_ventil_conv[24, 2] = 4.0;				// TH_Maison_individuelle_denso_poreuse_DPE_EXISTANT		Id=24
		    tab_ventil_conv[25, 2] = 3.0;				// TH_Maison_individuelle_Murs_lourds_GAZ_Fioul_DPE_EXISTANT	Id=25
		    tab_ventil_conv[26, 2] = 3.0;				// TH_Maison_individuelle_Murs_lourds_Electrique_DPE_EXISTANT	Id=26
		    tab_ventil_conv[27, 2] = 3.0;				// TH_Maison_individuelle_Murs_lourds_autres_src_chlr_DPE_EXISTANT Id=27
		    tab_ventil_conv[28, 2] = 2.0;				// TH_Maison_individuelle_Murs_legers_Gaz_Fioul_DPE_EXISTANT	Id=28
		    tab_ventil_conv[29, 2] = 2.0;				// TH_Maison_individuelle_Murs_legers_Electrique_DPE_EXISTANT	Id=29
		    tab_ventil_conv[30, 2] = 2.0;				// TH_Maison_individuelle_Murs_legers_autres_src_chlr_DPE_EXISTANT Id=30

		    tab_ventil_conv[31, 2] = 4.0;				// TH_Maison_Individuelle_Collectif_Source_chaleur_indef_DPE_NEW Id=31
		    tab_ventil_conv[32, 2] = 4.0;				// TH_Maison_individuelle_denso_poreuse_DPE_NEW			Id=32
		    tab_ventil_conv[33, 2] = 3.0;				// TH_Maison_individuelle_denso_poreuse_DPE_NEW			Id=33
		    tab_ventil_conv[34, 2] = 0.0;				// TH_Appart_ancien_murs_lourds_GN_GPL_FOD_DPE_NEW		Id=34
		    tab_ventil_conv[35, 2] = 0.0;				// TH_Appart_ancien_murs_lourds_Elec_DPE_NEW			Id=35
		    tab_ventil_conv[36, 2] = 0.0;				// TH_Appart_ancien_murs_légers_GN_GPL_FOD_DPE_NEW		Id=36
		    tab_ventil_conv[37, 2] = 0.0;				// TH_Appart_ancien_murs_légers_Elec_DPE_NEW			Id=37

		    //******************Init tab_Q4Pa_conv
            tab_Q4Pa_conv = new double[2, 5];

            // Row 0 holds the values labelled by building age; row 1 holds those labelled as
            // measured defaults, with the same five columns.
            tab_Q4Pa_conv[0, 0] = 4.6;                              // 1 : Valeur pour_un_bâtiment_existant
            tab_Q4Pa_conv[0, 1] = 2.0;                              // 2 : Valeur pour_un bâtiment_ancien_construit_avant 1974
            tab_Q4Pa_conv[0, 2] = 1.5;                              // 3 : Valeur pour_un_bâtiment_construit_entre_1975_et_1988
            tab_Q4Pa_conv[0, 3] = 1.5;                              // 4 : Valeur_un_bâtiment_construit_entre_1989_et_2000
            tab_Q4Pa_conv[0, 4] = 1.0;                              // 5 : Valeur_un_bâtiment_construit_apres_2000
            tab_Q4Pa_conv[1, 0] = 3.3;                              // 1 : Valeur_par_défaut_mesure
            tab_Q4Pa_conv[1, 1] = 2.2;                              // 2 : Valeur_par_défaut_mesure
            tab_Q4Pa_conv[1, 2] = 1.9;                              // 3 : Valeur_par_défaut_mesure
            tab_Q4Pa_conv[1, 3] = 1.3;                              // 4 : Valeur_par_défaut_mesure
            tab_Q4Pa_conv[1, 4] = 0.6;                              // 5 : Valeur_par_défaut_mesure

            //******************Init tab_Pmoy_aux
            tab_Pmoy_aux = new double[2, 3, 2];
            // Group 0 values are per-unit figures that Calcul_Paux multiplies by Qvarep_conv and
            // SH. For example, 0.60 × 0.6 × 1000 = 360 for VMC index 2, an installation after
            // 2012, type_vent 18 and SH 1000.
            tab_Pmoy_aux[0, 0, 0] = 0.46;
            tab_Pmoy_aux[0, 1, 0] = 0.46;
            tab_Pmoy_aux[0, 2, 0] = 1.10;
            tab_Pmoy_aux[0, 0, 1] = 0.25;
            tab_Pmoy_aux[0, 1, 1] = 0.25;
            tab_Pmoy_aux[0, 2, 1] = 0.60;

            // Group 1 values are returned as the fan power itself for a single house, for example
            // 65 for VMC index 0 installed in or before 2012, and 15 for index 1 after 2012.
            tab_Pmoy_aux[1, 0, 0] = 65;
            tab_Pmoy_aux[1, 1, 0] = 50;
            tab_Pmoy_aux[1, 2, 0] = 80;
            tab_Pmoy_aux[1, 0, 1] = 35;
            tab_Pmoy_aux[1, 1, 1] = 15;
            tab_Pmoy_aux[1, 2, 1] = 35;

            tab_coeff_protection = new double[4, 2];
            tab_coeff_protection[1, 0] = 0.07;
            tab_coeff_protection[1, 1] = 0.02;
            // With e of 0.07 or 0.02, f / e in coefzep is about 15 / 0.07 ≈ 214 for column 0 and
            // 20 / 0.02 = 1000 for column 1.
            tab_coeff_protection[3, 0] = 15;
            tab_coeff_protection[3, 1] = 20;
        }

        // prend en paramètre SHAB (valeur surfacique moyenne du logement?), la hauteur moyenne de plafond par étage?, et le type de logement.
        internal double DR(double SHAB, double hsp, E_type_logement type_log)
        {
            // The row is chosen by the integer value of type_vent, and all three reads use that
            // same row.
            Qvarep_conv = tab_ventil_conv[(int)entree_ventilation.type_vent, 0];
            Qvasouf_conv = tab_ventil_conv[(int)entree_ventilation.type_vent, 1];
            SMEA_conv = tab_ventil_conv[(int)entree_ventilation.type_vent, 2];
            // Trace example: Qvarep_conv 0.6 and SHAB 50 give Hvent = 0.34 × 0.6 × 50 = 10.2.
            Hvent = 0.34 * Qvarep_conv * SHAB;
            Q4Paenv = entree_ventilation.Q4Pa_conv * entree_ventilation.Surface_deperditive_horsPB;
            // Continuing, Q4Pa_conv 1.5 and a loss area of 100 give Q4Paenv 150, and SMEA_conv 0
            // leaves Q4Pa at 150.
            Q4Pa = Q4Paenv + 0.45 * SMEA_conv * SHAB;
            // With hsp 2.5, 0.08^(2/3) ≈ 0.1857, the denominator is 0.1857 × 2.5 × 50 ≈ 23.21 and
            // n50 ≈ 6.46.
            n50 = Q4Pa/ (Math.Pow(0.08, 2.0 / 3.0) * hsp * SHAB);  
            e = tab_coeff_protection[1, (int)entree_ventilation.Exposition_facades];
            f = tab_coeff_protection[3, (int)entree_ventilation.Exposition_facades];
            // Raw infiltration before the exposure correction: 2.5 × 50 × 6.46 × 0.07 ≈ 56.5 for
            // column 0.
            Qvinf = hsp * SHAB * n50 * e;
            // coefzep is at least 1, and exactly 1 when the row's Qvasouf_conv equals its
            // Qvarep_conv, which leaves Qvinf unchanged.
            double coefzep = 1 + (f / e) * Math.Pow((Qvasouf_conv - Qvarep_conv) / (hsp * n50), 2);  //f et e viennent juste d'être calculés
            Qvinf = Qvinf / coefzep;
            // In the trace, Hperm ≈ 0.34 × 56.5 ≈ 19.2, so a house returns about 19.2 + 10.2 =
            // 29.4.
            Hperm = 0.34 * Qvinf;
            // Every field above is still recalculated and stored when the entered DR is returned
            // instead.
            if (type_log == E_type_logement.appartement_a_partir_immeuble)      // Pour l'ensemble de l'immeuble ou depuis 2006 seulement
                return entree_ventilation.DR;
            else
                return Hperm + Hvent;   //renvoie le déperditeur réglementaire pour une maison individuelle

        }
        /// <summary>
        /// Returns 0 for natural ventilation. An entered non-zero P_vent takes precedence over
        /// table values; annee_indice selects installations made after 2012.
        /// </summary>
        internal double Calcul_Paux(E_type_logement type_log, double SH)
        {
            // Year band index for tab_Pmoy_aux; an installation year of exactly 2012 still gives
            // band 0.
            int annee_indice=0;
            if (entree_ventilation.annee_installation > 2012)
                annee_indice = 1;
            // Paux_vent starts at 0, and the natural-ventilation branch sets 0 again, so natural
            // ventilation ignores P_vent.
            double Paux_vent = 0;
            if (entree_ventilation.type_VMC != E_type_VMC.Naturelle)           //Idem WC ou SdB (naturel à ce propos mais c'est plus à cette règle à laquelle se rapporte naturel).
            {
                // Any VMC type other than natural and hybrid indexes the second dimension of
                // tab_Pmoy_aux, so its enum value must be 0, 1 or 2.
                if (entree_ventilation.type_VMC != E_type_VMC.Vent_hybride)
                {
                    // A non-zero entered P_vent replaces the table value; a P_vent of exactly 0
                    // falls back to the tables.
                    if (entree_ventilation.P_vent != 0)
                        Paux_vent = entree_ventilation.P_vent;
                    else
                        if (type_log == E_type_logement.maison_individuelle)
                            Paux_vent = tab_Pmoy_aux[1, (int)entree_ventilation.type_VMC, annee_indice];
                        else
                            Paux_vent = tab_Pmoy_aux[0, (int)entree_ventilation.type_VMC, annee_indice] * tab_ventil_conv[(int)entree_ventilation.type_vent, 0] * SH;

                }
                else    // VMC hybride, voir page 154 TH-BCE
                {
                    // The hybrid base follows the same override rule. For a single house it
                    // indexes the first dimension by the integer value of type_log, with VMC and
                    // year indices fixed at 0; other dwellings use group 0's first entry scaled by
                    // Qvarep_conv and SH.
                    if (entree_ventilation.P_vent != 0)
                        Paux_vent = entree_ventilation.P_vent;
                    else
                        if (type_log == E_type_logement.maison_individuelle)
                        Paux_vent = tab_Pmoy_aux[(int)type_log, 0, 0];
                    else
                        Paux_vent = tab_Pmoy_aux[0, 0, 0] * tab_ventil_conv[(int)entree_ventilation.type_vent, 0] * SH;


                    // The scaling applies to an entered P_vent as well as to table values: an
                    // entered 30 for a single house becomes 30 × 0.083 = 2.49.
                    if (type_log == E_type_logement.maison_individuelle)
                        Paux_vent = Paux_vent * 0.083;	    //Amplitude moyenne de l'augmentation du débit
                    else Paux_vent = Paux_vent * 0.167;	    //De 0% à 60%. (valeur forfaitaire)
                }

            }
            else
                Paux_vent = 0.0;
            return Paux_vent;
        }
    }
}

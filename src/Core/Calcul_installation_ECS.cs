using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace DPE.Core
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    class Calcul_installation_ECS
    {
        internal DataClasses.installation_ECS entree_installation_ECS;  // on utilise entree_installation_ECS pour se référer à la classe Core.Installation_eau_chaude_sanitaire
        internal List<Calcul_generateur> generateur_collection;
        internal DataClasses.Sortie_installation_ECS sortie_installation_ECS;

        internal string nom
        {
            get { return entree_installation_ECS.nom; }
        }                                           // le nom de l'installation provenant de son installation_ECS
        /// <summary>
        /// Becs is a divisor in the storage and combustion formulas, so a zero value gives
        /// infinities rather than an exception.
        /// </summary>
        internal double Becs { get; set; }                              // besoin global d'ECS du bâtiment  
        //Ballon pour appartement:
        internal double Ratio { get; set; }

        internal double Rs { get; private set; }                        // correspond au coefficient de perte (noté zéta dans le moteur de calcul V2)
        internal double Rd { get; private set; }
        internal double Fecs1 { get; private set; }                     //correspond au coefficient solaire (prend en compte la part de l'ECS produite par l'installatio solaire dans la conso d'ECS)
        internal double Prodecs_solaire1 { get; set; }
        internal double Vs { get; set; }
        internal double Caux_dist_ecs1 { get; private set; }
        internal double Vs_bat { get; set; }

        internal double Rdim { get; private set; }
        /// <summary>
        /// Indexed 0 to 2; calcul_Rd subtracts 1 from Is_piece_alimentee_contigue, so that value
        /// must be oui (1) or non (2) for individual systems.
        /// </summary>
        double[] tab_rendement_indiv;                                    // tableau qui stocke les rendements des systèmes individuels classés par isolation des réseaux (cf règles 3CL pour le détail de lecture du tableau)
        /// <summary>
        /// Only rows 1 and 2 and columns 1 and 2 are filled; every other cell stays 0.0, and a Rd
        /// of 0 then makes Iecs1 infinite.
        /// </summary>
        double[,] tab_rendement_collectif;                              // tableau qui stocke les rendements des systèmes collectifs classés par isolation des réseaux et position du chauffe-eau (cf règles 3CL pour le détail de lecture du tableau).
        /// <summary>
        /// Row is the integer value of type_ballon_elec and column is the volume class; row 0 and
        /// any unlisted cell read as 0, which gives no standby loss.
        /// </summary>
        double[,] tab_Cr_ballon_elec;                                   // tableau qui stocke les valeurs du coefficient des pertes statiques en fonction du type de ballon (cf règles 3CL pour le détail de lecture du tableau)
        double[,] tab_Cef;                                              // tableau qui stocke les valeurs du coefficient d'efficacité pour le calcul du COP FR dans le cas d'un CET selon règles V2
        /// <summary>
        /// Indices are zone (1 or 2), type_CET value (1 to 3) and installation-period index (0 to
        /// 2); index 0 on any axis and period 3 stay at 0.0.
        /// </summary>
        double[,,] tab_COP;                                               // tableau qui stocke les valeurs du COP en fonction de la zone climatique et du type de CET (cf règles 3CL) pour le calcul du COP FR dans le cas d'un CET
        internal double Qgw;
        internal double Phyd;
        internal double Pcirc;
        internal double Pcirc_boucl;
        internal double Qcirc;
        internal double Qtrac;
        internal double ratio_batiment;
        internal int annee_construction;

        internal
        double Qdw_ind_vc     //consommation des veilleuses des chauffe-eau attachées à un logement (individuel ou appartement d'un immeuble collectif)
        { get; private set; }
        internal
        double Qdw_coll_vc    //consommation des veilleuses des chauffe-eau attachées à un logement collectif (cf règles 3CL pour le détail de lecture du tableau)
        { get; private set; }
        internal
        double Qdw_coll_hvc	// consommation des veilleuses des chauffe-eau non attachées à un logement collectif (cf règles 3CL pour le détail de lecture du tableau)
        { get; private set; }

        //Constructeur de la classe
        public Calcul_installation_ECS(DataClasses.installation_ECS _entree_installation, double annee_const)
        {
            entree_installation_ECS = _entree_installation;     // l'installation_ECS de la classe Core.Installation_eau_chaude_sanitaire(extérieure au programme) que l'on conserve dans une variable interne
            sortie_installation_ECS = new DataClasses.Sortie_installation_ECS();  // la sortie de la classe Core.Installation_eau_chaude_sanitaire(extérieure au programme) que l'on conserve dans une variable interne
            Rdim = entree_installation_ECS.Rdim;                        // le facteur d'intermittence (à 1 si pas d'intermittence hors juillet-aout ou si la variable indique le cas)
            // Any year before 2007 maps to 0 and any later year to 1; fractional years such as
            // 2006.5 count as before.
            if (annee_const < 2007)
                annee_construction = 0;
            else
                annee_construction = 1;

            // initialisation tableau_miste
            tab_rendement_indiv = new double[3];
            tab_rendement_indiv[0] = 0.93;                              // cas des réseaux correctement isolés et chauffe eau dans les volumes chauffés
            tab_rendement_indiv[1] = 0.87;                              // cas des réseaux moyennement isolés ou des réseaux correctement isolés avec chauffe-eau en volumes non chauffés. 
            tab_rendement_indiv[2] = 0.83;                              // cas privatif : réseaux moyennement isolés à mal isolés.

            //  initialisation tableau_collectif
            tab_rendement_collectif = new double[4, 3];
            tab_rendement_collectif[1, 1] = 0.28;                       // cas des systèmes collectifs mal isolés et chauffe-eau non stratifié.
            tab_rendement_collectif[1, 2] = 0.26;                       // cas des systèmes collectifs mal isolés et chauffe-eau stratifié.
            tab_rendement_collectif[2, 1] = 0.55;                       // cas des systèmes collectifs bien isolés et chauffe-eau non stratifié.
            tab_rendement_collectif[2, 2] = 0.52;                       // cas des systèmes collectifs bien isolés et chauffe-eau stratifié.

            // initialisation tableau pour le calcul de Cr dans cas Chauffe eau électrique
            tab_Cr_ballon_elec = new double[5, 4];
            tab_Cr_ballon_elec[1, 0] = 0.39;                            // CET_de_300_L_avant_2013          1    TH-BCE_version_2012    valeur par défaut
            tab_Cr_ballon_elec[1, 1] = 0.33;                            // CET_de_200_a_300_L_avant_2013
            tab_Cr_ballon_elec[1, 2] = 0.30;                            // CET_de_100_a_200_L_avant_2013
            tab_Cr_ballon_elec[1, 3] = 0.30;                            // C_T_Inf_à_100_L_avant_2013
            tab_Cr_ballon_elec[2, 0] = 0.32;                            // CET_de_300_L_depuis_2013         2
            tab_Cr_ballon_elec[2, 1] = 0.23;                            // CET_de_200_a_300_L_depuis_2013
            tab_Cr_ballon_elec[2, 2] = 0.22;                            // CET_de_100_a_200_L_depuis_2013
            tab_Cr_ballon_elec[2, 3] = 0.22;                            // C_T_Inf_à_100_L_depuis_2013
            tab_Cr_ballon_elec[3, 0] = 0.27;                            // C_T_avec_isolation_Sup_à_300_L_2013_3
            tab_Cr_ballon_elec[3, 1] = 0.22;                            // C_T_avec_isolation_de_200_à_300_L_2013
            tab_Cr_ballon_elec[3, 2] = 0.20;                            // CET_avec_isolation_de_100_à_200_L_2013
            tab_Cr_ballon_elec[3, 3] = 0.18;                            // CET_avec_isolation_inférieur_à_100_L_2013	Intensif
            tab_Cr_ballon_elec[4, 0] = 0.25;                            // CET_avec_isolation_Sup_à_300_L_2013       4
            tab_Cr_ballon_elec[4, 1] = 0.20;                            // CET_avec_isolation_de_200à_300_L_2013
            tab_Cr_ballon_elec[4, 2] = 0.18;                            // CET_avec_isolation_de_100à_200_L_2013
            tab_Cr_ballon_elec[4, 3] = 0.16;                            // CET_avec_isolation_inférieure_à_100_L_2013 TH-BCE_version_2012 : PAC_Condensation

            // initialisation tableau pour le calcul de Cref (utilisé dans le cas des CET dans le calcul de COP_FR)
            tab_Cef = new double[3, 3];
            tab_Cef[1, 1] = 0.60;                                       // Cref_RT_valeur_par_defaut   1
            tab_Cef[1, 2] = 0.75;                                       // Cref_RT_mesuré              1
            tab_Cef[2, 1] = 0.9;                                        // Cref_RE_valeur_par_defaut   2
            tab_Cef[2, 2] = 1.1;                                        // Cref_RE_mesuré              2

            //initialisation tableau_COP FR (utilisé dans le calcul du coefficient de performance moyenne du CET sur un mois)
            //Première indice correspond à la zone rhoney : Zone H1=Null_a_10      ; Zone H2=10_à_67 ; Zone H3 =Sup_à_67
            //Cette classification apparaît à 2 endroits dans le TH-BCE et ne concorde pas. 
            //Dans le cas présent on utilise la classification faite pour le coefficient de Perméabilité à l'air p.162/336

            tab_COP = new double[3, 4, 4];
            tab_COP[1, 1, 0] = 2.0;                                     // Null_a_10    CET_CES   annee = 0      TH-BCE_version_2012 : CET
            tab_COP[1, 2, 0] = 2.3;                                     // Null_a_10    PAC_Cond  annee = 0
            tab_COP[1, 3, 0] = 2.0;                                     // Null_a_10    PAC_Evap. annee = 0

            tab_COP[1, 1, 1] = 2.2;                                     // Null_a_10    CET_CES   2x = 1
            tab_COP[1, 2, 1] = 2.5;                                     // Null_a_10    PAC_Cond  2x = 1
            tab_COP[1, 3, 1] = 2.1;                                     // Null_a_10    PAC_Evap. 2x = 1

            tab_COP[1, 1, 2] = 2.5;                                     // Null_a_10    CET_CES   2y = 2
            tab_COP[1, 2, 2] = 2.8;                                     // Null_a_10    PAC_Cond  2y = 2
            tab_COP[1, 3, 2] = 2.3;                                     // Null_a_10    PAC_Evap. 2y = 2

            tab_COP[2, 1, 0] = 2.3;                                     // 10_67        CET_CES   annee = 0
            tab_COP[2, 2, 0] = 2.3;                                     // 10_67        PAC_Cond  annee = 0
            tab_COP[2, 3, 0] = 2.3;                                     // 10_67        PAC_Evap. annee = 0

            tab_COP[2, 1, 1] = 2.5;                                     // 10_67        CET_CES   2x = 1
            tab_COP[2, 2, 1] = 2.5;                                     // 10_67        PAC_Cond  2x = 1
            tab_COP[2, 3, 1] = 2.4;                                     // 10_67        PAC_Evap. 2x = 1

            tab_COP[2, 1, 2] = 2.8;                                     // 10_67        CET_CES   2y = 2
            tab_COP[2, 2, 2] = 2.9;                                     // 10_67        PAC_Cond  2y = 2
            tab_COP[2, 3, 2] = 2.6;                                     // 10_67        PAC_Evap. 2y = 2
        }
        //****************************************

        // Méthode qui calcule le rendement des émetteurs (prend en compte la position du chauffe-eau, le fait qu'il soit alimenté par une pièce contigue au volume chauffé, le fait qu'il soit colectif ou individuel ainsi que l'isolation des réseaux) 
        internal void calcul_Rd()
        {
            // cas réseaux privatifs
            if (entree_installation_ECS.Is_individuelle == DPE_Oui_Non.oui)
            {
                // chauffe eau dans le volume chauffé
                if (entree_installation_ECS.Is_volume_chauffee == DPE_Oui_Non.oui)
                {
                    // TU_chauffe-eau(anciennement Valeur du TU)
                    Rd = this.tab_rendement_indiv[((int)this.entree_installation_ECS.Is_piece_alimentee_contigue - 1)];	// si isolation correcte de l'alim des réseaux

                }
                // chauffe-eau en dehors du volume chauffé R					
                else
                {
                    Rd = this.tab_rendement_indiv[2];             // Réseaux moyennement bien isolés, mais chauffe eau dans volume non chauffé ou réseaux mal isolés

                }
            }
            // cas réseaux collectifs
            else
            {
                if (entree_installation_ECS.Isolation_reseau_collectif == E_isolation_reseau.reseau_collectif_non_isole)
                {
                    // The column is the raw enum value, so oui (1) and non (2) are usable;
                    // sans_objet (0) reads the unfilled column 0 and sets Rd to 0.
                    Rd = this.tab_rendement_collectif[1, (int)this.entree_installation_ECS.Is_piece_alimentee_contigue];    //Si réseaux mal isolés et colonnes non traversées

                }
                else
                {
                    if (entree_installation_ECS.Is_trace == DPE_Oui_Non.non)
                    {
                        Rd = this.tab_rendement_collectif[2, (int)this.entree_installation_ECS.Is_piece_alimentee_contigue];  //Si réseau correct et pas de circulation, pas de pertes

                    }
                    else
                    {
                        // Trace-heated collective networks bypass the table and use a fixed 0.83.
                        Rd = 0.83;
                    }
                }
            }
        }

        //Méthode qui calcule le facteur correctif "pertes des accumulateurs en attente" dans le cas d'un ballon électrique
        private void calcul_Rs_elec()
        {
            // ******** CAS productionECS instantanée
            if (entree_installation_ECS.type_production_ECS == E_type_prod_Ecs.instantanée)
            {
                Rs = 1;
            }
            // ******** CAS productionECS accumulée
            else if (entree_installation_ECS.type_production_ECS == E_type_prod_Ecs.accumulée)
            {//
                Qgw = 0;
                int indice_gen;
                // The volume classes use Vs_bat, the building-level volume, while the loss is
                // scaled by Vs. For example, Vs_bat = 150 gives class 1 (101 to 200 L).
                if (this.Vs_bat < 101)
                    indice_gen = 0;
                else if (this.Vs_bat < 201)
                    indice_gen = 1;
                else if (this.Vs_bat < 301)
                    indice_gen = 2;
                else
                    indice_gen = 3;
                // Standby loss scaled by the installation volume. For example, Vs = 200 and a
                // coefficient of 0.30 give 16110 × 200 × 0.30 = 966,600.
                Qgw = 16110 * Vs * tab_Cr_ballon_elec[(int)entree_installation_ECS.type_ballon_elec, indice_gen];
                double facteur;
                if (entree_installation_ECS.type_ballon_elec == E_type_ballon_electrique.chauffe_eau_vertical_classeC_ou_3etoiles)
                {
                    // Rd must already be computed: calcul_Ecs calls calcul_Rd before Iecs for this
                    // reason. For example, Qgw = 966,600, Rd = 0.87 and Becs = 2,000,000 give
                    // facteur ≈ 1.42 and Rs ≈ 0.70 (0.76 for the vertical class C tank).
                    facteur = 1 + Qgw * Rd / Becs;
                    Rs = 1.08 / facteur;
                }
                else
                {
                    facteur = 1 + Qgw * Rd / Becs;
                    Rs = 1 / facteur;
                }
            }
        }

        //Méthode qui calcule le facteur correctif "pertes des accumulateurs en attente" dans le cas d'un chauffe eau autre que électrique
        private void calcul_Rs_chauffe_eau()
        {
            // ******** CAS productionECS instantanée
            if (entree_installation_ECS.type_production_ECS == E_type_prod_Ecs.instantanée)
            {
                Rs = 1;
                Qgw = 0;
            }
            // ******** CAS productionECS accumulée
            if (entree_installation_ECS.type_production_ECS == E_type_prod_Ecs.intégré_production || entree_installation_ECS.type_production_ECS == E_type_prod_Ecs.accumulée)
            {
                Qgw = 0;
                // Volume-dependent loss for the whole building store, shared out in proportion to
                // Vs/Vs_bat on the next line. Vs_bat = 0 gives NaN or infinity.
                Qgw = 67662 * Math.Pow(Vs_bat, 0.55);
                Qgw = Qgw * Vs / Vs_bat;
            }
        }

        //Méthode générale qui va chercher la méthode calcul_Rgecs appropriée selon 
        // le type de production du Chauffe-eau (électrique, CET, autre) 
        // et le type du Chauffe-eau (chaudière, ballon électrique classique, ...)
        // optient le rendement global du générateur Rgecs que stocke dans la variable Rgecs1 du générateur (selon le nombre de générateur)
        // avec l'aide de Rd et Rs calcule le coefficient de performance de l'installation sur ECS Iecs et le stocke dans le générateur (Iecs1)
        internal void Iecs(int a, E_zone_climatique zone)
        {
            Rgecs_calc(a, zone);
            if (generateur_collection[a].Rgecs1 == 0)
            {
                generateur_collection[a].Iecs1 = 0;
            }
            else
                generateur_collection[a].Iecs1 = 1 / (generateur_collection[a].Rgecs1 * Rs * Rd);
        }

        // méthode qui obtient le rendement de génération que stocke dans la variable Rgecs1 du générateur (selon le nombre de générateur)
        //appel les deux méthode de calcul Rgecs (électrique et autre)
        private void Rgecs_calc(int a, E_zone_climatique zone)
        {
            switch (entree_installation_ECS.type_production)
            {                                                   //Chauffe-eau électrique
                case E_type_production.electrique_classique:
                    this.calcul_Rs_elec();
                    // Rg1 is used as is, and Rs comes from calcul_Rs_elec called just above.
                    generateur_collection[a].Rgecs1 = generateur_collection[a].Rg1;
                    break;

                //Chauffe-eau thermodynamique (CET)
                case E_type_production.CET:
                    /* Calcul du Rs pour les CET */
                    Rs = 1;
                    //determine les pertes statiques du ballon
                    if (Vs_bat <= 20)
                    {
                        // Each Pn formula is computed for the full Vs_bat volume and then scaled
                        // by Vs/Vs_bat. The breakpoints are 20 L and 150 L; for example, Vs_bat =
                        // 86 gives 5 − 1.751 = 3.249 before scaling.
                        generateur_collection[a].Pn = 21 - 0.8 * Vs_bat;
                        generateur_collection[a].Pn = generateur_collection[a].Pn * Vs / Vs_bat;
                    }
                    else if (Vs_bat <= 150)
                    {
                        generateur_collection[a].Pn = 5 - 1.751 * (Vs_bat - 20) / 66;
                        generateur_collection[a].Pn = generateur_collection[a].Pn * Vs / Vs_bat;
                    }
                    else
                    {
                        generateur_collection[a].Pn = (7.14 * Vs_bat + 428) / 1000;
                        generateur_collection[a].Pn = generateur_collection[a].Pn * Vs / Vs_bat;
                    }
                    calcul_Rs_chauffe_eau();

                    // Utilisation des courbes de performances publiées
                    if (entree_installation_ECS.type_CET == E_type_CET.COP_connu)
                    {
                        generateur_collection[a].Rgecs1 = entree_installation_ECS.generateur_collection[a].COP_ECS_connu;
                    }

                    // Utilisation des valeurs par défaut
                    else
                    {
                        int zone_climatique;    //Cet indice correspond à la zone climatique TH-BCE claculée globalement pour le bâtiment
                        int annee_indice;       //Cet indice correspond à la tranche d'année de l'installation ECS 
                        // Any zone whose enum name contains the character 3 takes row 2; every
                        // other zone takes row 1.
                        if (zone.ToString().Contains("3"))
                            zone_climatique = 2;
                        else
                            zone_climatique = 1;
                        if (entree_installation_ECS.generateur_collection[a].annee_installation < 2010)
                            annee_indice = 0;
                        else if (entree_installation_ECS.generateur_collection[a].annee_installation < 2015)
                            annee_indice = 1;
                        else
                            annee_indice = 2;
                        // The type_CET value doubles as the column index, so COP_connu must not
                        // fall in 1 to 3 for this lookup to stay meaningful.
                        generateur_collection[a].Rgecs1 = tab_COP[zone_climatique, (int)this.entree_installation_ECS.type_CET, annee_indice];
                    }
                    break;
                //Autre type de chauffe-eau
                case E_type_production.autre_type_chauffe_eau:
                    switch (entree_installation_ECS.type_autre_chauffe_eau)
                    {
                        //Accumulateur gaz
                        case E_autre_type_chauffe_eau.accumulateur_gaz:
                            // Called before Rs is reset because it fills Qgw, which the formula
                            // below adds as a loss.
                            this.calcul_Rs_chauffe_eau();
                            // Rpn is a percentage; for example, 85 becomes 0.85.
                            double Rg = generateur_collection[a].Rpn / 100;
                            this.Rs = 1;
                            // The result is the sum of inverse efficiency and losses per unit of
                            // demand, inverted on the next line. The 8592 h and 6970 h multipliers
                            // weight the Qp0 and Pveil1 terms; Qp0 and Pveil1 are multiplied by
                            // 1000.
                            generateur_collection[a].Rgecs1 = 1 / Rg + (8592 * generateur_collection[a].Qp0 * 1000 + Qgw) / Becs + 6970 * generateur_collection[a].Pveil1 * 1000 / Becs;

                            generateur_collection[a].Rgecs1 = 1 / generateur_collection[a].Rgecs1;
                            break;
                        //Réseau de chaleur
                        case E_autre_type_chauffe_eau.reseau_de_chaleur:
                            // For district heating, Pn is not scaled by Vs/Vs_bat, unlike the
                            // thermodynamic water heater branch.
                            Rs = 1;
                            if (Vs_bat <= 20)
                                generateur_collection[a].Pn = 21 - 0.8 * Vs_bat;
                            else if (Vs_bat <= 150)
                                generateur_collection[a].Pn = 5 - 1.751 * (Vs_bat - 20) / 66;
                            else
                                generateur_collection[a].Pn = (7.14 * (Vs_bat) + 428) / 1000;

                            calcul_Rs_chauffe_eau();

                            if (entree_installation_ECS.isolation_equipement_reseau == E_isolation_equipement_reseau.installation_non_isoles)
                            {
                                generateur_collection[a].Rgecs1 = 0.75;
                            }
                            else
                            {
                                generateur_collection[a].Rgecs1 = 0.9;
                            }
                            break;
                        //Autre type (chaudière gaz, ...)
                        case E_autre_type_chauffe_eau.autres_combustion:
                            // Rg_calc runs first so that Rpn, Qp0 and Pveil1 hold generator values
                            // before they are read.
                            generateur_collection[a].Rg_calc();
                            calcul_Rs_chauffe_eau();
                            Rs = 1;
                            double Rgb = generateur_collection[a].Rpn / 100;

                            // In mixed mode the standby term uses 3485 h instead of 6970 h, half
                            // the weight of the hot-water-only case.
                            if (entree_installation_ECS.generateur_collection[a].Fonctionnement_ecs == Id_fou_gen.Mixte)
                            {
                                generateur_collection[a].Rgecs1 = 1 / Rgb + (1790 * generateur_collection[a].Qp0 * 1000 + Qgw) / Becs + 3485 * generateur_collection[a].Pveil1 * 1000 / Becs;
                            }
                            else
                            {
                                generateur_collection[a].Rgecs1 = 1 / Rgb + (1790 * generateur_collection[a].Qp0 * 1000 + Qgw) / Becs + 6970 * generateur_collection[a].Pveil1 * 1000 / Becs;
                            }

                            generateur_collection[a].Rgecs1 = 1 / generateur_collection[a].Rgecs1;
                            break;
                        default:
                            throw new ArgumentException("L'installation d'ECS " + entree_installation_ECS.nom + " n'a pas de type de chauffe eau de défini.", "type_autre_chauffe_eau");
                    }
                    break;
                default:
                    throw new ArgumentException("L'installation d'ECS " + entree_installation_ECS.nom + "n'a pas de type de production de défini.", "type_production");
            }
        }

        /* La méthode calcul_Ecs est appelée pour chaque installation d'ECS en début de chaque calcul de bâtiment. 
           Elle est appelée une fois juste après la méthode calcul_Ch de la classe Core.Calcul_systeme_chauffage
           Elle fait les calculs nécessaires au besoin Becs et notamment le calcul de la fraction solaire. 
           Elle initialise ensuite les coefficients servant pour l'ensemble des générateurs
           Il peut y avoir plusieurs générateurs mais une seule boucle de distribution par exemple plusieurs ballons électriques.
           Le rendement des émetteurs se calcule une seule fois contrairement aux rendements de génération qui sont différents pour chaque générateur  
           */
        internal void calcul_Ecs(E_type_logement type_logement, E_zone_climatique zone_climatique)
        {
            Fecs1 = 0;
            if (entree_installation_ECS.Is_solaire == DPE_Oui_Non.oui)
            {
                // A Fecs of exactly 0 means unknown and triggers the table lookup, so a known
                // fraction of 0 cannot be entered.
                if (entree_installation_ECS.Fecs == 0)                           //correspond au cas où la sousfraction solaire n'est pas connue   
                {
                    int a;
                    if (type_logement == E_type_logement.maison_individuelle)
                        a = 0;
                    else
                    {
                        // Collective dwellings read columns offset by 3; the combined heating and
                        // solar DHW type is rejected because it has no column there.
                        a = 3;
                        if (entree_installation_ECS.type_installation_solaire == E_type_solaire.Chauffage_plus_ECS_solaire)
                            throw new ArgumentException("type_installation_solaire ne peut pas avoir la valeur Chauffage_plus_ECS_solaire dans le cas d'un appartement ou d'un immeuble collectif.");
                    }
                    Fecs1 = Calcul_batiment.Meteo.Fch_ecs_tab[(int)zone_climatique, a + (int)entree_installation_ECS.type_installation_solaire];
                }
                else                                                     //cas ou la sousfraction solaire est connue  
                {
                    if (entree_installation_ECS.Fecs < 0 || entree_installation_ECS.Fecs > 1)
                        throw new ArgumentException("Le Fecs de l''installation d'ECS n'a pas été saisie correctement. Sa valeur doit être comprise entre 0 et 1.");
                    Fecs1 = entree_installation_ECS.Fecs;
                }
            }
            calcul_Rd();
            Iecs(0, zone_climatique);
            // Yearly demand spread over 8760 hours.
            Qdw_ind_vc = 0.1 * Becs / 8760;

            if (entree_installation_ECS.Is_individuelle == DPE_Oui_Non.non)     //si logement collectif
            {
                Qdw_coll_vc = 0.112 * Becs / 8760;
                Qdw_coll_hvc = 0.028 * Becs / 8760;
            }
            else                                                                // si logement individuel
            {
                Qdw_coll_vc = 0;
                Qdw_coll_hvc = 0;
            }
            Caux_dist_ecs1 = 0;
        }




        /// <summary>
        /// Per-month auxiliary energy. Caux_dist_ecs1 accumulates across calls, so it must be
        /// called once per month after calcul_Ecs. ratio_batiment, Nj_mensuel and Nb_niveau must be
        /// non-zero.
        /// </summary>
        internal void C_circulateur(double Becs_mensuel, double Nj_mensuel)       // calcul des divers coefficients des circulateurs pour les logements collectifs
        {
            this.Qcirc = 0.0;
            this.Qtrac = 0.0;
            this.Pcirc_boucl = 0.0;
            // Five hours of draw-off per day; for example, 30 days give 150 h.
            double temps_etablissement0 = Nj_mensuel * 5;
            double Pcirc_temp0 = 0.0;
            if (this.entree_installation_ECS.Is_individuelle == DPE_Oui_Non.non)
            {
                double Qdw_coll_vc1 = 0.112 * Becs_mensuel / temps_etablissement0 / ratio_batiment;
                double Qdw_coll_hvc1 = 0.028 * Becs_mensuel / temps_etablissement0;
                Qdw_coll_hvc1 = (Qdw_coll_hvc1) / ratio_batiment;
                double Sigma_Qdw_coll1 = (Qdw_coll_vc1 + Qdw_coll_hvc1) / 1000;
                double Qdw_ind_vc1 = 0.1 * Becs_mensuel / temps_etablissement0 / 1000;
                Qdw_ind_vc1 = (Qdw_ind_vc1) / ratio_batiment;


                if (this.entree_installation_ECS.Is_trace == DPE_Oui_Non.oui)
                {
                    this.Qtrac = 0.14 * Becs_mensuel / ratio_batiment;
                    Pcirc_temp0 = 0;
                }
                else if (this.entree_installation_ECS.Is_trace == DPE_Oui_Non.non)
                {
                    // Estimated loop length. For example, Sh_ecs / ratio = 400 m² with 4 levels
                    // gives 4 × 10 + 6 × 3.5 = 61 m, and DeltaPu = 22.2.
                    double Lreseau = 4 * Math.Sqrt(entree_installation_ECS.Sh_ecs / ratio_batiment / this.entree_installation_ECS.Nb_niveau) + 6 * (this.entree_installation_ECS.Nb_niveau - 0.5);
                    double DeltaPu = 0.2 * Lreseau + 10;
                    double Qhydmoy1 = (Sigma_Qdw_coll1 + Qdw_ind_vc1) / 5.815;
                    Phyd = Qhydmoy1 * DeltaPu / 3.6;
                    double Preq = Math.Pow(Phyd, 0.324) / 15.3;
                    // The circulator power is floored at 20 W.
                    Pcirc_boucl = Math.Max(20, Phyd / Preq);
                    Pcirc_temp0 = 20;
                }

                if (entree_installation_ECS.type_production == E_type_production.autre_type_chauffe_eau)
                {
                    // Pn is a divisor here, so a generator with Pn = 0 yields infinity.
                    Qcirc = this.generateur_collection[0].Pcirc * Becs / (this.generateur_collection[0].Pn * 1000);
                }

                // The remaining hours of the month run at the base power of 20 W when there is no
                // trace heating. For example, 30 days give 720 − 150 = 570 h.
                double var_pcirc = Nj_mensuel * 24 - temps_etablissement0;
                this.Caux_dist_ecs1 = this.Caux_dist_ecs1 + (Pcirc_boucl * temps_etablissement0 + var_pcirc * Pcirc_temp0 + Qtrac) * ratio_batiment;         //Pour un logement coll : le Caux_dist est augmenté du produit de l'indice du bloc (ration_batiment) et la somme des chargeurs
            }
            else
            {
                Qdw_coll_vc = 0;
                Qdw_coll_hvc = 0;
                if (this.entree_installation_ECS.type_production == E_type_production.autre_type_chauffe_eau)
                {
                    Qcirc = this.generateur_collection[0].Pcirc * Becs / (this.generateur_collection[0].Pn * 1000);
                }
            }
        }

    }
}

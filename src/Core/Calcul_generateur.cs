/*
 * Computes, for one heating or hot-water generator, its efficiency Rg1 and the inverse Ich1, plus
 * the recoverable generator losses and a running circulator term. The constructor copies the input
 * record, fills the default tables (PCSI ratios, fixed efficiencies, hybrid shares, load weights)
 * and throws for type and operating-mode pairs it rejects. Rpn_calc must run first: it fixes Rg1
 * directly or fills Rpn, Rpint, Qp0 and Pveil1 from default tables or input, then derives their
 * PCSI-adjusted forms. Ich then calls Rg_calc, which builds the part-load loss curve Qpx and the
 * circulator power Pcirc, and Rg1_calc, which weighs delivered power against consumption over the
 * load points. Q_gen_rec and C_circulateur are called separately with heat needs passed in.
 */
using System;
using System.Collections.Generic;
using DPE.DataClasses;
using System.Linq;
using System.Runtime.InteropServices;
using DPE;

namespace DPE.Core
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    internal class Calcul_generateur
    {
        /// <summary>
        /// Input record for this generator; the constructor stores it once, and properties such as
        /// Fonctionnement_ecs, Pn_saisie, energie, type and nom read straight through to it at each
        /// access.
        /// </summary>
        private generateur entree_generateur;

        /// <summary>
        /// Liste des émetteurs du bâtiment 
        /// </summary>
        internal List<Calcul_emetteur> emetteur_collection;

        /// <summary>
        /// Variable contenant la sortie du calcul du générateur, passé en propriété pour être accessible par la classe Calcul_DPE
        /// </summary>
        internal Sortie_generateur sortie_generateur;

        public double Cch_ep_m2; //Consommation chauffage du générateur en kwh/m2 (énergie primaire)
        /// <summary>
        /// Qp0 holds the zero-load loss as given by the default tables or by
        /// pertes_generateurairchaud; Rpn_calc stores Qp0 times the PCSI ratio in _Qp0, which the
        /// loss curves use, while Q_gen_rec uses Qp0 itself.
        /// </summary>
        internal double Qp0 { get; set; } //En %
        internal double _Qp0 { get; set; } //En 1Pcs
        /// <summary>
        /// Rpn and Rpint are the full-load and intermediate-load efficiencies in percent; Rpn_calc
        /// derives _Rpn and _Rpint by dividing them by the PCSI ratio, and the loss curves read
        /// only those divided forms.
        /// </summary>
        private double _Rpn { get; set; }
        internal double Rpn { get; set; }
        private double _Rpint { get; set; }
        internal double Rpint { get; set; }
        internal double Cecs1;
        internal double[] Cecs1_mensuel = new double[13];
        internal double Cecs_ep_m2; //Consommation d'ECS du générateur en kwh/m2 (énergie primaire)
        internal double Part_Efchauf; //Essenciellement pour les poêles granulé et cuisinière : puissance maximum de chauffe divisé par la consommation du combustible
        /// <summary>
        /// Copied from the input in Rpn_calc for PAC and hybride generators only; for a hybrid, Ich
        /// divides the electric share Part_hybride by it.
        /// </summary>
        internal double COP { get; private set; }

        /// <summary>
        /// Default efficiency per generator type, indexed by the enum value: 0 sends Rpn_calc to
        /// its per-type rules, -1 means the efficiency is computed from Rpn, Rpint and losses, and
        /// any other value is used directly as Rg1.
        /// </summary>
        private double[] Rg_defaut = new double[16]; //Rendement par défaut des générateurs

        /// <summary>
        /// Pourcentage de charge hybride réalisé par la partie électrique de la PAC par zone climatique (H1a, H1b, H1c, H2a, H2b, H2c, H2d, H3)
        /// </summary>
        internal double[] Part_hybride = new double[9];

        /// <summary>
        /// Losses indexed by load percentage from 0 to 100; each loss method sets at least index 0
        /// and the points 5, 15, … 95 that Pmcons reads, plus anchor points such as 30, 50 or 100.
        /// </summary>
        internal double[] Qpx;
        /// <summary>
        /// Load fractions from 0 to 1 at indices 5, 15, … 95, read by every loss curve, Pmfou and
        /// Pmcons; the constructor fills Tchx and the weights but leaves this array at zero.
        /// </summary>
        internal double[] Tchx_final;
        internal double[] Tchx_dim; //Fonction de charge entrée
        internal double[] Tchx; //Fonction de charge par défaut
        /// <summary>
        /// Weights per load point copied from coeff_pondx in the constructor; the set values add up
        /// to 1, so Pmfou and Pmcons are weighted means over the load points.
        /// </summary>
        internal double[] coeff_pondx_final;
        internal double[] coeff_pondx_dim; //feuille coeff_ponderation
        internal double[] coeff_pondx;
        /// <summary>
        /// Power delivered at each load point, entered Pn times Tchx_final, filled by Pmcons.
        /// </summary>
        internal double[] Px;
        internal double[] CTchx_dim;
        /// <summary>
        /// Losses at 15 % load, taken as half of Qpx[30] by pertes_BT and pertes_condens to add a
        /// knee to the low-load part of the curve.
        /// </summary>
        internal double Qpx15;
        internal double[] PCSI = new double[9];
        internal double Prel; //Part du générateur dans la puissance cumulée des deux générateurs dépendants.
        internal double Pn_limit; //Puissance limite d'une chaudière bois.
        /// <summary>
        /// Generator efficiency used by Ich: set by Rpn_calc (fixed default, COP or stove rule)
        /// and, for boilers, hot-air generators, gas radiators, wood boilers and hybrids,
        /// overwritten by Rg1_calc when its denominator is positive.
        /// </summary>
        internal double Rg1;
        internal double Pcirc1;
        internal double Rgecs1;
        internal double cper;

        internal double Tfonc100 { get; set; }
        internal double Tfonc30 { get; set; }
        public double Cch { get { return Cch1; } }
        internal Id_fou_gen Fonctionnement_ecs { get { return entree_generateur.Fonctionnement_ecs; } }
        internal double Pmfou1 { get; private set; }
        internal double Pmcons1 { get; private set; }
        public double Ich1 { get; private set; }
        public double Iecs1 { get; internal set; }
        internal double Rr { get; set; }
        internal double Re { get; set; }
        internal double Rd { get; set; }
        /// <summary>
        /// Pn can be set on its own, while Pn_saisie returns the entered value; Pcirc and the
        /// default tables mostly use Pn, whereas pertes_BT, pertes_condens, pertes_standard,
        /// pertes_chaudierebois, Pmfou, Pmcons and Q_gen_rec read entree_generateur.Pn.
        /// </summary>
        internal double Pn { get; set; }
        internal double Pn_saisie { get { return entree_generateur.Pn; } }
        internal double Cch1 { get; set; } // Consommation en kWh/m2 énergie finale apres repartition sur l'ensemble des émetteur.
        internal double Pn_ecs { get; set; }
        internal bool multi_inst { get; set; }
        internal energie_generateur energie { get { return entree_generateur.energie; } }
        internal E_type_combustible_bois type_combustible_bois { get { return entree_generateur.type_combustible_bois; } }
        internal E_type_generateur type { get { return entree_generateur.type; } }
        internal string nom { get { return entree_generateur.nom; } }
        /// <summary>
        /// Circulator or auxiliary power set by Rg_calc from Pn for each generator type, or 0 for
        /// district heating in Ich; C_circulateur scales it by the heat need.
        /// </summary>
        internal double Pcirc { get; set; }
        internal double Pveil1 { get; set; }
        /// <summary>
        /// Running total: C_circulateur adds to it on each call and only the constructor resets it
        /// to 0.
        /// </summary>
        internal double Qcirc { get; set; }
        /// <summary>
        /// Standby power after Rpn_calc has zeroed it when no pilot light is declared and
        /// multiplied it by the PCSI ratio; Rg1_calc adds it to the denominator.
        /// </summary>
        private double _Pveil1 { get; set; }
        /// <summary>
        /// For a hybrid, Ich_comb is the combustion share over Rg1 and Ich_hybride the electric
        /// share over COP; Ich1 is their sum.
        /// </summary>
        internal double Ich_comb { get; private set; }
        internal double Ich_hybride { get; private set; }
        internal bool ventouse { get; set; }
        internal bool ventilateur_combustion { get; set; }
        internal E_zone_climatique zone_clim { get; set; }
        internal E_typo_emetteur typo_emetteur { get; set; }

        internal double[,] tab_tfonc_condensation = new double[3, 3];
        internal double[,] tab_tfonc_BT = new double[3, 3];
        internal double[,] tab_tfonc_standard_1990 = new double[3, 3];
        internal double[,] tab_tfonc_standard = new double[3, 3];
        internal double[,] tab_tfonc_100 = new double[3, 3];
        internal combustion type_combustion;
        internal double annee_installation;

        public Calcul_generateur(generateur _entree_generateur)
        {
            // Stores the input, allocates the per-load arrays, fills the default tables and then
            // validates the type against the operating mode; a failed check throws
            // ArgumentException before type_combustion and annee_installation are copied.
            this.entree_generateur = _entree_generateur;
            this.sortie_generateur = new Sortie_generateur(); //Création de la variable de sortie du générateur.

            // 101 slots so that indices can be load percentages 0 to 100 inclusive, e.g. Qpx[100]
            // at full load.
            Qpx = new double[101];
            Tchx_final = new double[101];
            Tchx_dim = new double[101];
            Tchx = new double[101];
            CTchx_dim = new double[101];
            coeff_pondx_final = new double[101];
            coeff_pondx_dim = new double[101];
            coeff_pondx = new double[101];
            Px = new double[101];

            Qcirc = 0;

            //Initialisation des matrices contenant les températures de retour.
            tab_tfonc_condensation[0, 0] = 32; //0.15
            tab_tfonc_condensation[0, 1] = 24.5; //0.3
            tab_tfonc_condensation[0, 2] = 24.5; //0.3
            tab_tfonc_BT[0, 0] = 42.5; //0.15
            tab_tfonc_BT[0, 1] = 35; //0.3
            tab_tfonc_BT[0, 2] = 35; //0.3
            tab_tfonc_standard_1990[0, 0] = 53; //0.15
            tab_tfonc_standard_1990[0, 1] = 50; //0.3
            tab_tfonc_standard_1990[0, 2] = 50; //0.3
            tab_tfonc_standard[0, 0] = 49.5; //0.15
            tab_tfonc_standard[0, 1] = 45; //0.3
            tab_tfonc_standard[0, 2] = 45; //0.3
            tab_tfonc_100[0, 0] = 60; //0.15
            tab_tfonc_100[0, 1] = 35; //0.3
            tab_tfonc_100[0, 2] = 35; //0.3


            tab_tfonc_100[1, 0] = 80; //0.15
            tab_tfonc_100[1, 1] = 70; //0.3
            tab_tfonc_100[1, 2] = 60; //0.3
            tab_tfonc_condensation[1, 0] = 38; //0.15
            tab_tfonc_condensation[1, 1] = 35; //0.3
            tab_tfonc_condensation[1, 2] = 32; //0.3
            tab_tfonc_BT[1, 0] = 48.5; //0.15
            tab_tfonc_BT[1, 1] = 45.5; //0.3
            tab_tfonc_BT[1, 2] = 42.5; //0.3
            tab_tfonc_standard_1990[1, 0] = 59; //0.15
            tab_tfonc_standard_1990[1, 1] = 56; //0.3
            tab_tfonc_standard_1990[1, 2] = 53; //0.3
            tab_tfonc_standard[1, 0] = 55.5; //0.15
            tab_tfonc_standard[1, 1] = 52.5; //0.3
            tab_tfonc_standard[1, 2] = 49.5; //0.3

            tab_tfonc_100[2, 0] = 80; //0.15
            tab_tfonc_100[2, 1] = 70; //0.3
            tab_tfonc_100[2, 2] = 70; //0.3
            tab_tfonc_condensation[2, 0] = 38; //0.15
            tab_tfonc_condensation[2, 1] = 35; //0.3
            tab_tfonc_condensation[2, 2] = 35; //0.3
            tab_tfonc_BT[2, 0] = 48.5; //0.15
            tab_tfonc_BT[2, 1] = 45.5; //0.3
            tab_tfonc_BT[2, 2] = 45.5; //0.3
            tab_tfonc_standard_1990[2, 0] = 59; //0.15
            tab_tfonc_standard_1990[2, 1] = 56; //0.3
            tab_tfonc_standard_1990[2, 2] = 56; //0.3
            tab_tfonc_standard[2, 0] = 55.5; //0.15
            tab_tfonc_standard[2, 1] = 52.5; //0.3
            tab_tfonc_standard[2, 2] = 52.5; //0.3

            //Initialisation des variables par défaut utile pour les calculs intermédiaires
            Part_hybride[1] = 0.8;
            // Part_hybride[0] is left at 0; Ich and C_circulateur index this array by the integer
            // value of zone_clim.
            Part_hybride[2] = 0.8;
            Part_hybride[3] = 0.8;
            Part_hybride[4] = 0.83;
            Part_hybride[5] = 0.83;
            Part_hybride[6] = 0.83;
            Part_hybride[7] = 0.83;
            Part_hybride[8] = 0.88;

            // Ratios are multiplied into losses and standby power and divided out of efficiencies
            // in Rpn_calc, and multiplied into delivered power in Rg1_calc; e.g. gas 1.11, fuel
            // oil 1.07, electricity 1.
            PCSI[(int)energie_generateur.bois] = 1.08;
            PCSI[(int)energie_generateur.charbon] = 1.00;
            PCSI[(int)energie_generateur.electricité] = 1.00;
            PCSI[(int)energie_generateur.fioul] = 1.07;
            PCSI[(int)energie_generateur.gaz] = 1.11;
            PCSI[(int)energie_generateur.propane] = 1.09;
            PCSI[(int)energie_generateur.butane] = 1.09;
            PCSI[(int)energie_generateur.RCU] = 1.00;
            
            // The 0 and -1 entries select branches in Rpn_calc; Sans_objet has 0 but matches none
            // of the per-type rules there, so Rg1 keeps its value.
            Rg_defaut[(int)E_type_generateur.Sans_objet] = 0;
            Rg_defaut[(int)E_type_generateur.chaudière] = -1;
            Rg_defaut[(int)E_type_generateur.chaudière_bois] = -1;
            Rg_defaut[(int)E_type_generateur.chaudière_electrique] = 0.97;
            Rg_defaut[(int)E_type_generateur.générateur_air_chaud_standard] = -1;
            Rg_defaut[(int)E_type_generateur.EJ_direct] = 1;
            Rg_defaut[(int)E_type_generateur.reseau_chaleur] = 0.97;
            Rg_defaut[(int)E_type_generateur.radiateurs_gaz] = -1;
            Rg_defaut[(int)E_type_generateur.PAC] = 0;
            Rg_defaut[(int)E_type_generateur.hybride] = -1;
            Rg_defaut[(int)E_type_generateur.cuisinières_foyerfermé_poele_buche_insert] = 0;
            Rg_defaut[(int)E_type_generateur.poêle_granulés] = 0;
            Rg_defaut[(int)E_type_generateur.poele_fioul_GPL] = 0.72;
            Rg_defaut[(int)E_type_generateur.accumulateur_gaz] = -1;
            Rg_defaut[(int)E_type_generateur.chauffe_eau_gaz] = -1;

            // Only the odd multiples of five get weights: 0.1 + 0.25 + 0.2 + 0.15 + 0.1 + 0.1 +
            // 0.05 + 0.025 + 0.025 + 0 = 1, and the 95 % point carries no weight.
            coeff_pondx[5] = 0.1;
            coeff_pondx[15] = 0.25;
            coeff_pondx[25] = 0.2;
            coeff_pondx[35] = 0.15;
            coeff_pondx[45] = 0.1;
            coeff_pondx[55] = 0.1;
            coeff_pondx[65] = 0.05;
            coeff_pondx[75] = 0.025;
            coeff_pondx[85] = 0.025;
            coeff_pondx[95] = 0;

            // Walks every multiple of five from 0 to 95: Tchx gets the load as a fraction
            // (Tchx[25] = 0.25) and the weights are copied into the working array; index 100 is
            // not touched.
            for (int i = 0; i < 96; i = i + 5)
            {
                Tchx[i] = i / 100.0;
                coeff_pondx_final[i] = coeff_pondx[i];
                CTchx_dim[i] = 0;
            }

            //Message d'erreurs si le choix du type de gé​nérateur ne va pas avec le mode de fonctionnemebt qui à été défini.
            ventouse = entree_generateur.ventouse;
            ventilateur_combustion = entree_generateur.ventilateur_combustion;

            // Stoves, hot-air generators and gas radiators must be heating-only; gas storage
            // heaters and gas water heaters must be hot-water-only; those two plus boilers and
            // hybrids must state yes or no for a pilot light. Other types pass unchecked.
            switch (entree_generateur.type)
            {
                case E_type_generateur.générateur_air_chaud_standard:
                    if (Fonctionnement_ecs != Id_fou_gen.Chauffage_seul)
                        throw new ArgumentException("Le générateur" + entree_generateur.nom + "ne peut fonctionner qu'en mode chauffage seul.", "Fonctionnement_ecs");
                    break;

                case E_type_generateur.radiateurs_gaz:
                    if (Fonctionnement_ecs != Id_fou_gen.Chauffage_seul)
                        throw new ArgumentException("Le générateur" + entree_generateur.nom + "ne peut fonctionner qu'en mode chauffage seul.", "Fonctionnement_ecs");
                    break;

                case E_type_generateur.accumulateur_gaz:
                    if (entree_generateur.Is_veilleuse != DPE_Oui_Non.oui && entree_generateur.Is_veilleuse != DPE_Oui_Non.non)
                        throw new ArgumentException("Pour le générateur" + entree_generateur.nom + ", il n'est pas préciser s'il y a ou non la présence d'une veilleuse.", "Is_veilleuse");
                    else if (Fonctionnement_ecs != Id_fou_gen.ECS_seul)
                        throw new ArgumentException("Le générateur" + entree_generateur.nom + "ne peut fonctionner qu'en mode ECS seul.", "Fonctionnement_ecs");
		            break;
			
                case E_type_generateur.cuisinières_foyerfermé_poele_buche_insert:
                    if (Fonctionnement_ecs != Id_fou_gen.Chauffage_seul)
                        throw new ArgumentException("Le générateur" + entree_generateur.nom + "ne peut fonctionner qu'en mode chauffage seul.", "Fonctionnement_ecs");
                    break;

                case E_type_generateur.poele_fioul_GPL:
                    if (Fonctionnement_ecs != Id_fou_gen.Chauffage_seul)
                        throw new ArgumentException("Le générateur" + entree_generateur.nom + "ne peut fonctionner qu'en mode chauffage seul.", "Fonctionnement_ecs");
                    break;

                case E_type_generateur.poêle_granulés:
                    if (Fonctionnement_ecs != Id_fou_gen.Chauffage_seul)
                        throw new ArgumentException("Le générateur" + entree_generateur.nom + "ne peut fonctionner qu'en mode chauffage seul.", "Fonctionnement_ecs");
                    break;

                case E_type_generateur.chauffe_eau_gaz:
                    if (entree_generateur.Is_veilleuse != DPE_Oui_Non.oui && entree_generateur.Is_veilleuse != DPE_Oui_Non.non)
                        throw new ArgumentException("Pour le générateur" + entree_generateur.nom + ", il n'est pas préciser s'il y a ou non la présence d'une veilleuse.", "Is_veilleuse");
                    else if (Fonctionnement_ecs != Id_fou_gen.ECS_seul)
                        throw new ArgumentException("Le générateur" + entree_generateur.nom + "ne peut fonctionner qu'en mode ECS seul.", "Fonctionnement_ecs");
                    break;

                case E_type_generateur.chaudière:
                    if (entree_generateur.Is_veilleuse != DPE_Oui_Non.oui && entree_generateur.Is_veilleuse != DPE_Oui_Non.non)
                        throw new ArgumentException("Pour le générateur" + entree_generateur.nom + ", il n'est pas préciser s'il y a ou non la présence d'une veilleuse.", "Is_veilleuse");
                    break;

                case E_type_generateur.hybride:
                    if (entree_generateur.Is_veilleuse != DPE_Oui_Non.oui && entree_generateur.Is_veilleuse != DPE_Oui_Non.non)
                        throw new ArgumentException("Pour le générateur" + entree_generateur.nom + ", il n'est pas préciser s'il y a ou non la présence d'une veilleuse.", "Is_veilleuse");
                    break;
            }
            // Copied only after the checks pass; these two values drive every year and combustion
            // choice in the default tables.
            type_combustion = entree_generateur.type_combustion;
            annee_installation = entree_generateur.annee_installation;
        }

        /// <summary>
        /// Calcul de l'intermittence des générateurs de rang i.
        /// </summary>
        internal void Ich()
        {
            // Rpn_calc must have run first: it sets Rg1 for fixed-default types and the _Rpn,
            // _Rpint, _Qp0 and _Pveil1 values that Rg_calc and Rg1_calc read. District heating
            // skips both and keeps its 0.97 default.
            if (entree_generateur.type == E_type_generateur.reseau_chaleur)
            {
                Pcirc = 0;
            }
            else
            {
                // Rg_calc builds Qpx and Pcirc for the types it handles, but only the five types
                // below also get Rg1 recomputed from that curve; a PAC or stove keeps the Rg1 set
                // by Rpn_calc, e.g. Rg1 0.8 gives Ich1 1.25.
                Rg_calc(); //Calcul du rendement du générateur de rang i

                switch (entree_generateur.type)
                {
                    case E_type_generateur.chaudière:
                    case E_type_generateur.générateur_air_chaud_standard:
                    case E_type_generateur.radiateurs_gaz:
                    case E_type_generateur.chaudière_bois:
                    case E_type_generateur.hybride:
                        Rg1_calc();
                        break;
                }
            }

            // An Rg1 of 0, e.g. for Sans_objet, yields Ich1 = 0 rather than a division by zero.
            if (Rg1 == 0)
                Ich1 = 0;
            else if (entree_generateur.type == E_type_generateur.hybride)
            {
                // Example: Part_hybride 0.83, Rg1 0.9 and COP 3 give Ich_comb = 0.17 / 0.9 ≈
                // 0.189, Ich_hybride = 0.83 / 3 ≈ 0.277 and Ich1 ≈ 0.466.
                Ich_comb = (1 - Part_hybride[(int)zone_clim]) / Rg1;
                Ich_hybride = Part_hybride[(int)zone_clim] / COP;
                Ich1 = Ich_comb + Ich_hybride;
            }
            else
                Ich1 = 1 / Rg1;
        }

        /// <summary>
        /// Calcul du rendement de rang i du générateur i.
        /// </summary>
        internal void Rg_calc()
        {
            // Fills Qpx through the loss method for the type and sets Pcirc; any type outside the
            // five cases leaves both unchanged. The loss methods read the PCSI-adjusted _Rpn,
            // _Rpint and _Qp0, so Rpn_calc has to have run.
            switch (entree_generateur.type)
            {
                case E_type_generateur.chaudière:
                    // Checks the undivided Rpint, which for condensing defaults exceeds 100,
                    // against 0 to 111, then both operating temperatures and Qp0, before choosing
                    // the curve.
                    if (Rpint < 0 || Rpint > 111)
                        throw new ArgumentException("Le générateur doit avoir un rendement à charge intermédiaire compris entre 0 et 111%.", "Rpint");
                    else if (Tfonc100 < 0)
                        throw new ArgumentException("Le générateur doit avoir une température de fonctionnement à 100% supérieure à 0.", "Tfonc100");
                    else if (Tfonc30 < 0)
                        throw new ArgumentException("Le générateur doit avoir une température de fonctionnement à 30% supérieure à 0.", "Tfonc30");
                    else if (Qp0 < 0)
                        throw new ArgumentException("Le générateur doit avoir des pertes à 0% de charge supérieure à 0.", "Qp0");

                    // Only the three combustion types build a curve; any other value leaves Qpx as
                    // it was.
                    if (type_combustion == combustion.standard)
                    {
                        pertes_standard();                        
                    }
                    else if (type_combustion == combustion.basse_temperature)
                    {
                        pertes_BT();
                    }
                    else if (type_combustion == combustion.condensation)
                    {
                        pertes_condens();
                    }
                    //Puissance de veille et valeur par défaut pour chaudière individuelle et collective
                    if (Pn < 400)
                    {
                        // Linear up to 400 and fixed above; both sides give 660 at Pn = 400 (20 +
                        // 1.6 × 400), and Pn = 24 gives 58.4.
                        Pcirc = 20 + 1.6 * Pn;
                    }
                    else
                    {
                        Pcirc = 660;
                    }
                    break;
                
                case E_type_generateur.générateur_air_chaud_standard:
                    // Sets Qp0 and _Qp0 itself from Pn, replacing what Rpn_calc produced.
                    pertes_generateurairchaud();
                    if (Pn < 300)
                    {
                        // Four times Pn below 300, capped at 1200, which is the same value at Pn =
                        // 300; e.g. Pn = 20 gives 80.
                        Pcirc = 0 + 4 * Pn;
                    }
                    else
                    {
                        Pcirc = 1200;
                    }
                    break;

                case E_type_generateur.radiateurs_gaz:
                    pertes_radiateurgaz();
                    // Gas radiators get a fixed 40 whatever Pn is.
                    Pcirc = 40;
                    break;

                case E_type_generateur.chaudière_bois:
                    pertes_chaudierebois();
                    // Without a combustion fan Pcirc is 0; with one it is 73.3 + 10.5 × Pn up to
                    // 70, reaching 808.3 at Pn = 70 to match the cap above; e.g. Pn = 30 gives
                    // 388.3.
                    if (entree_generateur.ventilateur_combustion == true)
                    {
                        if (Pn > 70)
                        {
                            Pcirc = 808.3;
                        }
                        else
                        {
                            Pcirc = 73.3 + 10.5 * Pn;
                        }
                    }
                    else
                        Pcirc = 0;
                    break;

                case E_type_generateur.hybride:
                    // Tfonc100 is tested only when Rpint falls outside 0 to 111, while Tfonc30 and
                    // Qp0 are always tested; the combustion side always uses the condensing curve
                    // whatever type_combustion says.
                    if (Rpint < 0 || Rpint > 111)
                    {
                        if (Tfonc100 < 0)
                            throw new ArgumentException("Le générateur doit avoir une température de fonctionnement à 100% supérieure à 0.", "Tfonc100");
                    }

                    if (Tfonc30 < 0)
                        throw new ArgumentException("Le générateur doit avoir une température de fonctionnement à 30% supérieure à 0.", "Tfonc30");
                    else if (Qp0 < 0)
                        throw new ArgumentException("Le générateur doit avoir des pertes à 0% de charge supérieure à 0.", "Qp0");

                    pertes_condens();

                    if (Pn < 400)
                    {
                        Pcirc = 20 + 1.6 * Pn;
                    }
                    else
                    {
                        Pcirc = 660;
                    }
                    break;
            }
        }

        /// <summary>
        /// Calcul de l'efficacité de rang i du générateur i.
        /// </summary>
        private void Rg1_calc()
        {
            // Pmfou and Pmcons must run first, and Pmcons also clamps negative Qpx points to 0.
            // Rg1 = Pmfou1 × PCSI / (Pmcons1 + 0.45 × Qpx[0] + _Pveil1); e.g. fuel oil (1.07) with
            // Pmfou1 7.62, Pmcons1 8.12, Qpx[0] 0.3 and no standby gives 8.153 / 8.255 ≈ 0.988.
            // The input Pveil is checked only after both sums, and a non-positive denominator
            // leaves Rg1 unchanged.
            Pmfou();
            Pmcons();

            if (entree_generateur.Pveil < 0)
                throw new ArgumentException("La valeur indiquée pour la puissance de veille doit être supérieure à 0.", "Pveil");
            else if ((Pmcons1 + 0.45 * Qpx[0] + _Pveil1) > 0)
                Rg1 = (Pmfou1 * PCSI[(int)entree_generateur.energie]) / (Pmcons1 + 0.45 * Qpx[0] + _Pveil1);
        }

        /// <summary>
        /// Calcul du rendement normalisé du générateur i.
        /// </summary>
        internal void Rpn_calc()
        {
            //Valeur  par défaut pour les PAC. Définition du rendement.
            if (Rg_defaut[(int)entree_generateur.type] == 0)
            {
                // Branches on Rg_defaut for the type: 0 applies a per-type rule, a value other
                // than -1 is taken as Rg1, and -1 fills Rpn, Rpint, Qp0 and Pveil1 then derives
                // the PCSI-adjusted values. A PAC takes its entered COP as both Rg1 and COP, so
                // Ich1 becomes 1 / COP, e.g. about 0.333 for COP 3.
                if (entree_generateur.type == E_type_generateur.PAC)
                {
                    Rg1 = entree_generateur.COP;
                    COP = entree_generateur.COP;
                }

                // Valeur par défaut pour les poêles, cuisinières et inserts.
                else if (entree_generateur.type == E_type_generateur.cuisinières_foyerfermé_poele_buche_insert)
                {
                    // Year thresholds are tested in order, so before 1990 gives 0.5 and 1990 to
                    // 2004 gives 0.6 whatever the label; from 2005 the flame label decides, e.g.
                    // 2010 with the label gives 0.7. An undefined label throws only for 2005 or
                    // later.
                    if (annee_installation < 1990)
                        Rg1 = 0.5;
                    else if (annee_installation < 2005)
                        Rg1 = 0.6;
                    else if (entree_generateur.Is_flamme_verte == DPE_Oui_Non.non)
                        Rg1 = 0.65;
                    else if (entree_generateur.Is_flamme_verte == DPE_Oui_Non.oui)
                    {
                        if (annee_installation < 2007)
                            Rg1 = 0.65;
                        else if (annee_installation < 2018)
                            Rg1 = 0.7;
                        else
                            Rg1 = 0.75;
                    }
                    else 
                        throw new ArgumentException("La présence de la flamme verte n'a pas été défini pour le générateur" + entree_generateur.nom, "Is_flamme_verte");
                }

                // Valeur par défaut pour les poêles à granulé.
                else if (entree_generateur.type == E_type_generateur.poêle_granulés)
                {
                    // Without the label, or before 2012, the value is 0.8; with it, 0.85 before
                    // 2020 and 0.87 from 2020. An undefined label throws only from 2012 on.
                    if (entree_generateur.Is_flamme_verte == DPE_Oui_Non.non || annee_installation < 2012)
                        Rg1 = 0.8;
                    else if (entree_generateur.Is_flamme_verte == DPE_Oui_Non.oui)
                    {
                        if (annee_installation < 2020)
                            Rg1 = 0.85;
                        else
                            Rg1 = 0.87;
                    }
                    else
                        throw new ArgumentException("La présence de la flamme verte n'a pas été défini pour le générateur" + entree_generateur.nom, "Is_flamme_verte");
                }
            }

            //Rendement par défaut fixé pour le type de générateur
            else if (Rg_defaut[(int)entree_generateur.type] != -1)
            {
                // Fixed values such as 0.97 for electric boilers and district heating, 1 for
                // EJ_direct and 0.72 for oil or LPG stoves.
                Rg1 = Rg_defaut[(int)entree_generateur.type];
            }

            //Rendements des autres générateurs que ceux vu précédemment.
            else
            {
                // With default performance, each type's table method fills Rpn, Rpint, Qp0 and
                // Pveil1 from Pn, installation year and combustion type, and a type with no table
                // throws; otherwise the entered Rpint, Rpn and Pveil are taken.
                if (entree_generateur.Is_valeur_par_defaut_performance == DPE_Oui_Non.oui)
                {
                    switch (entree_generateur.type)
                    {
                        case E_type_generateur.chaudière:
                            // Butane and propane take the gas defaults, here and in the hybrid
                            // case below.
                            if (entree_generateur.energie == energie_generateur.gaz || entree_generateur.energie == energie_generateur.propane || entree_generateur.energie == energie_generateur.butane)
                            {
                                Rpn_chaudieregaz();
                            }
                            else
                            {
                                Rpn_chaudierefioul();
                            }
                            break;

                        case E_type_generateur.accumulateur_gaz:
                            Rpn_accumulateur_gaz();
                            break;

                        case E_type_generateur.chauffe_eau_gaz:
                            Rpn_chauffe_eau_gaz();
                            break;

                        case E_type_generateur.hybride:
                            if (entree_generateur.energie == energie_generateur.gaz || entree_generateur.energie == energie_generateur.propane || entree_generateur.energie == energie_generateur.butane)
                                Rpn_chaudieregaz();
                            else
                                Rpn_chaudierefioul();
                            // The hybrid's combustion side uses the boiler tables, and the COP is
                            // kept for the electric share used in Ich.
                            COP = entree_generateur.COP;
                            break;

                        case E_type_generateur.générateur_air_chaud_standard:
                            Rpn_generateurairchaud();
                            break;

                        case E_type_generateur.radiateurs_gaz:
                            Rpn_radiateurgaz();
                            break;

                        case E_type_generateur.chaudière_bois:
                            Rpn_chaudierebois();
                            break;

                        default:
                            throw new ArgumentException("Le générateur " + entree_generateur.nom + " n'a pas de type.", "type_generateur");
                    }

                }
                else
                {
                    Rpint = entree_generateur.Rpint;
                    Rpn = entree_generateur.Rpn;
                    Pveil1 = entree_generateur.Pveil;
                    if (entree_generateur.type == E_type_generateur.hybride)
                        COP = entree_generateur.COP;
                }
                // Efficiencies are divided and the zero-load loss multiplied by the PCSI ratio;
                // e.g. gas (1.11) with Rpn 90 and Qp0 0.24 gives _Rpn ≈ 81.08 and _Qp0 ≈ 0.266.
                _Rpint = Rpint / PCSI[(int)entree_generateur.energie];
                _Rpn = Rpn / PCSI[(int)entree_generateur.energie];
                _Qp0 = Qp0 * PCSI[(int)entree_generateur.energie];

                // Standby power counts only when a pilot light is declared yes; no or undefined
                // zeroes it, including any value the default tables gave.
                if (entree_generateur.Is_veilleuse != DPE_Oui_Non.oui)
                    Pveil1 = 0;

                _Pveil1 = Pveil1 * PCSI[(int)entree_generateur.energie];
            }
        }

        /// <summary>
        /// Calcul des pertes des chaudières à base température à charge partielle Qpx.
        /// </summary>
        private void pertes_BT()
        {
            // Builds a three-segment loss curve: 0.15 × Qpx[0] at zero load, Qpx15 at 15 %,
            // Qpx[30] at 30 % and Qpx[100] at full load, interpolated at each Tchx_final point.
            // The 30 % point uses Tfonc30 when regulation is on and Tfonc100 otherwise.
            Qpx[0] = _Qp0;
            if (entree_generateur.regulation == false)
            {
                // Efficiency at 30 % is _Rpint corrected by 0.1 per degree below 40, and losses
                // are (100 − η) / η of the power 0.3 × Pn; e.g. _Rpint 90 and Tfonc100 60 give η =
                // 88 and Qpx[30] = 12 / 88 × 0.3 × 24 ≈ 0.982 for Pn 24.
                Qpx[30] = 100 - (_Rpint + 0.1 * (40 - Tfonc100));
                Qpx[30] = Qpx[30] / (_Rpint + 0.1 * (40 - Tfonc100));
                Qpx[30] = Qpx[30] * 0.3 * entree_generateur.Pn;
            }
            else if (entree_generateur.regulation == true)
            {
                Qpx[30] = 100 - (_Rpint + 0.1 * (40 - Tfonc30));
                Qpx[30] = Qpx[30] / (_Rpint + 0.1 * (40 - Tfonc30));
                Qpx[30] = Qpx[30] * 0.3 * entree_generateur.Pn;
            }

            // Full load uses _Rpn corrected by 0.1 per degree below 70, e.g. _Rpn 85 at 70 gives
            // 15 / 85 × Pn.
            Qpx[100] = 100 - (_Rpn + 0.1 * (70 - Tfonc100));
            Qpx[100] = Qpx[100] / (_Rpn + 0.1 * (70 - Tfonc100));
            Qpx[100] = Qpx[100] * entree_generateur.Pn;
            Qpx15 = Qpx[30] / 2;

            // Between 15 % and 30 % the formula reduces to Qpx15 + (Qpx[30] − Qpx15) × (T − 0.15)
            // / 0.15, and above 30 % to Qpx[30] + (Qpx[100] − Qpx[30]) × (T − 0.3) / 0.7, so each
            // segment meets the next at its knee; e.g. T = 0.65 lies halfway between Qpx[30] and
            // Qpx[100].
            for (int i = 5; i < 96; i = i + 10)
            {
                if (Tchx_final[i] < 0.15)
                    Qpx[i] = 0.15 * Qpx[0] + (Qpx15 - 0.15 * Qpx[0]) * Tchx_final[i] / 0.15;
                else if (Tchx_final[i] < 0.3)
                    Qpx[i] = Qpx15 + (Qpx[30] - Qpx15) * Tchx_final[i] / 0.15 - (Qpx[30] - Qpx15) * 0.15 / 0.15;
                else
                    Qpx[i] = Qpx[30] + (Qpx[100] - Qpx[30]) * Tchx_final[i] / 0.7 - (Qpx[100] - Qpx[30]) * 0.3 / 0.7;
            }
        }

        /// <summary>
        /// Calcul des pertes des chaudières à condensation à charge partielle Qpx.
        /// </summary>
        private void pertes_condens()
        {
            // Same three-segment shape as pertes_BT; only the 30 % point differs, with a
            // correction of 0.2 per degree below 33.
            Qpx[0] = _Qp0;
            if (entree_generateur.regulation == false)
            {
                // E.g. _Rpint 95 and Tfonc30 30 under regulation give η = 95.6 and Qpx[30] = 4.4 /
                // 95.6 × 0.3 × Pn; a temperature above 33 makes the correction negative.
                Qpx[30] = 100 - (_Rpint + 0.2 * (33 - Tfonc100));
                Qpx[30] = Qpx[30] / (_Rpint + 0.2 * (33 - Tfonc100));
                Qpx[30] = Qpx[30] * 0.3 * entree_generateur.Pn;
            }
            else if (entree_generateur.regulation == true)
            {
                Qpx[30] = 100 - (_Rpint + 0.2 * (33 - Tfonc30));
                Qpx[30] = Qpx[30] / (_Rpint + 0.2 * (33 - Tfonc30));
                Qpx[30] = Qpx[30] * 0.3 * entree_generateur.Pn;
            }

            Qpx[100] = 100 - (_Rpn + 0.1 * (70 - Tfonc100));
            Qpx[100] = Qpx[100] / (_Rpn + 0.1 * (70 - Tfonc100));
            Qpx[100] = Qpx[100] * entree_generateur.Pn;
            Qpx15 = Qpx[30] / 2;

            for (int i = 5; i < 96; i = i + 10)
            {
                if (Tchx_final[i] < 0.15)
                    Qpx[i] = 0.15 * Qpx[0] + (Qpx15 - 0.15 * Qpx[0]) * Tchx_final[i] / 0.15;
                else if (Tchx_final[i] < 0.3)
                    Qpx[i] = Qpx15 + (Qpx[30] - Qpx15) * Tchx_final[i] / 0.15 - (Qpx[30] - Qpx15) * 0.15 / 0.15;
                else
                    Qpx[i] = Qpx[30] + (Qpx[100] - Qpx[30]) * Tchx_final[i] / 0.7 - (Qpx[100] - Qpx[30]) * 0.3 / 0.7;
            }
        }

        /// <summary>
        /// Calcul des pertes des chaudières standard à charge partielle Qpx.
        /// </summary>
        private void pertes_standard()
        {
            // Two segments only: straight from 0.15 × Qpx[0] at zero load to Qpx[30] at 30 %, then
            // on to Qpx[100]; the 30 % correction is 0.1 per degree below 50.
            Qpx[0] = _Qp0;
            if (entree_generateur.regulation == false)
            {
                Qpx[30] = 100 - (_Rpint + 0.1 * (50 - Tfonc100));
                Qpx[30] = Qpx[30] / (_Rpint + 0.1 * (50 - Tfonc100));
                Qpx[30] = Qpx[30] * 0.3 * entree_generateur.Pn;
            }
            else if (entree_generateur.regulation == true)
            {
                Qpx[30] = 100 - (_Rpint + 0.1 * (50 - Tfonc30));
                Qpx[30] = Qpx[30] / (_Rpint + 0.1 * (50 - Tfonc30));
                Qpx[30] = Qpx[30] * 0.3 * entree_generateur.Pn;
            }

            Qpx[100] = 100 - (_Rpn + 0.1 * (70 - Tfonc100));
            Qpx[100] = Qpx[100] / (_Rpn + 0.1 * (70 - Tfonc100));
            Qpx[100] = Qpx[100] * entree_generateur.Pn;

            // E.g. T = 0.15 gives 0.15 × Qpx[0] + (Qpx[30] − 0.15 × Qpx[0]) / 2, the midpoint of
            // the first segment.
            for (int i = 5; i < 96; i = i + 10)
            {
                if (Tchx_final[i] < 0.3)
                    Qpx[i] = 0.15 * Qpx[0] + (Qpx[30] - 0.15 * Qpx[0]) * Tchx_final[i] / 0.3;
                else
                    Qpx[i] = Qpx[30] + (Qpx[100] - Qpx[30]) * Tchx_final[i] / 0.7 - (Qpx[100] - Qpx[30]) * 0.3 / 0.7;
            }
        }

        /// <summary>
        /// Calcul des pertes des générateurs air chaud à charge partielle Qpx.
        /// </summary>
        private void pertes_generateurairchaud()
        {
            // Qp0 = Pn × (1.75 − 0.55 × log10 Pn) / 100, with the log held at 300 above that size;
            // e.g. Pn 20 gives 20 × 1.034 / 100 ≈ 0.207. The PCSI ratio is applied here again
            // because this overwrites what Rpn_calc computed.
            if (Pn <= 300)
            {
                Qp0 = Pn * (1.75 - 0.55 * Math.Log10(Pn)) / 100;
            }
            else
            {
                Qp0 = Pn * (1.75 - 0.55 * Math.Log10(300)) / 100;
            }
            _Qp0 = Qp0 * PCSI[(int)entree_generateur.energie];

            Qpx[0] = _Qp0;
            // Anchors at 50 % and 100 % load; e.g. _Rpint ≈ 69.4 (77 for gas) and Pn 20 give
            // Qpx[50] ≈ 0.5 × 20 × 30.6 / 69.4 ≈ 4.42.
            Qpx[50] = 0.5 * Pn * (100 - _Rpint) / _Rpint;
            Qpx[100] = Pn * (100 - _Rpn) / _Rpn;

            // Below 50 % the curve runs from 0.15 × Qpx[0] to Qpx[50]; above, 2 × Qpx[50] −
            // Qpx[100] + (Qpx[100] − Qpx[50]) × T / 0.5 equals Qpx[50] at T = 0.5 and Qpx[100] at
            // T = 1.
            for (int i = 5; i < 96; i = i + 10)
            {
                if (Tchx_final[i] < 0.5)
                    Qpx[i] = 0.15 * Qpx[0] + (Qpx[50] - 0.15 * Qpx[0]) * Tchx_final[i] / 0.5;
                else
                    Qpx[i] = 2 * Qpx[50] - Qpx[100] + (Qpx[100] - Qpx[50]) * Tchx_final[i] / 0.5;
            }
        }

        /// <summary>
        /// Calcul des pertes des radiateurs à gaz à charge partielle Qpx.
        /// </summary>
        private void pertes_radiateurgaz()
        {
            // Losses are proportional to load with no fixed part, (100 − _Rpn) / _Rpn × 1.04 × Pn
            // × T, so each point where Tchx_final is 0 gets 0; e.g. _Rpn ≈ 73.9 (82 for gas) gives
            // about 0.368 × Pn × T.
            for (int i = 0; i < 96; i = i + 5)
            {
                Qpx[i] = (100 - _Rpn) * Pn * 1.04 * Tchx_final[i] / _Rpn;
            }
        }

        /// <summary>
        /// Calcul des pertes des chaudières bois à charge partielle Qpx.
        /// </summary>
        private void pertes_chaudierebois()
        {
            // Same 50 % and 100 % construction as the hot-air curve, but built from
            // entree_generateur.Pn and the _Qp0 set in Rpn_calc.
            Qpx[0] = _Qp0;
            Qpx[50] = 0.5 * entree_generateur.Pn * (100 - _Rpint) / _Rpint;
            Qpx[100] = entree_generateur.Pn * (100 - _Rpn) / _Rpn;

            for (int i = 5; i < 96; i = i + 10)
            {
                if (Tchx_final[i] < 0.5)
                    Qpx[i] = 0.15 * Qpx[0] + (Qpx[50] - 0.15 * Qpx[0]) * Tchx_final[i] / 0.5;
                else
                    Qpx[i] = 2 * Qpx[50] - Qpx[100] + (Qpx[100] - Qpx[50]) * Tchx_final[i] / 0.5;
            }
        }

        /// <summary>
        /// Calcul de la valeur d'apport recupérable de rang i Q_gen_rec_(i). ref : générateur C.1.14.3.1
        /// </summary>
        internal double Q_gen_rec(double Nref_i, double Bch_hp)
        {
            // Only a generator in the heated volume and of the combustion types listed below
            // returns a value; others return 0. The result is 0.48 × cper × Qp0 × Nsp with the
            // unadjusted Qp0, and the constructor leaves cper at 0.
            double Nsp;

            if (entree_generateur.Is_volume_chauffee == DPE_Oui_Non.oui)
            {
                if (entree_generateur.type == E_type_generateur.chaudière || entree_generateur.type == E_type_generateur.chaudière_bois ||
                    entree_generateur.type == E_type_generateur.hybride || entree_generateur.type == E_type_generateur.radiateurs_gaz ||
                    entree_generateur.type == E_type_generateur.chauffe_eau_gaz || entree_generateur.type == E_type_generateur.accumulateur_gaz)
                {
                    if (entree_generateur.Fonctionnement_ecs == Id_fou_gen.Chauffage_seul)
                    {
                        // E.g. Bch_hp 6000 and Pn 24 give 1.3 × 6000 / 7.2 ≈ 1083.3, below an
                        // Nref_i of 5000, so Nsp ≈ 1083.3.
                        Nsp = Math.Min(Nref_i, 1.3 * Bch_hp / (0.3 * entree_generateur.Pn));
                    }
                    else if (entree_generateur.Fonctionnement_ecs == Id_fou_gen.ECS_seul)
                    {
                        // Hot water only scales Nref_i by 1790 / 8760, e.g. 5000 gives about
                        // 1021.7.
                        Nsp = Nref_i * 1790 / 8760;
                    }
                    else
                    {
                        // Mixed use adds both terms before the cap: with the figures above, 1083.3
                        // + 1021.7 = 2105 stays under 5000.
                        Nsp = Math.Min(Nref_i, 1.3 * Bch_hp / (0.3 * entree_generateur.Pn) + Nref_i * 1790 / 8760);
                    }

                    return 0.48 * cper * Qp0 * Nsp; //Perte du générateur
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Calcul des pertes récupérées de la circulation eau du générateur i.
        /// </summary>
        /// <param name="Bch"></param>
        internal void C_circulateur(double Bch)
        {
            // Adds to Qcirc on every call, so repeated calls accumulate; a Pn of 0 or less adds
            // nothing. E.g. Pcirc 58.4, Bch 1000 and Pn 24 add about 2433.
            if (Pn > 0)
            {
                if (type == E_type_generateur.hybride)
                {
                    // A hybrid counts only the combustion share, e.g. a zone share of 0.88 keeps
                    // 0.12 of the term, about 292 for the numbers above.
                    Qcirc = Qcirc + Pcirc * Bch * (1 - Part_hybride[(int)zone_clim]) / Pn;
                }
                else
                {
                    Qcirc = Qcirc + Pcirc * Bch / Pn;
                }
            }
        }

        /// <summary>
        /// Pmfou calculé suivant formule p242
        /// </summary>
        private void Pmfou()
        {
            // Pmfou1 = entered Pn × Σ Tchx_final × weight over 5, 15, … 95, the weighted mean
            // delivered power; e.g. Tchx_final equal to Tchx gives 0.3175 × 24 = 7.62 for Pn 24.
            Pmfou1 = 0;

            for (int i = 5; i < 96; i = i + 10)
            {
                Pmfou1 += Tchx_final[i] * coeff_pondx_final[i];
            }

            Pmfou1 = entree_generateur.Pn * Pmfou1;
        }

        /// <summary>
        /// Pmcons calculé suivant formule dernière en bas de page 242
        /// </summary>
        private void Pmcons()
        {
            // For each weighted point with nonzero power, adds weight × (Px + Qpx), the power
            // consumed there; points where Tchx_final is 0 add nothing.
            Pmcons1 = 0;
            for (int i = 5; i < 96; i = i + 10)
            {
                Px[i] = entree_generateur.Pn * Tchx_final[i];
                // Negative losses from the curves are clamped to 0 in Qpx itself, so the array
                // changes as a side effect.
                if (Qpx[i] < 0)
                    Qpx[i] = 0;

                if (Px[i] == 0)
                    Pmcons1 += 0;
                else
                    Pmcons1 = Pmcons1 + Px[i] * coeff_pondx_final[i] * (Px[i] + Qpx[i]) / Px[i];
            }
        }

        /// <summary>
        /// From 2006 the combustion type picks 84/77 or 90/83 and any other type throws; earlier
        /// units get 77/74 whatever the combustion type. Qp0 is left to pertes_generateurairchaud.
        /// </summary>
        private void Rpn_generateurairchaud()
        {
            if (annee_installation >= 2006)
            {
                if (type_combustion == combustion.standard)
                {
                    Rpn = 84;
                    Rpint = 77;
                }
                else if (type_combustion == combustion.condensation)
                {
                    Rpn = 90;
                    Rpint = 83;
                }
                else
                    throw new ArgumentException("Le type de combusion du générateur à air chaud" + entree_generateur.nom + "n'a pas été défini à une valeur valable (standard ou condensation).", "type_combustion");
            }
            else
            {
                Rpn = 77;
                Rpint = 74;
            }
        }

        /// <summary>
        /// Only Rpn is set, from installation year and whether Pn is under 5; pertes_radiateurgaz
        /// reads only _Rpn.
        /// </summary>
        private void Rpn_radiateurgaz()
        {
            if (annee_installation >= 2006)
            {
                if (Pn < 5)
                {
                    Rpn = 80;
                }
                else
                {
                    Rpn = 82;
                }
            }
            else
            {
                if (Pn < 5)
                {
                    Rpn = 70;
                }
                else
                {
                    Rpn = 73;
                }
            }
        }

        /// <summary>
        /// Picks Rpn, Rpint and Qp0 from fuel kind, year band and Pn: above 400 and above 70 the
        /// band's fixed efficiencies stay with a fixed Qp0, while 70 or less replaces them with
        /// log10 formulas. A fuel kind outside the cases leaves the three values unchanged.
        /// </summary>
        private void Rpn_chaudierebois()
        {
            switch (entree_generateur.type_combustible_bois)
            {
                case E_type_combustible_bois.bûches:
                case E_type_combustible_bois.plaquettes_forestières:
                case E_type_combustible_bois.plaquettes_industrie:
                    if (annee_installation<1978)
                    {
                        Rpn = 58;
                        Rpint = 59;
                        if (Pn > 400)
                        {
                            Qp0 = 1.10;
                        }
                        else if (Pn > 70)
                        {
                            Qp0 = 1.8;
                        }
                        else
                        {
                            // E.g. Pn 30 gives log10 30 ≈ 1.477, Rpn ≈ 55.9, Rpint ≈ 56.9 and Qp0
                            // = 0.08 × 30^0.73 ≈ 0.96.
                            Rpn = 47+6*Math.Log10(Pn);
                            Rpint = 48 + 6 * Math.Log10(Pn);
                            Qp0 = 0.08*Pn*Math.Pow(Pn,-0.27);
                        }
                    }
                    else if (annee_installation<1995)
                    {
                        Rpn = 58;
                        Rpint = 59;
                        if (Pn > 400)
                        {
                            Qp0 = 0.8;
                        }
                        else if (Pn > 70)
                        {
                            Qp0 = 1.4;
                        }
                        else
                        {
                            Rpn = 47 + 6 * Math.Log10(Pn);
                            Rpint = 48 + 6 * Math.Log10(Pn);
                            Qp0 = 0.07 * Pn * Math.Pow(Pn, -0.3);
                        }
                    }
                    else if (annee_installation<2004)
                    {
                        Rpn = 58;
                        Rpint = 59;
                        if (Pn > 400)
                        {
                            Qp0 = 0.5;
                        }
                        else if (Pn > 70)
                        {
                            Qp0 = 1.1;
                        }
                        else
                        {
                            Rpn = 47 + 6 * Math.Log10(Pn);
                            Rpint = 48 + 6 * Math.Log10(Pn);
                            Qp0 = 0.085 * Pn * Math.Pow(Pn, -0.4);
                        }
                    }
                    else if (annee_installation<2013)
                    {
                        Rpn = 68;
                        Rpint = 69;
                        if (Pn > 400)
                        {
                            Qp0 = 0.5;
                        }
                        else if (Pn > 70)
                        {
                            Qp0 = 1.1;
                        }
                        else
                        {
                            Rpn = 57 + 6 * Math.Log10(Pn);
                            Rpint = 58 + 6 * Math.Log10(Pn);
                            Qp0 = 0.085 * Pn * Math.Pow(Pn, -0.4);
                        }
                    }
                    else if (annee_installation<2018)
                    {
                        Rpn = 78;
                        Rpint = 79;
                        if (Pn > 400)
                        {
                            Qp0 = 0.5;
                        }
                        else if (Pn > 70)
                        {
                            Qp0 = 1.1;
                        }
                        else
                        {
                            Rpn = 67 + 6 * Math.Log10(Pn);
                            Rpint = 68 + 6 * Math.Log10(Pn);
                            Qp0 = 0.085 * Pn * Math.Pow(Pn, -0.4);
                        }
                    }
                    else if (annee_installation<2020)
                    {
                        Rpn = 84;
                        Rpint = 83;
                        if (Pn > 400)
                        {
                            Qp0 = 0.5;
                        }
                        else if (Pn > 70)
                        {
                            Qp0 = 1.1;
                        }
                        else
                        {
                            Rpn = 80 + 6 * Math.Log10(Pn);
                            Rpint = 77 + 6 * Math.Log10(Pn);
                            Qp0 = 0.085 * Pn * Math.Pow(Pn, -0.4);
                        }
                    }
                    else
                    {
                        Rpn = 94;
                        Rpint = 89;
                        if (Pn > 400)
                        {
                            Qp0 = 0.5;
                        }
                        else if (Pn > 70)
                        {
                            Qp0 = 1.1;
                        }
                        else if (Pn > 20)
                        {
                            // From 2020 the small sizes split once more at 20; e.g. Pn 30 gives
                            // Rpn ≈ 98.9, Rpint ≈ 93.9 and Qp0 = 0.085 × 30^0.6 ≈ 0.65.
                            Rpn = 90 + 6 * Math.Log10(Pn);
                            Rpint = 85 + 6 * Math.Log10(Pn);
                            Qp0 = 0.085 * Pn * Math.Pow(Pn, -0.4);
                        }
                        else
                        {
                            Rpn = 89 + 6 * Math.Log10(Pn);
                            Rpint = 84 + 6 * Math.Log10(Pn);
                            Qp0 = 0.085 * Pn * Math.Pow(Pn, -0.4);
                        }
                    }
                    break;
                // Pellets or briquettes follow the same structure with higher efficiencies per
                // band from 1995 on, and from 2013 the log10 slopes drop to 2 or 3.
                case E_type_combustible_bois.granulés_ou_briquettes:
                    if (annee_installation<1978)
                    {
                        Rpn = 58;
                        Rpint = 59;
                        if (Pn > 400)
                        {
                            Qp0 = 1.10;
                        }
                        else if (Pn > 70)
                        {
                            Qp0 = 1.8;
                        }
                        else
                        {
                            Rpn = 47 + 6 * Math.Log10(Pn);
                            Rpint = 48 + 6 * Math.Log10(Pn);
                            Qp0 = 0.08 * Pn * Math.Pow(Pn, -0.27);
                        }
                    }
                    else if (annee_installation<1995)
                    {
                        Rpn = 58;
                        Rpint = 59;
                        if (Pn > 400)
                        {
                            Qp0 = 0.8;
                        }
                        else if (Pn > 70)
                        {
                            Qp0 = 1.4;
                        }
                        else
                        {
                            Rpn = 47 + 6 * Math.Log10(Pn);
                            Rpint = 48 + 6 * Math.Log10(Pn);
                            Qp0 = 0.07 * Pn * Math.Pow(Pn, -0.3);
                        }
                    }
                    else if (annee_installation<2004)
                    {
                        Rpn = 68;
                        Rpint = 69;
                        if (Pn > 400)
                        {
                            Qp0 = 0.5;
                        }
                        else if (Pn > 70)
                        {
                            Qp0 = 1.1;
                        }
                        else
                        {
                            Rpn = 57 + 6 * Math.Log10(Pn);
                            Rpint = 58 + 6 * Math.Log10(Pn);
                            Qp0 = 0.085 * Pn * Math.Pow(Pn, -0.4);
                        }
                    }
                    else if (annee_installation<2013)
                    {
                        Rpn = 78;
                        Rpint = 79;
                        if (Pn > 400)
                        {
                            Qp0 = 0.5;
                        }
                        else if (Pn > 70)
                        {
                            Qp0 = 1.1;
                        }
                        else
                        {
                            Rpn = 67 + 6 * Math.Log10(Pn);
                            Rpint = 68 + 6 * Math.Log10(Pn);
                            Qp0 = 0.085 * Pn * Math.Pow(Pn, -0.4);
                        }
                    }
                    else if (annee_installation<2020)
                    {
                        Rpn = 84;
                        Rpint = 83;
                        if (Pn > 400)
                        {
                            Qp0 = 0.5;
                        }
                        else if (Pn > 70)
                        {
                            Qp0 = 1.1;
                        }
                        else
                        {
                            // E.g. Pn 30 gives Rpn ≈ 80 + 2.95 = 82.95 and Rpint ≈ 77 + 4.43 =
                            // 81.43.
                            Rpn = 80 + 2 * Math.Log10(Pn);
                            Rpint = 77 + 3 * Math.Log10(Pn);
                            Qp0 = 0.085 * Pn * Math.Pow(Pn, -0.4);
                        }
                    }
                    else
                    {
                        Rpn = 96;
                        Rpint = 93;
                        if (Pn > 400)
                        {
                            Qp0 = 0.5;
                        }
                        else if (Pn > 70)
                        {
                            Qp0 = 1.1;
                        }
                        else if (Pn > 20)
                        {
                            Rpn = 92 + 2 * Math.Log10(Pn);
                            Rpint = 89 + 2 * Math.Log10(Pn);
                            Qp0 = 0.085 * Pn * Math.Pow(Pn, -0.4);
                        }
                        else
                        {
                            Rpn = 91 + 2 * Math.Log10(Pn);
                            Rpint = 88 + 2 * Math.Log10(Pn);
                            Qp0 = 0.085 * Pn * Math.Pow(Pn, -0.4);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Valeurs par défaut des rendements des chaudières à gaz.
        /// </summary>
        private void Rpn_chaudieregaz()
        {
            // Fills Rpn, Rpint, Qp0 and Pveil1 by combustion type and installation year; Rpn_calc
            // then converts them by the PCSI ratio. A combustion type outside the three cases
            // leaves them unchanged.
            switch (type_combustion)
            {
                case combustion.standard:
                    // E.g. Pn 24 (log10 ≈ 1.380) gives Rpn ≈ 86.76 and Rpint ≈ 84.14.
                    Rpn = 84 + 2*Math.Log10(Pn);
                    Rpint = 80 + 3*Math.Log10(Pn);
                    if (annee_installation < 1981)
                    {
                        Qp0 = 0.04 * Pn;
                        Pveil1 = 0.24;
                    }
                    else if (annee_installation < 1986)
                    {
                        Qp0 = 0.02 * Pn;
                        Pveil1 = 0.15;
                    }
                    else if (annee_installation < 1991)
                    {
                        Qp0 = 0.015 * Pn;
                        Pveil1 = 0.15;
                    }
                    else if (annee_installation < 2001)
                    {
                        Qp0 = 0.012 * Pn;
                        Pveil1 = 0.12;
                    }
                    else if (annee_installation < 2016)
                    {
                        Qp0 = 0.01 * Pn;
                        Pveil1 = 0;
                    }
                    else
                    {
                        // From 2016 Qp0 follows a log curve with Pn capped at 400; e.g. Pn 24 with
                        // a combustion fan gives 24 × (1.75 − 0.759) / 100 ≈ 0.238, and without
                        // one 24 × (2.5 − 1.104) / 100 ≈ 0.335.
                        double Pn_temp = Math.Min(400, Pn);
                        double A = 0;
                        double B = 0;
                        if (entree_generateur.ventilateur_combustion == true)
                        {
                            A = 1.75;
                            B = -0.55;
                        }
                        else
                        {
                            A = 2.5;
                            B = -0.8;
                        }

                        Qp0 = Math.Max(0, Pn_temp * (A + B * Math.Log10(Pn_temp)) / 100);
                    }

                    break;

                case combustion.basse_temperature:
                    // Both efficiencies share one formula, e.g. Pn 24 gives about 89.57.
                    Rpn = 87.5 + 1.5 * Math.Log10(Pn);
                    Rpint = 87.5 + 1.5 * Math.Log10(Pn);

                    if (annee_installation < 2001)
                    {
                        Qp0 = 0.012 * Pn;
                        Pveil1 = 0.12;
                    }
                    else if (annee_installation < 2016)
                    {
                        Qp0 = 0.01 * Pn;
                        Pveil1 = 0;
                    }
                    else
                    {
                        double Pn_temp = Math.Min(400, Pn);
                        double A = 0;
                        double B = 0;
                        if (entree_generateur.ventilateur_combustion == true)
                        {
                            A = 1.75;
                            B = -0.55;
                        }
                        else
                        {
                            A = 2.5;
                            B = -0.8;
                        }

                        Qp0 = Math.Max(0, Pn_temp * (A + B * Math.Log10(Pn_temp)) / 100);
                        Pveil1 = 0;
                    }
                    break;

                case combustion.condensation:
                    // Rpint above 100 comes out here, e.g. 97 + log10 Pn; Rg_calc accepts Rpint up
                    // to 111.
                    if (annee_installation < 1986)
                    {
                        Rpn = 91 + 1 * Math.Log10(Pn);
                        Rpint = 97 + 1 * Math.Log10(Pn);
                        Qp0 = 0.01 * Pn;
                        Pveil1 = 0.15;
                    }
                    else if (annee_installation < 2001)
                    {
                        Rpn = 91 + 1 * Math.Log10(Pn);
                        Rpint = 97 + 1 * Math.Log10(Pn);
                        Qp0 = 0.01 * Pn;
                        Pveil1 = 0.12;
                    }
                    else if (annee_installation < 2016)
                    {
                        Rpn = 91 + 1 * Math.Log10(Pn);
                        Rpint = 97 + 1 * Math.Log10(Pn);
                        Qp0 = 0.01 * Pn;
                        Pveil1 = 0;
                    }
                    else
                    {
                        // From 2016 sizes split above 401, above 71 and the rest; e.g. Pn 24 gives
                        // Rpn ≈ 95.14, Rpint ≈ 106.45 and Qp0 = 0.12.
                        if (Pn > 401)
                        {
                            Rpn = 96.6;
                            Rpint = 106.3;
                            Qp0 = 0.003 * Pn;
                            Pveil1 = 0;
                        }
                        else if (Pn > 71)
                        {
                            Rpn = 94 + 1 * Math.Log10(Pn);
                            Rpint = 105 + 0.5 * Math.Log10(Pn);
                            Qp0 = 0.003 * Pn;
                            Pveil1 = 0;
                        }
                        else
                        {
                            Rpn = 91 + 3 * Math.Log10(Pn);
                            Rpint = 103 + 2.5 * Math.Log10(Pn);
                            Qp0 = 0.005 * Pn;
                            Pveil1 = 0;
                        }
                    }

                    break;
            }
        }
        
        /// <summary>
        /// Valeurs par défaut des rendements des accumulateurs à gaz.
        /// </summary>
        private void Rpn_accumulateur_gaz()
        {
            // Qp0 is 1.5 % of Pn for every combustion type, and only Rpn and Pveil1 depend on it;
            // a condensing unit installed in 1995 or earlier throws, and other combustion types
            // get only Qp0.
            Qp0 = 1.5 * Pn / 100;
            switch (type_combustion)
            {
                case combustion.standard:
                    if (annee_installation < 1990)
                    {
                        Rpn = 81;
                        Pveil1 = 0.2;
                    }
                    else
                    {
                        Rpn = 84;
                        Pveil1 = 0.15;
                    }
                    break;

                case combustion.condensation:
                    if (annee_installation > 1995)
                    {
                        Rpn = 98;
                        Pveil1 = 0;
                    }
                    else
                    {
                        throw new ArgumentException("L'année d'installation d'un accumulateur gaz à condensation ne peut pas être antérieure à 1996.", "annee_installation");
                    }
                    break;
            }

        }

        /// <summary>
        /// Valeurs par défaut des rendements des chauffe eau gaz.
        /// </summary>
        private void Rpn_chauffe_eau_gaz()
        {

            // The size split tests the entered Pn above 10 while Qp0 scales with the Pn property;
            // each branch then walks its year thresholds in order, e.g. a 2010 unit above 10 gets
            // Rpn 84, Qp0 0.01 × Pn and Pveil1 0.01.
            if (entree_generateur.Pn > 10)
            {
                if (annee_installation < 1981)
                {
                    Rpn = 70;
                    Qp0 = 0.04 * Pn;
                    Pveil1 = 0.15;
                }
                else if (annee_installation < 1990)
                {
                    Rpn = 75;
                    Qp0 = 0.02 * Pn;
                    Pveil1 = 0.12;
                }
                else if (annee_installation < 2000)
                {
                    Rpn = 82;
                    Qp0 = 0.012 * Pn;
                    Pveil1 = 0.12;
                }
                else if (annee_installation < 2016)
                {
                    Rpn = 84;
                    Qp0 = 0.01 * Pn;
                    Pveil1 = 0.01;
                }
                else
                {
                    Rpn = 84;
                    Qp0 = 0.006 * Pn;
                    Pveil1 = 0;
                }
            }
            else
            {
                if (annee_installation < 1981)
                {
                    Rpn = 70;
                    Qp0 = 0.04 * Pn;
                    Pveil1 = 0.15;
                }
                else if (annee_installation < 1990)
                {
                    Rpn = 75;
                    Qp0 = 0.02 * Pn;
                    Pveil1 = 0.12;
                }
                else if (annee_installation < 2000)
                {
                    Rpn = 81;
                    Qp0 = 0.012 * Pn;
                    Pveil1 = 0.12;
                }
                else if (annee_installation < 2015)
                {
                    Rpn = 82;
                    Qp0 = 0.01 * Pn;
                    Pveil1 = 0.01;
                }
                else
                {
                    Rpn = 81;
                    Qp0 = 0.01 * Pn;
                    Pveil1 = 0;
                }
            }
        }

        /// <summary>
        /// Valeurs par défaut des rendements des chaudières à fioul.
        /// </summary>
        private void Rpn_chaudierefioul()
        {
            // Same layout as the gas table; every branch that sets Pveil1 sets it to 0, and the
            // standard curve from 2016 has no 400 cap but is floored at 0.
            switch (type_combustion)
            {
                case combustion.standard:
                    Rpn = 84 + 2 * Math.Log10(Pn);
                    Rpint = 80 + 3 * Math.Log10(Pn);
                    if (annee_installation < 1971)
                    {
                        Qp0 = 0.04 * Pn;
                        Pveil1 = 0;
                    }
                    else if (annee_installation < 1976)
                    {
                        Qp0 = 0.03 * Pn;
                        Pveil1 = 0;
                    }
                    else if (annee_installation < 1981)
                    {
                        Qp0 = 0.02 * Pn;
                        Pveil1 = 0;
                    }
                    else if (annee_installation < 1991)
                    {
                        Qp0 = 0.01 * Pn;
                        Pveil1 = 0;
                    }
                    else if (annee_installation < 2016)
                    {
                        Qp0 = 0.01 * Pn;
                        Pveil1 = 0;
                    }
                    else
                    {
                        double A=0;
                        double B=0;
                        if (entree_generateur.ventilateur_combustion == true)
                        {
                            A = 1.75;
                            B = -0.55;
                        }
                        else
                        {
                            A = 2.5;
                            B = -0.8;
                        }

                        // E.g. Pn 24 with a fan gives about 0.238; large Pn make the log term
                        // exceed A, so Math.Max holds Qp0 at 0, from about 1520 with a fan.
                        Qp0 = Math.Max(0, Pn * (A + B * Math.Log10(Pn)) / 100);
                    }

                    break;

                case combustion.basse_temperature:
                    Rpn = 87.5 + 1.5 * Math.Log10(Pn);
                    Rpint = 87.5 + 1.5 * Math.Log10(Pn);

                    if (annee_installation < 2016)
                    {
                        Qp0 = 0.01 * Pn;
                        Pveil1 = 0;
                    }
                    else
                    {
                        Qp0 = 0.01 * Pn;
                        Pveil1 = 0;
                        double A = 0;
                        double B = 0;
                        if (entree_generateur.ventilateur_combustion == true)
                        {
                            A = 1.75;
                            B = -0.55;
                        }
                        else
                        {
                            A = 2.5;
                            B = -0.8;
                        }

                        Qp0 = Pn * (A + B * Math.Log10(Pn)) / 100;
                        Pveil1 = 0;
                    }
                    break;

                case combustion.condensation:
                    if (annee_installation < 2016)
                    {
                        Rpn = 91 + 1 * Math.Log10(Pn);
                        Rpint = 97 + 1 * Math.Log10(Pn);
                        Qp0 = 0.01 * Pn;
                        Pveil1 = 0;
                    }
                    else
                    {
                        // From 2016 the fuel condensing table keeps the gas size splits with lower
                        // Rpint, e.g. Pn 24 gives Rpn ≈ 95.14, Rpint ≈ 102.14 and Qp0 = 0.12.
                        if (Pn > 401)
                        {
                            Rpn = 96.6;
                            Rpint = 102.6;
                            Qp0 = 0.003 * Pn;
                            Pveil1 = 0;
                        }
                        else if (Pn > 71)
                        {
                            Rpn = 94 + 1 * Math.Log10(Pn);
                            Rpint = 100 + 1 * Math.Log10(Pn);
                            Qp0 = 0.006 * Pn;
                            Pveil1 = 0;
                        }
                        else
                        {
                            Rpn = 91 + 3 * Math.Log10(Pn);
                            Rpint = 98 + 3 * Math.Log10(Pn);
                            Qp0 = 0.005 * Pn;
                            Pveil1 = 0;
                        }
                    }

                    break;
            }
        }
    }
}

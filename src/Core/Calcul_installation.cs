/*
 * Computes the heating consumption of one heating installation by spreading a building's heating
 * need over its emitters and generators according to a numbered installation layout. calcul_Cch
 * first scales the building need down to this installation's surface and gives each emitter its
 * surface share. It then raises boiler operating temperatures from emitter age and distribution
 * type, and dispatches to one layout method. That method adds consumption into the generators'
 * Cch1 (and sometimes into sortie_installation) and records the share of energy delivered in
 * Rat_nrj_fourni. calcul_Cauxiliaires reads that share afterwards to size the circulator power
 * Pcirc_em, so it must run after calcul_Cch.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DPE.DataClasses ;
using System.Runtime.InteropServices;

namespace DPE.Core
{
    /// <summary>
    /// Holds the input description of one installation together with the generator and emitter
    /// calculators it drives. The two lists and sortie_installation are never assigned inside this
    /// class, so the caller must set them before INT, calcul_Cch or calcul_Cauxiliaires run.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    internal class Calcul_installation
    {
        #region Declaration des variables

        /// <summary>
        /// Input record for this installation; the read-only properties below read their values
        /// from it on each access.
        /// </summary>
        private installation entree_installation;
        /// <summary>
        /// Generators of this installation, addressed by fixed positions (0, 1, 2 or the last one)
        /// depending on the layout, so the list must hold at least as many items as the chosen
        /// layout indexes.
        /// </summary>
        internal List<Calcul_generateur> generateur_collection;
        /// <summary>
        /// Emitters of this installation; every layout method loops over all of them and reads
        /// their S_ratio, INT1, Re, Rd and Rr.
        /// </summary>
        internal List<Calcul_emetteur> emetteur_collection;
                                
        /// <summary>
        /// Output record that receives the solar share (layouts 2 and 7) and the electric back-up
        /// share (layout 11).
        /// </summary>
        internal Sortie_installation sortie_installation;

        /// <summary>
        /// Share of the need delivered through the distribution network, written by whichever
        /// layout method ran last and read only by calcul_Cauxiliaires; it stays 0 until calcul_Cch
        /// has run.
        /// </summary>
        private double Rat_nrj_fourni ;
           
        /// <summary>
        /// This installation's weighted share of the total surface, computed in calcul_Cch as
        /// Sh_chauffee * Rdim / Stotal.
        /// </summary>
        internal double S_ratio ; 
        /// <summary>
        /// Solar fraction actually used, copied from Fch1 by layouts 2 and 7 only; other layouts
        /// leave its previous value, which starts at 0.
        /// </summary>
        internal double Fch ;
        internal static double[] tab_Re ;
        internal static double[,]tab_Rd;
        internal static double [] tab_Rr;

        /// <summary>
        /// Surface heated by this installation; calcul_Cch throws when it is zero or negative, and
        /// calcul_Cauxiliaires uses it in a square root and in the SH ratio.
        /// </summary>
        internal double Sh_chauffee { get; set; }
        /// <summary>
        /// Surfaces per emitter category, used as divisors for emitter S_ratio: SdB electric
        /// emitters divide by Sh_chauffee_SdB, back-up emitters by Sh_chauffee_appoint and all
        /// others by Sh_chauffee_base. A zero value here with a non-zero emitter surface gives an
        /// infinite ratio.
        /// </summary>
        internal double Sh_chauffee_base { get; set; }
        internal double Sh_chauffee_appoint { get; set; }
        internal double Sh_chauffee_SdB { get; set; }
        /// <summary>
        /// Number of generators the loops in layouts 1, 2 and 10 walk over; it must not exceed
        /// generateur_collection.Count.
        /// </summary>
        internal Int32 Nbre_gen { get; set; }
        /// <summary>
        /// Copied once from the input in the constructor; later changes to the input's Rdim are not
        /// seen.
        /// </summary>
        internal double Rdim { get; private set; }
        /// <summary>
        /// Circulator power computed by calcul_Cauxiliaires: 0 when no water or air network was
        /// found, otherwise at least 30.
        /// </summary>
        internal double Pcirc_em { get; private set; }
        internal double Caux_dist_ch1 { get; set; }
        /// <summary>
        /// Solar fraction chosen in layouts 2 and 7; calcul_Cch resets it to 0 before dispatching,
        /// so other layouts leave it at 0.
        /// </summary>
        internal double Fch1 { get; private set; }
        /// <summary>
        /// This property and the three after it read through to entree_installation on every
        /// access, so they always reflect the current input record.
        /// </summary>
        internal bool gen_dependance
        {
            get
            {
                return entree_installation.gen_dependance;
            }
        }
        internal Int32  cascade_priorite
        {
            get
            {
                return entree_installation.cascade_priorite;
            }
        }
        internal string nom
        {
            get
            {
                return entree_installation.nom;
            }
        }
        internal id_installation id
        {
            get
            {
                return entree_installation.id;
            }
        }

        #endregion

        /// <summary>
        /// Stores the input record, clears S_ratio and Fch, and takes a copy of Rdim; the lists and
        /// sortie_installation are left for the caller to set.
        /// </summary>
        public Calcul_installation(installation _entree_installation)
        {
            entree_installation = _entree_installation;
            S_ratio = 0;
            Fch = 0;
            Rdim = entree_installation.Rdim;
        }

        #region Calcul des INT
        //*******************IN - Niveau d'évolution des caractéristiques des systèmes de chauffage ***********************
        internal void INT(double G, Int32 inertie, E_type_logement type_log)
        {
            // Forwards G, inertie and type_log to each emitter in list order; no field of this
            // class changes.
            for (Int32 i = 0; i < emetteur_collection.Count; i++)
            {
                emetteur_collection[i].INT(G, inertie, type_log);
            }
        }
        #endregion

        #region Calcul des coefficients d'utilisations

        /// <summary>
        /// Entry point of the consumption calculation: validates the surface, derives this
        /// installation's annual and monthly needs, sets each emitter's S_ratio, updates boiler
        /// temperatures, then runs exactly one layout method chosen by the input id. Generator Cch1
        /// values are only ever added to, never reset here.
        /// </summary>
        internal void calcul_Cch(double Stotal, double Bch1_tot,double[] Bch1_mensuel, double _Fch, double T_base,E_zone_climatique zone_climatique,E_altitude altitude)
        {
            Int32 i1, i2;
            double Bch1;
            double[] Bch1_mens;

            // Rejects zero or negative surfaces before they reach the ratio and divisions below.
            if (Sh_chauffee <= 0)
            {
                throw new System.ArgumentException("La surface chauffée par l'installation " + entree_installation.nom + " doit être supérieur à 0.", "this.Sh_chauffee");
            }
            // Example: Sh_chauffee 80, Rdim 2, Stotal 100 gives S_ratio = 80 * 2 / 100 = 1.6.
            S_ratio = Sh_chauffee * Rdim / Stotal;


            // Rdim cancels out here: with the numbers above, Bch1 = Bch1_tot * 1.6 / 2 = 0.8 *
            // Bch1_tot, the plain surface share. An Rdim of 0 makes S_ratio 0 and Bch1 NaN.
            Bch1 = Bch1_tot * S_ratio / Rdim;

            // Sized 13 so month values can index it directly; layout 10 uses slot 0 of its own
            // 13-slot array as a running total.
            Bch1_mens = new double[13];
            foreach (E_mois mois in Enum.GetValues(typeof(E_mois)))
            {
                Bch1_mens[(Int32)mois] = Bch1_mensuel[(Int32)mois] * S_ratio / Rdim;
                // The monthly needs are divided by 1000, but the annual Bch1 is not, so the two
                // are not in the same unit. Only the installation-10 layout uses the monthly
                // values.
                Bch1_mens[(Int32)mois] = Bch1_mens[(Int32)mois] / 1000;
            }

            // Each emitter's S_ratio is its surface over the total surface of its own category, so
            // shares within one category add up to 1 when the category surfaces match the
            // emitters.
            for (Int32 i = 0; i < emetteur_collection.Count; i++)
            {
                if (emetteur_collection[i].type_emetteur == E_type_emetteur.Emetteur_SdB_electrique)
                {
                    // Example: a 10 m² SdB emitter with Sh_chauffee_SdB 10 gets S_ratio 1; a 60 m²
                    // main emitter with Sh_chauffee_base 120 gets 0.5.
                    emetteur_collection[i].S_ratio = emetteur_collection[i].Sh_chauffee / (Sh_chauffee_SdB);
                }
                else if (emetteur_collection[i].type_emetteur == E_type_emetteur.Emetteur_appoint)
                {
                    emetteur_collection[i].S_ratio = emetteur_collection[i].Sh_chauffee / Sh_chauffee_appoint;
                }
                else
                {
                    emetteur_collection[i].S_ratio = emetteur_collection[i].Sh_chauffee / Sh_chauffee_base;
                }

                // The emitter's own calculation runs only after its S_ratio has been assigned
                // above.
                emetteur_collection[i].calcul_Cch();


                // Column index from emitter age: before 1981 gives 0, 1981 to 2000 gives 1, 2001
                // and later gives 2.
                if (emetteur_collection[i].annee_installation < 1981)
                {
                    i1 = 0;
                }
                else if (emetteur_collection[i].annee_installation < 2001)
                {
                    i1 = 1;
                }
                else
                {
                    i1 = 2;
                }

                // Emitters without a water network (no network or Sans_objet) leave generator
                // temperatures untouched.
                if (emetteur_collection[i].type_distribution_chauffage != E_type_distribution_chauffage.Pas_de_réseau_de_distribution
                    && emetteur_collection[i].type_distribution_chauffage != E_type_distribution_chauffage.Sans_objet)
                {
                    // Row index from network type: high-temperature networks give 2; moderate or
                    // low-temperature networks give 0 for floor or ceiling heating and 1
                    // otherwise; any other network also gives 2.
                    if (emetteur_collection[i].type_distribution_chauffage == E_type_distribution_chauffage.Réseau_collectif_eau_chaude_HT_sup_65C
                                || emetteur_collection[i].type_distribution_chauffage == E_type_distribution_chauffage.Réseau_individuel_eau_chaude_HT_sup_65C)
                                {
                                    i2 = 2;
                                }
                                else
                                {
                                    if (emetteur_collection[i].type_distribution_chauffage == E_type_distribution_chauffage.Réseau_collectif_eau_chaude_moyenne_ou_BT_inf_65C
                                        || emetteur_collection[i].type_distribution_chauffage == E_type_distribution_chauffage.Réseau_individuel_eau_chaude_moyenne_ou_BT_inf_65C)
                                    {
                                        if (emetteur_collection[i].typo_emetteur == E_typo_emetteur.plafond_chauffant || emetteur_collection[i].typo_emetteur == E_typo_emetteur.plancher_chauffant)
                                        {
                                            i2 = 0;
                                        }
                                        else
                                        {
                                            i2 = 1;
                                        }
                                    }
                                    else
                                    {
                                        i2 = 2;
                                    }
                                }
                    // Every generator is updated for every networked emitter, and Math.Max keeps
                    // the highest temperature across emitters, so the order of emitters does not
                    // change the result for boilers and hybrids.
                    for (Int32 i3 = 0; i3 < generateur_collection.Count; i3++)
                    {
                        if (generateur_collection[i3].type == E_type_generateur.chaudière
                            || generateur_collection[i3].type == E_type_generateur.hybride)
                        {
                            if (generateur_collection[i3].type_combustion == combustion.condensation)
                            {
                                // Condensing units take their part-load value from
                                // tab_tfonc_condensation; continue skips the standard and
                                // low-temperature checks.
                                generateur_collection[i3].Tfonc100 = Math.Max( generateur_collection[i3].Tfonc100, generateur_collection[i3].tab_tfonc_100[i2, i1]);
                                generateur_collection[i3].Tfonc30 = Math.Max( generateur_collection[i3].Tfonc30, generateur_collection[i3].tab_tfonc_condensation[i2, i1]);
                                continue;
                            }
                            if (generateur_collection[i3].type_combustion == combustion.standard)
                            {
                                // Standard units installed before 1991 read
                                // tab_tfonc_standard_1990, later ones tab_tfonc_standard; both
                                // share tab_tfonc_100 for full load.
                                if (generateur_collection[i3].annee_installation < 1991)
                                {
                                    generateur_collection[i3].Tfonc100 = Math.Max( generateur_collection[i3].Tfonc100, generateur_collection[i3].tab_tfonc_100[i2, i1]);
                                    generateur_collection[i3].Tfonc30 = Math.Max( generateur_collection[i3].Tfonc30, generateur_collection[i3].tab_tfonc_standard_1990[i2, i1]);
                                    continue;
                                }
                                generateur_collection[i3].Tfonc100 = Math.Max( generateur_collection[i3].Tfonc100, generateur_collection[i3].tab_tfonc_100[i2, i1]);
                                generateur_collection[i3].Tfonc30 = Math.Max( generateur_collection[i3].Tfonc30, generateur_collection[i3].tab_tfonc_standard[i2, i1]);
                                continue;
                            }
                            if (generateur_collection[i3].type_combustion == combustion.basse_temperature)
                            {
                                generateur_collection[i3].Tfonc100 = Math.Max( generateur_collection[i3].Tfonc100, generateur_collection[i3].tab_tfonc_100[i2, i1]);
                                generateur_collection[i3].Tfonc30 = Math.Max( generateur_collection[i3].Tfonc30, generateur_collection[i3].tab_tfonc_BT[i2, i1]);
                            }
                        }
                        else
                        {
                            // Generators that are neither boilers nor hybrids get both
                            // temperatures set to 0 each time a networked emitter is seen.
                            generateur_collection[i3].Tfonc100 = 0;
                            generateur_collection[i3].Tfonc30 = 0;
                        }
                    }
                }
            }

            // Cleared so that layouts which do not use a solar fraction leave Fch1 at 0 even after
            // an earlier call through layout 2 or 7.
            Fch1 = 0;
            // Dispatches by the id of the installation layout.
            switch (entree_installation.id)
            {
                case id_installation.installation_1:
                    Calcul_Cch_installation_1(Bch1);
                    return;

                case id_installation.installation_2:
                    Calcul_Cch_installation_2(Bch1, _Fch);
                    return;

                case id_installation.installation_3:
                    Calcul_Cch_installation_3(Bch1);
                    return;

                case id_installation.installation_4:
                    Calcul_Cch_installation_4(Bch1);
                    return;

                case id_installation.installation_5:
                    Calcul_Cch_installation_5(Bch1);
                    return;

                case id_installation.installation_7:
                    Calcul_Cch_installation_7(Bch1, _Fch);
                    return;

                case id_installation.installation_8:
                    Calcul_Cch_installation_8(Bch1);
                    return;

                case id_installation.installation_9:
                    Calcul_Cch_installation_9(Bch1);
                    return;

                case id_installation.installation_10:
                    Calcul_Cch_installation_10(Bch1, Bch1_mens, T_base,zone_climatique);
                    return;

                case id_installation.installation_11:
                    Calcul_Cch_installation_11(Bch1);
                    return;

                case id_installation.installation_6:
                    Calcul_Cch_installation_6(Bch1);
                    return;
            }
            // Reached only when the id matches none of the eleven cases, because each case
            // returns.
            throw new System.ArgumentException("L'id de l'installation " + entree_installation.nom + " n'a pas été saisie.", "id");
        }

        
        #endregion

        #region Calcul Cauxiliaire d'une installation
        /// <summary>
        /// Sizes the circulator power Pcirc_em from the emitter types, the installation surface,
        /// the building loss coefficient GV and the base temperature. It reads Rat_nrj_fourni, so
        /// it must follow calcul_Cch; before that the share is 0 and so is the distribution term.
        /// </summary>
        internal void calcul_Cauxiliaires(double SH, double GV, double T_base)
        {
            double in_0, T_reseau_dim, Caux_em, Ich;
            double Caux_dist;

            Caux_dist = 0;
            Caux_em = 0;
            T_reseau_dim = 0;
            // Starts at 0.156 and switches to 0.802 once any emitter on a high, moderate or
            // low-temperature or air network is not floor heating; it never switches back.
            in_0 = 0.156;

            for (int i = 0; i < emetteur_collection.Count; i++)
            {
                if (emetteur_collection[i].type_distribution_chauffage == E_type_distribution_chauffage.Réseau_collectif_eau_chaude_HT_sup_65C
                    || emetteur_collection[i].type_distribution_chauffage == E_type_distribution_chauffage.Réseau_individuel_eau_chaude_HT_sup_65C
                    || emetteur_collection[i].type_distribution_chauffage == E_type_distribution_chauffage.Réseau_aéraulique) 
                {
                    // Keeps the highest network value over all emitters: 15 for high-temperature
                    // water or air networks, 7.5 for moderate or low-temperature water, 0
                    // otherwise.
                    T_reseau_dim = Math.Max(15, T_reseau_dim);
                    if (emetteur_collection[i].typo_emetteur != E_typo_emetteur.plancher_chauffant)
                    {
                        in_0 = 0.802;
                    }
                }
                else if (emetteur_collection[i].type_distribution_chauffage == E_type_distribution_chauffage.Réseau_collectif_eau_chaude_moyenne_ou_BT_inf_65C
                         || emetteur_collection[i].type_distribution_chauffage == E_type_distribution_chauffage.Réseau_individuel_eau_chaude_moyenne_ou_BT_inf_65C)
                {
                    T_reseau_dim = Math.Max(7.5, T_reseau_dim);
                    if (emetteur_collection[i].typo_emetteur != E_typo_emetteur.plancher_chauffant)
                    {
                        in_0 = 0.802;
                    }
                }
                else
                {
                    T_reseau_dim = Math.Max(0, T_reseau_dim);
                }

                // Also a maximum over emitters: one-pipe radiators 30, other radiators 10, floor
                // or ceiling heating 15, any other type 35.
                if (emetteur_collection[i].typo_emetteur == E_typo_emetteur.radiateur)
                {
                    if (emetteur_collection[i].Is_distribution_monotube == DPE_Oui_Non.oui)
                    {
                        Caux_em = Math.Max(30, Caux_em);
                    }
                    else
                    {
                        Caux_em = Math.Max(10, Caux_em);
                    }
                }
                else if (emetteur_collection[i].typo_emetteur == E_typo_emetteur.plancher_chauffant
                            || emetteur_collection[i].typo_emetteur == E_typo_emetteur.plafond_chauffant)
                {
                    Caux_em = Math.Max(15, Caux_em);
                }
                else
                {
                    Caux_em = Math.Max(35, Caux_em);
                }
            }
            // Example: Nb_niveau 2, Sh_chauffee 200, in_0 0.802 gives 5 * 0.802 * (2 + sqrt(100))
            // = 48.12; Ich is then 0.15 * 48.12 + 10 = 17.22 for plain radiators. Nb_niveau must
            // be non-zero.
            double Caux_dist0 = 5*in_0*(entree_installation.Nb_niveau+Math.Pow(Sh_chauffee/entree_installation.Nb_niveau,0.5));
            Ich = 0.15*Caux_dist0 + Caux_em;
            // With T_reseau_dim at 0 this division yields infinity or NaN, but that value is
            // discarded because Pcirc_em is forced to 0 below.
            Caux_dist = (0.001 * GV * (20 - T_base) * Rat_nrj_fourni) / (1.163 * T_reseau_dim);
            // Scales the building-wide term to this installation's share of the surface SH; SH
            // must be non-zero.
            Caux_dist = Caux_dist*Sh_chauffee / SH;

            double Caux;
            // Surfaces up to 400 m² use a factor of 1; above that the value is divided by
            // Sh_chauffee_base / 400 before the power law and multiplied back after it, e.g. 800
            // m² divides and multiplies by 2.
            Caux =( Ich*Caux_dist)/Math.Max(1,Sh_chauffee_base/400);


            // Power law on the per-block value: an input of 100 gives about 6.44 * 100^0.676 ≈
            // 145.
            Caux = 6.44 * Math.Pow(Caux, 0.676)*Math.Max (1,Sh_chauffee_base/400);

            // A network temperature of 0 means no water or air network was found, so no circulator
            // power is counted; otherwise the result is raised to at least 30.
            if (T_reseau_dim != 0)
            {
                Pcirc_em = Math.Max(30, Caux);
            }
            else
            {
                Pcirc_em = 0;
            }
           
        }
        #endregion

        #region fonctions de calcul Cch de chaque installtion

        /// <summary>
        /// Calcul du Cch pour l'installation 1
        /// </summary>
        private void Calcul_Cch_installation_1(double Bch1)
        {
            // Layout 1: every one of the first Nbre_gen generators serves every emitter, weighted
            // by its Part_Efchauf. Each generator's Ich() is called before its Ich1 is read.
            for (Int32 g = 0; g < Nbre_gen; g++)
            {
                generateur_collection[g].Ich();
                for (Int32 e = 0; e < emetteur_collection.Count; e++)
                {
                    // Example: S_ratio 1, Part_Efchauf 1, Ich1 1.2, Bch1 10000, INT1 0.9 and
                    // Re*Rd*Rr = 0.81 add 1.2 * 10000 * 0.9 / 0.81 ≈ 13333 to Cch1.
                    generateur_collection[g].Cch1 += emetteur_collection[e].S_ratio * generateur_collection[g].Part_Efchauf *
                        ((generateur_collection[g].Ich1 * Bch1 * emetteur_collection[e].INT1) /
                        (emetteur_collection[e].Re * emetteur_collection[e].Rd * emetteur_collection[e].Rr));
                }
                // The circulator is charged with this generator's share of the installation need,
                // not with the consumption.
                generateur_collection[g].C_circulateur(generateur_collection[g].Part_Efchauf * Bch1);
            }
            // The whole need passes through the network in this layout.
            Rat_nrj_fourni = 1;
        }

        /// <summary>
        /// Calcul du Cch pour l'installation 2
        /// </summary>
        private void Calcul_Cch_installation_2(double Bch1, double _Fch)
        {
            // A zero input Fch means none was entered, so the fraction passed by the caller is
            // used instead; a non-zero input must lie in [0, 1] or an exception is thrown.
            if (entree_installation.Fch == 0)
            {
                Fch1 = _Fch;
            }
            else
            {
                if (entree_installation.Fch < 0 || entree_installation.Fch > 1)
                {
                    throw new System.ArgumentException("Le Fch de l''installation " + entree_installation.nom + " n'a pas été saisie correctement. Sa valeur doit être comprise entre 0 et 1.");
                }
                Fch1 = entree_installation.Fch;
            }
            Fch = Fch1;
            for (Int32 g = 0; g < Nbre_gen; g++)
            {
                generateur_collection[g].Ich();
                for (Int32 e = 0; e < emetteur_collection.Count; e++)
                {
                    // The generator gets the non-solar part: with Fch1 0.3, 70 % of the term goes
                    // to Cch1.
                    generateur_collection[g].Cch1 += emetteur_collection[e].S_ratio * generateur_collection[g].Part_Efchauf *
                        ((generateur_collection[g].Ich1 * Bch1 * emetteur_collection[e].INT1 * (1 - Fch1)) / (emetteur_collection[e].Re * emetteur_collection[e].Rd * emetteur_collection[e].Rr));

                    // The solar part uses the same formula with Fch1; it is weighted by each
                    // generator's Part_Efchauf, so it is added once per generator.
                    sortie_installation.Cch_solaire += emetteur_collection[e].S_ratio *
                        generateur_collection[g].Part_Efchauf * ((generateur_collection[g].Ich1 * Bch1 * emetteur_collection[e].INT1 * Fch1) / (emetteur_collection[e].Re * emetteur_collection[e].Rd * emetteur_collection[e].Rr));

                }
                generateur_collection[g].C_circulateur(generateur_collection[g].Part_Efchauf * Bch1 * (1 - Fch1));
            }

            // With Fch1 0.3 the network share is 0.7.
            Rat_nrj_fourni = (1 - Fch1);
        }
        /// <summary>
        /// Calcul du Cch pour l'installation 3
        /// </summary>
        private void Calcul_Cch_installation_3(double Bch1)
        {

            // Layout 3: two generators; emitters other than back-up ones feed generator 0 at 75 %,
            // back-up emitters feed generator 1 at 25 %.
            generateur_collection[0].Ich();
            generateur_collection[1].Ich();
            for (Int32 e = 0; e < emetteur_collection.Count; e++)
            {
                if (emetteur_collection[e].type_emetteur != E_type_emetteur.Emetteur_appoint)
                {
                    generateur_collection[0].Cch1 += emetteur_collection[e].S_ratio * generateur_collection[0].Part_Efchauf *
                        ((generateur_collection[0].Ich1 * Bch1 * emetteur_collection[e].INT1 * 0.75) / (emetteur_collection[e].Re * emetteur_collection[e].Rd * emetteur_collection[e].Rr));
                }
                else
                {
                    generateur_collection[1].Cch1 += emetteur_collection[e].S_ratio * generateur_collection[1].Part_Efchauf *
                        ((generateur_collection[1].Ich1 * Bch1 * emetteur_collection[e].INT1 * 0.25) / (emetteur_collection[e].Re * emetteur_collection[e].Rd * emetteur_collection[e].Rr));
                }
            }
            // Only the 75 % main share counts as network energy.
            Rat_nrj_fourni = 0.75;
            generateur_collection[0].C_circulateur(generateur_collection[0].Part_Efchauf * 0.75 * Bch1);
            generateur_collection[1].C_circulateur(generateur_collection[1].Part_Efchauf * 0.25 * Bch1);
        }
        /// <summary>
        /// Calcul du Cch pour l'installation 4
        /// </summary>
        private void Calcul_Cch_installation_4(double Bch1)
        {
            // Layout 4: emitters other than SdB electric ones feed generator 0 at 90 %, SdB
            // electric emitters feed generator 1 at 10 %.
            generateur_collection[0].Ich();
            generateur_collection[1].Ich();
            for (Int32 e = 0; e < emetteur_collection.Count; e++)
            {
                if (emetteur_collection[e].type_emetteur != E_type_emetteur.Emetteur_SdB_electrique)
                {
                    generateur_collection[0].Cch1 += emetteur_collection[e].S_ratio * generateur_collection[0].Part_Efchauf *
                        ((generateur_collection[0].Ich1 * Bch1 * emetteur_collection[e].INT1 * 0.9) / (emetteur_collection[e].Re * emetteur_collection[e].Rd * emetteur_collection[e].Rr));
                }
                else
                {
                    generateur_collection[1].Cch1 += emetteur_collection[e].S_ratio * generateur_collection[1].Part_Efchauf *
                        ((generateur_collection[1].Ich1 * Bch1 * emetteur_collection[e].INT1 * 0.1) / (emetteur_collection[e].Re * emetteur_collection[e].Rd * emetteur_collection[e].Rr));
                }
            }
            // Only the 90 % share counts as network energy.
            Rat_nrj_fourni = 0.9;
            generateur_collection[0].C_circulateur(generateur_collection[0].Part_Efchauf * Bch1 * 0.9);
            generateur_collection[1].C_circulateur(generateur_collection[1].Part_Efchauf * Bch1 * 0.1);
        }
        /// <summary>
        /// Calcul du Cch pour l'installation 5
        /// </summary>
        private void Calcul_Cch_installation_5(double Bch1)
        {
            // Layout 5: three generators; main emitters feed generator 0 at 0.9 * 0.75 = 0.675,
            // back-up emitters generator 1 at 0.9 * 0.25 = 0.225, and every other emitter type
            // generator 2 at 0.1.
            generateur_collection[0].Ich();
            generateur_collection[1].Ich();
            generateur_collection[2].Ich();
            for (Int32 e = 0; e < emetteur_collection.Count; e++)
            {
                if (emetteur_collection[e].type_emetteur == E_type_emetteur.Emetteur_principal)
                {
                    generateur_collection[0].Cch1 += emetteur_collection[e].S_ratio * generateur_collection[0].Part_Efchauf *
                        ((generateur_collection[0].Ich1 * Bch1 * emetteur_collection[e].INT1 * 0.9 * 0.75) / (emetteur_collection[e].Re * emetteur_collection[e].Rd * emetteur_collection[e].Rr));
                }
                else if (emetteur_collection[e].type_emetteur == E_type_emetteur.Emetteur_appoint)
                {
                    generateur_collection[1].Cch1 += emetteur_collection[e].S_ratio * generateur_collection[1].Part_Efchauf *
                        ((generateur_collection[1].Ich1 * Bch1 * emetteur_collection[e].INT1 * 0.9 * 0.25) / (emetteur_collection[e].Re * emetteur_collection[e].Rd * emetteur_collection[e].Rr));
                }
                else
                {
                    generateur_collection[2].Cch1 += emetteur_collection[e].S_ratio * generateur_collection[2].Part_Efchauf *
                        ((generateur_collection[2].Ich1 * Bch1 * emetteur_collection[e].INT1 * 0.1) / (emetteur_collection[e].Re * emetteur_collection[e].Rd * emetteur_collection[e].Rr));
                }
            }
            // Equals the main share 0.9 * 0.75.
            Rat_nrj_fourni = 0.675;
        }
        /// <summary>
        /// Calcul du Cch pour l'installation 7
        /// </summary>
        private void Calcul_Cch_installation_7(double Bch1, double _Fch)
        {
            // Layout 7 picks Fch1 with the same rules as layout 2, then splits main emitters 75 %
            // to generator 0 and back-up emitters 25 % to generator 1; emitters of any other type
            // add nothing.
            if (entree_installation.Fch == 0)
            {
                Fch1 = _Fch;
            }
            else
            {
                if (entree_installation.Fch < 0 || entree_installation.Fch > 1)
                {
                    throw new System.ArgumentException("Le Fch de l'installation " + entree_installation.nom + " n'a pas été saisie correctement. Sa valeur doit être comprise entre 0 et 1.");
                }
                Fch1 = entree_installation.Fch;
            }
            Fch = Fch1;
            generateur_collection[0].Ich();
            generateur_collection[1].Ich();
            for (Int32 e = 0; e < emetteur_collection.Count; e++)
            {
                if (emetteur_collection[e].type_emetteur == E_type_emetteur.Emetteur_principal)
                {
                    generateur_collection[0].Cch1 += emetteur_collection[e].S_ratio * generateur_collection[0].Part_Efchauf *
                        ((generateur_collection[0].Ich1 * Bch1 * emetteur_collection[e].INT1 * (1 - Fch1) * 0.75) / (emetteur_collection[e].Re * emetteur_collection[e].Rd * emetteur_collection[e].Rr));
                    // The solar share here is not weighted by Part_Efchauf and uses the Ich1 of
                    // the generator tied to the emitter type.
                    sortie_installation.Cch_solaire += emetteur_collection[e].S_ratio *
                        ((Fch1 * Bch1 * emetteur_collection[e].INT1 * (0.75 * generateur_collection[0].Ich1)) / (emetteur_collection[e].Re * emetteur_collection[e].Rd * emetteur_collection[e].Rr));

                }
                else if (emetteur_collection[e].type_emetteur == E_type_emetteur.Emetteur_appoint)
                {
                    generateur_collection[1].Cch1 += emetteur_collection[e].S_ratio * generateur_collection[1].Part_Efchauf *
                        ((generateur_collection[1].Ich1 * Bch1 * emetteur_collection[e].INT1 * (1 - Fch1) * 0.25) / (emetteur_collection[e].Re * emetteur_collection[e].Rd * emetteur_collection[e].Rr));

                    sortie_installation.Cch_solaire += emetteur_collection[e].S_ratio *
                        ((Fch1 * Bch1 * emetteur_collection[e].INT1 * (0.25 * generateur_collection[1].Ich1)) / (emetteur_collection[e].Re * emetteur_collection[e].Rd * emetteur_collection[e].Rr));
                }
            }
            // Example: Fch1 0.4 gives (1 - 0.4) * 0.75 = 0.45.
            Rat_nrj_fourni = (1 - Fch1) * 0.75;
            generateur_collection[0].C_circulateur(generateur_collection[0].Part_Efchauf * Bch1 * 0.75 * (1 - Fch1));
            generateur_collection[1].C_circulateur(generateur_collection[1].Part_Efchauf * Bch1 * 0.25 * (1 - Fch1));
        }
        /// <summary>
        /// Calcul du Cch pour l'installation 8
        /// </summary>
        private void Calcul_Cch_installation_8(double Bch1)
        {
            // Layout 8: every emitter is split between two generators, 80 % to generator 0 and 20
            // % to generator 1.
            generateur_collection[0].Ich();
            generateur_collection[1].Ich();
            for (Int32 e = 0; e < emetteur_collection.Count; e++)
            {

                generateur_collection[0].Cch1 += emetteur_collection[e].S_ratio * generateur_collection[0].Part_Efchauf *
                    ((generateur_collection[0].Ich1 * Bch1 * emetteur_collection[e].INT1 * 0.8) / (emetteur_collection[e].Re * emetteur_collection[e].Rd * emetteur_collection[e].Rr));
                generateur_collection[1].Cch1 += emetteur_collection[e].S_ratio * generateur_collection[1].Part_Efchauf *
                    ((generateur_collection[1].Ich1 * Bch1 * emetteur_collection[e].INT1 * 0.2) / (emetteur_collection[e].Re * emetteur_collection[e].Rd * emetteur_collection[e].Rr));
            }
            // Both generators use the network, so the full need counts.
            Rat_nrj_fourni = 1;
            generateur_collection[0].C_circulateur(generateur_collection[0].Part_Efchauf * 0.8 * Bch1);
            generateur_collection[1].C_circulateur(generateur_collection[1].Part_Efchauf * 0.2 * Bch1);
        }
        /// <summary>
        /// Calcul du Cch pour l'installation 9
        /// </summary>
        private void Calcul_Cch_installation_9(double Bch1)
        {
            // Layout 9: emitters other than back-up ones are split 0.8 * 0.75 = 0.6 to generator 0
            // and 0.2 * 0.75 = 0.15 to generator 1; back-up emitters give 0.25 to generator 2.
            generateur_collection[0].Ich();
            generateur_collection[1].Ich();
            generateur_collection[2].Ich();
            for (Int32 e = 0; e < emetteur_collection.Count; e++)
            {
                if (emetteur_collection[e].type_emetteur != E_type_emetteur.Emetteur_appoint)
                {
                    generateur_collection[0].Cch1 += emetteur_collection[e].S_ratio * generateur_collection[0].Part_Efchauf *
                        ((generateur_collection[0].Ich1 * Bch1 * emetteur_collection[e].INT1 * 0.8 * 0.75) / (emetteur_collection[e].Re * emetteur_collection[e].Rd * emetteur_collection[e].Rr));
                    generateur_collection[1].Cch1 += emetteur_collection[e].S_ratio * generateur_collection[1].Part_Efchauf *
                        ((generateur_collection[1].Ich1 * Bch1 * emetteur_collection[e].INT1 * 0.2 * 0.75) / (emetteur_collection[e].Re * emetteur_collection[e].Rd * emetteur_collection[e].Rr));
                }
                else
                {
                    generateur_collection[2].Cch1 += emetteur_collection[e].S_ratio * generateur_collection[2].Part_Efchauf *
                        ((generateur_collection[2].Ich1 * Bch1 * emetteur_collection[e].INT1 * 0.25) / (emetteur_collection[e].Re * emetteur_collection[e].Rd * emetteur_collection[e].Rr));
                }
            }
            generateur_collection[0].C_circulateur(generateur_collection[0].Part_Efchauf * 0.75 * 0.8 * Bch1);
            generateur_collection[1].C_circulateur(generateur_collection[1].Part_Efchauf * 0.75 * 0.2 * Bch1);
            generateur_collection[2].C_circulateur(generateur_collection[2].Part_Efchauf * 0.25 * Bch1);
            // Only generator 0's 0.6 share counts as network energy.
            Rat_nrj_fourni = 0.8 * 0.75;
        }
        /// <summary>
        /// Calcul du Cch pour l'installation 10
        /// </summary>
        private void Calcul_Cch_installation_10(double Bch1, double[] Bch1_mens, double T_base, E_zone_climatique zone_climatique)
        {
            double DH_bijo;
            double[] P_Te, Rest_hors_PAC1;
            double Rest_htotal;
            double teta_ext_jour_moyen;
            double P_PAC;

            // Layout 10 works month by month: it estimates, from the power P_PAC of generator 0,
            // how much of each month's need stays with the generators before the last one, and
            // gives the rest to the last generator through back-up emitters.
            Rat_nrj_fourni = 0;
            P_Te = new double[13];
            Rest_hors_PAC1 = new double[13];

            Rest_htotal = 0;

            double Degre_jour_14 = 0;
            // Output power seen at the emitters: generator 0's entered power times the first
            // emitter's Re, Rr and Rd, so at least one generator and one emitter are required.
            P_PAC = generateur_collection[0].Pn_saisie * emetteur_collection[0].Re * emetteur_collection[0].Rr * emetteur_collection[0].Rd;
            foreach (E_mois mois in Enum.GetValues(typeof(E_mois)))
            {
                // Sums DH_14 only over months whose Nref is not -999; the same test skips those
                // months in the loop below.
                if (Calcul_batiment.Nref[(Int32)mois] != -999)
                {
                    Degre_jour_14 += Calcul_batiment.DH_14[(Int32)mois];
                }
            }
            // Example: P_PAC 2, Degre_jour_14 1000 and Bch1 400 give DH_bijo = 14 - 2 * 1000 / 400
            // = 9. Bch1 must be non-zero.
            DH_bijo = 14 - ((P_PAC * Degre_jour_14) / Bch1);
            
            foreach (E_mois mois in Enum.GetValues(typeof(E_mois)))
            {
                // With no positive power, half of each month's need is assigned to the non-back-up
                // side.
                if (P_PAC > 0)
                {
                    if (Calcul_batiment.Nref[(Int32)mois] != -999)
                    {
                        // Example: DH_bijo 9, T_base -7 and a monthly T_ext of 5 give 0.5 * 16 /
                        // 12 ≈ 0.667.
                        teta_ext_jour_moyen = (0.5 * (DH_bijo - T_base) / (Calcul_batiment.T_ext[(Int32)mois] - T_base));

                        // The month's slot starts at 0, so this is a plain assignment of Nref *
                        // (T_ext - T_base) times a fifth-degree polynomial in the ratio above;
                        // negative results are clamped to 0 just after.
                        P_Te[(Int32)mois] = P_Te[(Int32)mois]
                           + Calcul_batiment.Nref[(Int32)mois] * (Calcul_batiment.T_ext[(Int32)mois] - T_base) * Math.Pow(teta_ext_jour_moyen, 5) * (14 - 28 * teta_ext_jour_moyen + 20 * teta_ext_jour_moyen * teta_ext_jour_moyen - 5 * Math.Pow(teta_ext_jour_moyen, 3));
                        if (P_Te[(Int32)mois] < 0)
                        {
                            P_Te[(Int32)mois] = 0;
                        }
                        // The non-back-up need is the month's need times (1 - P_Te / DH_14),
                        // floored at 0 when P_Te reaches or exceeds DH_14.
                        if (1 - P_Te[(Int32)mois] / Calcul_batiment.DH_14[(Int32)mois] > 0)
                        {
                            Rest_hors_PAC1[(Int32)mois] = Bch1_mens[(Int32)mois] * (1 - (P_Te[(Int32)mois] / Calcul_batiment.DH_14[(Int32)mois]));
                        }
                        else
                        {
                            Rest_hors_PAC1[(Int32)mois] = 0;
                        }
                    }
                    else
                    {
                        P_Te[(Int32)mois] = 0;
                        Rest_hors_PAC1[(Int32)mois] = 0;
                    }
                }
                else
                {
                    // The array starts at 0, so only this branch ever writes to months without a
                    // positive P_PAC.
                    Rest_hors_PAC1[(Int32)mois] = Bch1_mens[(Int32)mois] * 0.5;
                }
                // Totals the monthly need and, in slot 0, the part kept away from the last
                // generator; their quotient gives Rat_nrj_fourni below.
                Rest_htotal = Rest_htotal + Bch1_mens[(Int32)mois];
                Rest_hors_PAC1[0] = Rest_hors_PAC1[0] + Rest_hors_PAC1[(Int32)mois];
            }
            // For every emitter, each month adds one term, and Ich() is called again before every
            // read of Ich1.
            for (Int32 e = 0; e < emetteur_collection.Count; e++)
            {
                foreach (E_mois mois in Enum.GetValues(typeof(E_mois)))
                {
                    if (emetteur_collection[e].type_emetteur != E_type_emetteur.Emetteur_appoint)//Emetteur principal
                    {
                        // Non-back-up emitters are shared by all generators except the last, each
                        // weighted by its Part_Efchauf, and each month's share is also charged to
                        // the circulator.
                        for (var G = 0; G < Nbre_gen - 1; G++)
                        {
                            generateur_collection[G].Ich();
                            generateur_collection[G].Cch1 += emetteur_collection[e].S_ratio * generateur_collection[G].Part_Efchauf *
                                ((Rest_hors_PAC1[(Int32)mois] * generateur_collection[G].Ich1 * emetteur_collection[e].INT1) / (emetteur_collection[e].Re * emetteur_collection[e].Rd * emetteur_collection[e].Rr));
                            generateur_collection[G].C_circulateur(emetteur_collection[e].S_ratio * generateur_collection[G].Part_Efchauf * Rest_hors_PAC1[(Int32)mois]);
                        }
                    }
                    else
                    {
                        // Back-up emitters send the month's remainder (need minus the non-back-up
                        // part) to the last generator, without a Part_Efchauf weight.
                        generateur_collection[Nbre_gen - 1].Ich();
                        generateur_collection[Nbre_gen - 1].Cch1 += emetteur_collection[e].S_ratio * ((Bch1_mens[(Int32)mois] - Rest_hors_PAC1[(Int32)mois])) * (emetteur_collection[e].INT1 * generateur_collection[Nbre_gen - 1].Ich1) / (emetteur_collection[e].Re * emetteur_collection[e].Rd * emetteur_collection[e].Rr);
                        generateur_collection[Nbre_gen - 1].C_circulateur(emetteur_collection[e].S_ratio * (Bch1_mens[(Int32)mois] - Rest_hors_PAC1[(Int32)mois]));
                    }
                }
                
            }
            // A total monthly need of 0 makes this ratio NaN.
            Rat_nrj_fourni = Rest_hors_PAC1[0] / (Rest_htotal);
        }

        /// <summary>
        /// Calcul du Cch pour l'installation 11
        /// </summary>
        private void Calcul_Cch_installation_11(double Bch1)
        {
            // Layout 11: a single generator carries 60 % of the need, computed with
            // INT1_bijonction_base, while 40 %, computed with INT1 and the same Ich1, goes to
            // Cch_appoint_elec.
            generateur_collection[0].Ich();
            // Cleared first because the loop below only adds to it.
            sortie_installation.Cch_appoint_elec = 0;
            for (Int32 e = 0; e < emetteur_collection.Count; e++)
            {
                generateur_collection[0].Cch1 += emetteur_collection[e].S_ratio *
                    (((generateur_collection[0].Ich1 * Bch1 * emetteur_collection[e].INT1_bijonction_base * 0.6)
                    / (emetteur_collection[e].Re * emetteur_collection[e].Rd * emetteur_collection[e].Rr)));

                sortie_installation.Cch_appoint_elec += emetteur_collection[e].S_ratio *
                    (((generateur_collection[0].Ich1 * Bch1 * emetteur_collection[e].INT1 * 0.4)
                    / (emetteur_collection[e].Re * emetteur_collection[e].Rd * emetteur_collection[e].Rr)));
            }
            // Only the 60 % generator share counts as network energy.
            Rat_nrj_fourni = 0.6;
        }
        /// <summary>
        /// Calcul du Cch pour l'installation 6
        /// </summary>
        private void Calcul_Cch_installation_6(double Bch1)
        {
            // Layout 6: every emitter is split 75 % to generator 0 and 25 % to generator 1, and
            // both shares are charged to their circulators.
            generateur_collection[0].Ich();
            generateur_collection[1].Ich();
            for (Int32 e = 0; e < emetteur_collection.Count; e++)
            {

                generateur_collection[0].Cch1 += emetteur_collection[e].S_ratio * generateur_collection[0].Part_Efchauf *
                    ((generateur_collection[0].Ich1 * Bch1 * emetteur_collection[e].INT1 * 0.75) / (emetteur_collection[e].Re * emetteur_collection[e].Rd * emetteur_collection[e].Rr));
                generateur_collection[1].Cch1 += emetteur_collection[e].S_ratio * generateur_collection[1].Part_Efchauf *
                    ((generateur_collection[1].Ich1 * Bch1 * emetteur_collection[e].INT1 * 0.25) / (emetteur_collection[e].Re * emetteur_collection[e].Rd * emetteur_collection[e].Rr));
            }
            generateur_collection[0].C_circulateur(generateur_collection[0].Part_Efchauf * Bch1 * 0.75);
            generateur_collection[1].C_circulateur(generateur_collection[1].Part_Efchauf * Bch1 * 0.25);
            // Both generators use the network, so the full need counts.
            Rat_nrj_fourni = 1;
        }

        #endregion


  

    }

}

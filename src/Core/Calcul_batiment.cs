/*
 * Runs a monthly building energy calculation. The constructor wraps each input heating, hot-water,
 * cooling and photovoltaic installation in a calculation object, keeping list indices aligned with
 * the input. Calcul runs the chain twice, first with conventional occupancy and then with high-use
 * occupancy, and keeps one Sortie_batiment per run. Run fixes the step order: weather, monthly
 * arrays, hot water, heating, optional cooling, ventilation, lighting, circulators, auxiliaries
 * and photovoltaic output. The steps pass results on through instance fields and static weather
 * arrays, so each step depends on the ones before it. Sorties totals consumption per energy
 * carrier, splits photovoltaic self-consumption, and derives primary energy, carbon and cost.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using DPE.DataClasses;
using DPE.Core;

namespace DPE.Core
{
    /// <summary>
    /// AutoDual asks COM interop to generate a dual class interface from this class's members.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    class Calcul_batiment
    {

        #region champs privés
        #region Objet entrée
        /// <summary>
        /// The input building. This class only reads it. Every calculation list below is built so
        /// that index i matches the same index in the matching list of entree_bat, and later code
        /// reads input flags such as Is_individuel through that shared index.
        /// </summary>
        private batiment entree_bat;
        /// <summary>
        /// Heating calculation objects, one per input heating installation, each holding its own
        /// generator and emitter calculation lists.
        /// </summary>
        private List<Calcul_installation> installation_collection;
        /// <summary>
        /// Hot-water calculation objects, one per input hot-water installation; consumption per
        /// installation is computed from generator 0 alone.
        /// </summary>
        private List<Calcul_installation_ECS> installation_collection_ECS;
        /// <summary>
        /// Cooling calculation objects built with the climate zone; they are computed only when the
        /// building is air-conditioned.
        /// </summary>
        private List<Calcul_installation_froid> installation_collection_froid;
        private Calcul_enveloppe calc_env;
        private Calcul_ventilation calc_vent;
        private Calcul_cout calc_cout;
        /// <summary>
        /// Photovoltaic calculation objects whose monthly results Calcul_ProdPV sums into Ppv1.
        /// </summary>
        private List<Calcul_photovoltaique> installation_collection_PV;
        #endregion

        #region Objet Sortie
        /// <summary>
        /// Result of the conventional run, set by Calcul.
        /// </summary>
        internal Sortie_batiment sortie_bat;
        /// <summary>
        /// Result of the high-use run, set by Calcul after the conventional run.
        /// </summary>
        internal Sortie_batiment sortie_bat_depensier;
        #endregion

        #region Initialisation n_gen pour les gnérateurs en cascade
        /// <summary>
        /// Total number of heating generators over all installations, reset and recounted by CTchx
        /// on each run.
        /// </summary>
        internal int Nbre_gen;
        /// <summary>
        /// Names already met by CTchx, used to flag a generator whose name repeats (multi_inst);
        /// CTchx sizes it to 99 slots on each call.
        /// </summary>
        internal string[] Name_gen;
        #endregion

        #region Variables utilisées pour le calcul
        /// <summary>
        /// Sum over the counted heating generators of nominal power relative to the design losses,
        /// computed by CTchx and used there to scale each generator's load points.
        /// </summary>
        private double Cdimref;
        /// <summary>
        /// GV1 holds the value of GV() (envelope result plus DR), and DR1 holds the DR part. BV1 is
        /// set by Calcul_Bch to the Nref-weighted mean of the monthly losses left after free gains,
        /// and Calcul_Bfr zeroes it again. Pmoy_aux is the value from Calcul_Paux.
        /// </summary>
        private double BV1, GV1, DR1, Pmoy_aux;
        /// <summary>
        /// Monthly arrays exposed to other classes: losses left after free gains, that value times
        /// DH_ref over 1000, GV per month, and the monthly free-gain fraction.
        /// </summary>
        internal double[] BV1_mensuel, Bch_hp_mensuel, GV1_mensuel, F1_mensuel;
        /// <summary>
        /// Weather values for the building's zone and altitude. Rows 1 to 12 hold the months, and
        /// the 18 columns are indexed by meteo.Liste_tab_meteo; row 0 stays at zero.
        /// </summary>
        internal double[,] _meteo;
        /// <summary>
        /// Annual totals: the heating, cooling and hot-water needs; the ventilation, circulator,
        /// distribution auxiliary and lighting consumptions; and the solar and internal gains
        /// summed over the heating or cooling months.
        /// </summary>
        private double Bch1, Bfr1, Becs1, Cvent1, Qcirc1, Qcirc_ecs1, Caux_dist_ch1, Caux_dist_ecs1, Ceclairage1, As_ch, As_fr, Ai_ch, Ai_fr;
        /// <summary>
        /// Monthly counterparts of the values above, sized 13 so that the month enum cast to int
        /// can index them; they are reallocated on every run.
        /// </summary>
        private double[] Bch1_mensuel, Bfr1_mensuel, As_mensuel, As_mensuel_clim, Ai_mensuel, Ai_mensuel_clim, Becs1_mensuel, Cvent1_mensuel, Ceclairage1_mensuel;
        /// <summary>
        /// Static per-month weather columns that Initialisation_meteo picks for the active
        /// scenario. Being static, they are shared by every instance and replaced on each run, so
        /// they always hold the values of the latest run.
        /// </summary>
        internal static double[] Nref { get; private set; }
        internal static double[] DH_14 { get; private set; }
        internal static double[] T_ext { get; private set; }
        internal static double[] DH_ref { get; private set; }
        /// <summary>
        /// Cooling counterparts of Nref and DH_ref, taken from the 28 or 26 columns; Calcul_Bfr
        /// reads them with E_clim and T_clim.
        /// </summary>
        internal static double[] Nref_clim { get; private set; }
        internal static double[] DH_ref_clim { get; private set; }
        internal static double[] E_clim { get; private set; }
        internal static double[] T_clim { get; private set; }
        /// <summary>
        /// Static weather table object, recreated by each Initialisation_meteo call. It also
        /// supplies Ni, Nj_mois, Nhi, T_base, Fch_ecs_tab and meteo_tab_Epv.
        /// </summary>
        internal static meteo Meteo;
        /// <summary>
        /// F writes these for the month being processed: X is the ratio of gains to losses, alpha
        /// is the exponent set by inertia, and Rrp is a derived value kept only in this field.
        /// </summary>
        double X, alpha, Rrp;
        /// <summary>
        /// Calcul_Becs sets N_adeq, and the internal gains of Calcul_Bch and Calcul_Bfr use it, so
        /// the hot-water need must be computed first. N_ref_annuel sums Nref over the months that
        /// have heating weather data.
        /// </summary>
        double N_adeq, N_ref_annuel;
        #endregion

        #region Initialisation sortie Bch Bfr
        /// <summary>
        /// Surface passed to each heating installation's calcul_Cch; Calcul_Cch sets it to SH.
        /// </summary>
        internal double Stotal;
        #endregion

        #region Initialisation sortie chauffage
        /// <summary>
        /// Building heating consumption by energy carrier. Sorties sums it with each generator
        /// weighted by its installation's Rdim. Cch_ep is the primary-energy total, and Cch_ep_m2_1
        /// is that total per unit of SH.
        /// </summary>
        internal double Cch1, Cch_electricite1, Cch_gaz1, Cch_fioul1, Cch_bois_buches1, Cch_bois_granules_briquettes1, Cch_bois_plaquettes_forestieres1, Cch_bois_plaquettes_industrie1, Cch_RCU1, Cch_propane1, Cch_butane1, Cch_ep, Cch_ep_m2_1, Cch_charbon1;
        #endregion 

        #region Initialisation sortie froid
        /// <summary>
        /// Cooling consumption by carrier and its primary-energy forms, set in Sorties.
        /// </summary>
        internal double Cfr_electricite1, Cfr_rcu1, Cfr_ep, Cfr_ep_m2_1, Cfr1;
        #endregion

        #region Initialisation sortie solaire thermique
        /// <summary>
        /// Rdim-weighted totals of solar and electric backup heating, zeroed in Calcul_Cch and
        /// summed in Sorties.
        /// </summary>
        internal double Cch_solaire1;
        internal double Cch_appoint_elec1;
        #endregion

        #region Initialisation sortie ecs
        /// <summary>
        /// Hot-water consumption by carrier, filled in Sorties in the same way as the heating
        /// fields.
        /// </summary>
        internal double Cecs1, Cecs_electricite1, Cecs_gaz1, Cecs_fioul1, Cecs_bois_buches1, Cecs_bois_granules_briquettes1, Cecs_bois_plaquettes_forestieres1, Cecs_bois_plaquettes_industrie1, Cecs_RCU1, Cecs_charbon1, Cecs_propane1, Cecs_butane1, Cecs_ep, Cecs_ep_m2_1;
        #endregion

        #region Initialisation sortie totaux
        /// <summary>
        /// Final-energy and primary-energy totals, before and after photovoltaic self-consumption
        /// is subtracted.
        /// </summary>
        internal double Ctotal1 = 0, Ctotal_ef1 = 0, Ctotal_ef1_ap = 0, Ctotal_ep1_ap = 0;
        /// <summary>
        /// Carbon indicator per unit of SH, computed in Sorties and reported rounded to two
        /// decimals.
        /// </summary>
        double carbone_total { get; set; }
        #endregion

        #region variables utilisées pour ecs
        /// <summary>
        /// F1 is the annual free-gain fraction weighted by GV·DH. The other three are annual
        /// recovered losses from heating generators, hot-water distribution and hot-water storage.
        /// Calcul_Bch sets all four.
        /// </summary>
        double F1, pertes_dist_ecs_recup, pertes_gen_ch_recup, pertes_stockage_ecs_recup;
        #endregion
        /// <summary>
        /// Annual photovoltaic output from Calcul_ProdPV.
        /// </summary>
        double Ppv1;
        /// <summary>
        /// Monthly photovoltaic output and monthly building hot-water consumption, reallocated on
        /// each run.
        /// </summary>
        double[] Ppv_mensuel, Cecs1_mensuel;



        /// <summary>
        /// Scenario switch that Calcul sets before each Run; Initialisation_meteo reads it to
        /// choose the weather columns and the setpoints.
        /// </summary>
        private DPE_Oui_Non Is_calcul_depensier = DPE_Oui_Non.non;
        /// <summary>
        /// Daily hot-water volume per unit of N_adeq, chosen by scenario; Calcul_Becs and the V40
        /// output use it.
        /// </summary>
        private double B_ecs_jour;
        /// <summary>
        /// Heating and cooling setpoints chosen by scenario. T_cons_ch enters Cdimref in CTchx, and
        /// T_cons_fr enters the cooling calculation.
        /// </summary>
        private double T_cons_ch, T_cons_fr;
        #endregion


        #region constructeur
        /// <summary>
        /// Builds every calculation object from the input. For collective heating or hot water
        /// serving an apartment, generator power is first brought to whole-building size so that
        /// Rpn_calc works on the full plant. The loss values Rpn_calc produces are then scaled back
        /// to the apartment. In that case an SH_batiment that is not positive throws
        /// ArgumentException.
        /// </summary>
        internal Calcul_batiment(batiment _entree_bat)
        {

            entree_bat = _entree_bat;

            #region initialisation des installations
            // All lists start empty and are filled in input order, which keeps their indices
            // aligned with entree_bat.
            installation_collection = new List<Calcul_installation>();
            installation_collection_ECS = new List<Calcul_installation_ECS>();
            installation_collection_froid = new List<Calcul_installation_froid>();
            installation_collection_PV = new List<Calcul_photovoltaique>();

            #region boucle chauffage
            for (int i = 0; i < entree_bat.installation_collection.Count; i++)
            {
                installation_collection.Add(new Calcul_installation(entree_bat.installation_collection[i]));
                // The generator and emitter lists are replaced with empty ones so that the loops
                // below fill them from the input.
                installation_collection[i].generateur_collection = new List<Calcul_generateur>();
                installation_collection[i].emetteur_collection = new List<Calcul_emetteur>();

                for (int m = 0; m < entree_bat.installation_collection[i].generateur_collection.Count; m++)
                {
                    installation_collection[i].generateur_collection.Add(new Calcul_generateur(entree_bat.installation_collection[i].generateur_collection[m]));
                    // Each heating generator receives the building's climate zone.
                    installation_collection[i].generateur_collection[m].zone_clim = entree_bat.zone_climatique;

                    // Collective heating serving an apartment: Pn and Qp0 are scaled up by
                    // SH_batiment / SH to the whole building before Rpn_calc. Example: Pn 8, SH 60
                    // and SH_batiment 1200 give Pn 160.
                    if ((entree_bat.installation_collection[i].Is_individuel == DPE_Oui_Non.non) && ((entree_bat.type_logement == E_type_logement.appartement) || (entree_bat.type_logement == E_type_logement.appartement_a_partir_immeuble)))
                    {
                        // The guard runs before any division by SH_batiment, here and in the
                        // scale-back step further down.
                        if (entree_bat.SH_batiment <= 0)
                        {
                            throw (new ArgumentException("Le paramètre doit avoir une valeur supérieure à 0 et doit correspondre à la surface totale du bâtiment.", "SH_batiment"));
                        }
                        installation_collection[i].generateur_collection[m].Pn = entree_bat.installation_collection[i].generateur_collection[m].Pn * entree_bat.SH_batiment / entree_bat.SH;
                        installation_collection[i].generateur_collection[m].Qp0 = entree_bat.installation_collection[i].generateur_collection[m].Qp0 * entree_bat.SH_batiment / entree_bat.SH;


                    }
                    else
                    {
                        installation_collection[i].generateur_collection[m].Pn = entree_bat.installation_collection[i].generateur_collection[m].Pn;
                        installation_collection[i].generateur_collection[m].Qp0 = entree_bat.installation_collection[i].generateur_collection[m].Qp0;
                    }

                    // Rpn_calc must run between the scale-up and the scale-back, so that it works
                    // on the building-sized Pn and Qp0.
                    installation_collection[i].generateur_collection[m].Rpn_calc();

                    // Same test as above. Qp0, _Qp0 and Pveil1 are scaled back by SH /
                    // SH_batiment, so with SH 60 and SH_batiment 1200 they are multiplied by 0.05.
                    // Pn is not scaled back and keeps the building size.
                    if ((entree_bat.installation_collection[i].Is_individuel == DPE_Oui_Non.non) && ((entree_bat.type_logement == E_type_logement.appartement) || (entree_bat.type_logement == E_type_logement.appartement_a_partir_immeuble)))
                    {
                        installation_collection[i].generateur_collection[m].Qp0 = installation_collection[i].generateur_collection[m].Qp0 * entree_bat.SH / entree_bat.SH_batiment;
                        installation_collection[i].generateur_collection[m]._Qp0 = installation_collection[i].generateur_collection[m]._Qp0 * entree_bat.SH / entree_bat.SH_batiment;
                        installation_collection[i].generateur_collection[m].Pveil1 = installation_collection[i].generateur_collection[m].Pveil1 * entree_bat.SH / entree_bat.SH_batiment;
                    }

                }

                // Emitter surfaces are summed by type. Principal emitters add to Sh_chauffee and
                // Sh_chauffee_base, backup emitters add only to Sh_chauffee_appoint, and electric
                // bathroom emitters add to Sh_chauffee and Sh_chauffee_SdB. Emitters of any other
                // type add no surface.
                for (int m = 0; m < entree_bat.installation_collection[i].emetteur_collection.Count; m++)
                {
                    installation_collection[i].emetteur_collection.Add(new Calcul_emetteur(entree_bat.installation_collection[i].emetteur_collection[m]));
                    if (installation_collection[i].emetteur_collection[m].type_emetteur == E_type_emetteur.Emetteur_principal)
                    {
                        installation_collection[i].Sh_chauffee += installation_collection[i].emetteur_collection[m].Sh_chauffee;
                        installation_collection[i].Sh_chauffee_base += installation_collection[i].emetteur_collection[m].Sh_chauffee;
                    }
                    else if (installation_collection[i].emetteur_collection[m].type_emetteur == E_type_emetteur.Emetteur_appoint)
                    {
                        installation_collection[i].Sh_chauffee_appoint += installation_collection[i].emetteur_collection[m].Sh_chauffee;
                    }
                    else if (installation_collection[i].emetteur_collection[m].type_emetteur == E_type_emetteur.Emetteur_SdB_electrique)
                    {
                        installation_collection[i].Sh_chauffee += installation_collection[i].emetteur_collection[m].Sh_chauffee;
                        installation_collection[i].Sh_chauffee_SdB += installation_collection[i].emetteur_collection[m].Sh_chauffee;
                    }
                }
            }
            #endregion
            #region boucle ECS
            for (int i = 0; i < entree_bat.installation_collection_ECS.Count; i++)
            {
                // Hot-water installations also receive the construction year.
                installation_collection_ECS.Add(new Calcul_installation_ECS(entree_bat.installation_collection_ECS[i], entree_bat.annee_construction) );
                installation_collection_ECS[i].generateur_collection = new List<Calcul_generateur>();

                for (int m = 0; m < entree_bat.installation_collection_ECS[i].generateur_collection.Count; m++)
                {
                    installation_collection_ECS[i].generateur_collection.Add(new Calcul_generateur(entree_bat.installation_collection_ECS[i].generateur_collection[m]));
                    // Same apartment rule as for heating. ratio_batiment records SH / SH_batiment,
                    // and 1 otherwise; for example, SH 60 and SH_batiment 1200 give ratio_batiment
                    // 0.05.
                    if ((entree_bat.installation_collection_ECS[i].Is_individuelle == DPE_Oui_Non.non) && ((entree_bat.type_logement == E_type_logement.appartement) || (entree_bat.type_logement == E_type_logement.appartement_a_partir_immeuble)))
                    {
                        if (entree_bat.SH_batiment <= 0)
                        {
                            throw (new ArgumentException("Le paramètre doit avoir une valeur supérieure à 0 et doit correspondre à la surface totale du bâtiment.", "SH_batiment"));
                        }
                        installation_collection_ECS[i].generateur_collection[m].Pn = entree_bat.installation_collection_ECS[i].generateur_collection[m].Pn * entree_bat.SH_batiment / entree_bat.SH;
                        installation_collection_ECS[i].generateur_collection[m].Qp0 = entree_bat.installation_collection_ECS[i].generateur_collection[m].Qp0 * entree_bat.SH_batiment / entree_bat.SH;
                        installation_collection_ECS[i].ratio_batiment = entree_bat.SH / entree_bat.SH_batiment;
                    }
                    else
                    {
                        installation_collection_ECS[i].generateur_collection[m].Pn = entree_bat.installation_collection_ECS[i].generateur_collection[m].Pn;
                        installation_collection_ECS[i].generateur_collection[m].Qp0 = entree_bat.installation_collection_ECS[i].generateur_collection[m].Qp0;
                        installation_collection_ECS[i].ratio_batiment = 1;
                    }

                    // Here too, Rpn_calc sees the building-sized values before Qp0 and Pveil1 are
                    // scaled back.
                    installation_collection_ECS[i].generateur_collection[m].Rpn_calc();

                    if ((entree_bat.installation_collection_ECS[i].Is_individuelle == DPE_Oui_Non.non) && ((entree_bat.type_logement == E_type_logement.appartement) || (entree_bat.type_logement == E_type_logement.appartement_a_partir_immeuble)))
                    {
                        installation_collection_ECS[i].generateur_collection[m].Qp0 = installation_collection_ECS[i].generateur_collection[m].Qp0 * entree_bat.SH / entree_bat.SH_batiment;
                        installation_collection_ECS[i].generateur_collection[m].Pveil1 = installation_collection_ECS[i].generateur_collection[m].Pveil1 * entree_bat.SH / entree_bat.SH_batiment;
                    }
                }
            }
            #endregion
            #region boucle froid
            for (int i = 0; i < entree_bat.installation_collection_froid.Count; i++)
            {
                // Cooling installations take only their input and the climate zone.
                installation_collection_froid.Add(new Calcul_installation_froid(entree_bat.installation_collection_froid[i], entree_bat.zone_climatique ));
            }
            #endregion

            #region Enveloppe
            // GV and DR read the envelope and ventilation calculators, and Sorties feeds the cost
            // calculator.
            calc_env = new Calcul_enveloppe(entree_bat.enveloppe);
            #endregion

            #region ventilation
            calc_vent = new Calcul_ventilation(entree_bat.ventilation);
            #endregion

            #region cout
            calc_cout = new Calcul_cout();
            #endregion
            #endregion

            #region boucle sur les PV
            // Photovoltaic installations are wrapped in input order; Calcul_ProdPV evaluates their
            // output.
            for (int i = 0; i < entree_bat.installation_collection_PV.Count; i++)
            {
                installation_collection_PV.Add(new Calcul_photovoltaique(entree_bat.installation_collection_PV[i]));
            }

            #endregion
        }
        #endregion

        #region méthodes
        #region calculateur annexes

        #region Annexe Nref et DJU
        /// <summary>
        /// Loads the weather for the building's zone and altitude into _meteo. It then copies the
        /// columns for the active scenario into the static arrays and sets the hot-water volume and
        /// the setpoints. Each call makes a fresh meteo object and fresh arrays. It throws
        /// ArgumentException for an altitude above 800 m in H1a, H2a or H2b, and when Is_bat_ancien
        /// is neither oui nor non.
        /// </summary>
        private void Initialisation_meteo()
        {
            Meteo = new meteo();

            // The arrays have 13 rows so that month values can index them directly; only rows 1 to
            // 12 are filled below.
            _meteo = new double[13, 18];
            Nref = new double[13];
            DH_14 = new double[13];
            T_ext = new double[13];
            DH_ref = new double[13];
            Nref_clim = new double[13];
            DH_ref_clim = new double[13];
            E_clim = new double[13];
            T_clim = new double[13];

            // The altitude check runs before any table lookup.
            if ((entree_bat.altitude == E_altitude.Alt_superieur_800m) && ((entree_bat.zone_climatique == E_zone_climatique.H1a) || (entree_bat.zone_climatique == E_zone_climatique.H2a) || (entree_bat.zone_climatique == E_zone_climatique.H2b)))
            {
                throw new System.ArgumentException("La zone climatique " + entree_bat.zone_climatique.ToString() + " ne peut pas avoir une altitude supérieur à 800m.", "batiment.zone_climatiquebatiment.altitude");
            }


            // For an older building, the older weather table is used, except for the tefs column
            // and the columns from nref_26 to textmoy_clim_26, which always come from the standard
            // table.
            if (entree_bat.Is_bat_ancien == DPE_Oui_Non.non)
            {
                // Row 0 is skipped. For each month, all 18 columns are copied from the table at
                // this zone and altitude.
                for (int i = 1; i < 13; i++)
                {
                    for (int j = 0; j < 18; j++)
                    {
                        // The zone and altitude enums are cast to int to index the
                        // four-dimensional table, so their numeric values must match the table
                        // layout.
                        _meteo[i, j] = Meteo.meteo_tab[i, (int)entree_bat.zone_climatique, (int)entree_bat.altitude, j];
                    }
                }
            }
            else if (entree_bat.Is_bat_ancien == DPE_Oui_Non.oui)
            {
                for (int i = 1; i < 13; i++)
                {
                    for (int j = 0; j < 18; j++)
                    {
                        if (((meteo.Liste_tab_meteo)j == meteo.Liste_tab_meteo.tefs) || ((j >= (int)meteo.Liste_tab_meteo.nref_26) && (j <= (int)meteo.Liste_tab_meteo.textmoy_clim_26)))
                        {
                            _meteo[i, j] = Meteo.meteo_tab[i, (int)entree_bat.zone_climatique, (int)entree_bat.altitude, j];
                        }
                        else
                        {
                            _meteo[i, j] = Meteo.meteo_tab_ancien[i, (int)entree_bat.zone_climatique, (int)entree_bat.altitude, j];
                        }
                    }
                }
            }
            else
            {
                // Any other value of Is_bat_ancien stops the run here.
                throw new System.ArgumentException("L'ancienneté du bâti n'a pas été défini.", "batiment.Is_bat_ancien");
            }

            // Conventional occupancy reads the 19 °C heating columns and the 28 °C cooling
            // columns. It uses 56 L per day, a 19 °C heating setpoint and a 28 °C cooling setpoint.
            // High-use occupancy reads the 21 °C and 26 °C columns and uses 79 L, 21 °C and 26 °C.
            if (Is_calcul_depensier == DPE_Oui_Non.non)
            {
                // DH_14 and T_ext read the same columns in both scenarios; only the heating and
                // cooling columns differ.
                for (int i = 1; i < 13; i++)
                {
                    Nref[i] = _meteo[i, (int)meteo.Liste_tab_meteo.nref_19];
                    DH_ref[i] = _meteo[i, (int)meteo.Liste_tab_meteo.dh_19];
                    Nref_clim[i] = _meteo[i, (int)meteo.Liste_tab_meteo.nref_28];
                    DH_ref_clim[i] = _meteo[i, (int)meteo.Liste_tab_meteo.dh_28];
                    E_clim[i] = _meteo[i, (int)meteo.Liste_tab_meteo.ensoleillement_clim];
                    T_clim[i] = _meteo[i, (int)meteo.Liste_tab_meteo.textmoy_clim];
                    DH_14[i] = _meteo[i, (int)meteo.Liste_tab_meteo.dh_14];
                    T_ext[i] = _meteo[i, (int)meteo.Liste_tab_meteo.t_ext];
                }
                B_ecs_jour = 56;
                T_cons_ch = 19;
                T_cons_fr = 28;
            }
            else
            {
                for (int i = 1; i < 13; i++)
                {
                    Nref[i] = _meteo[i, (int)meteo.Liste_tab_meteo.nref_21];
                    DH_ref[i] = _meteo[i, (int)meteo.Liste_tab_meteo.dh_21];
                    Nref_clim[i] = _meteo[i, (int)meteo.Liste_tab_meteo.nref_26];
                    DH_ref_clim[i] = _meteo[i, (int)meteo.Liste_tab_meteo.dh_26];
                    E_clim[i] = _meteo[i, (int)meteo.Liste_tab_meteo.ensoleillement_clim_26];
                    T_clim[i] = _meteo[i, (int)meteo.Liste_tab_meteo.textmoy_clim_26];
                    DH_14[i] = _meteo[i, (int)meteo.Liste_tab_meteo.dh_14];
                    T_ext[i] = _meteo[i, (int)meteo.Liste_tab_meteo.t_ext];
                }
                B_ecs_jour = 79;
                T_cons_ch = 21;
                T_cons_fr = 26;
            }

        } 
        #endregion

        #region initialisation des résultats mensuels
        /// <summary>
        /// Allocates zeroed monthly arrays at the start of each Run. Calcul_ProdPV adds into
        /// Ppv_mensuel with +=, so without this the second scenario would start from the first
        /// scenario's values.
        /// </summary>
        private void Initialisation_resultats_mensuel()
        {
            Bch1_mensuel = new double[13];
            Bfr1_mensuel = new double[13];
            As_mensuel = new double[13];
            As_mensuel_clim = new double[13];
            Ai_mensuel = new double[13];
            Ai_mensuel_clim = new double[13];
            Becs1_mensuel = new double[13];
            Cecs1_mensuel = new double[13];
            Cvent1_mensuel = new double[13];
            Ceclairage1_mensuel = new double[13];

            //Initialisation résultat Bch calcul par zone
            BV1_mensuel = new double[13];
            Bch_hp_mensuel = new double[13];
            GV1_mensuel = new double[13];
            F1_mensuel = new double[13];
            Ppv_mensuel = new double[13];
            GC.Collect();
        }
        #endregion

        #region Allocation déperdition du bâtiment chauffé par zone
        /// <summary>
        /// Returns calc_env.calcul_GV(SH) plus DR() and stores the DR part in DR1 for Sorties. It
        /// throws ArgumentException when hsp is not positive.
        /// </summary>
        internal double GV()
        {
            if (entree_bat.enveloppe.hsp <= 0)
            {
                throw (new ArgumentException("Le paramètre doit avoir une valeur supérieure à 0", "hsp"));
            }

            DR1 = DR();

            return calc_env.calcul_GV(entree_bat.SH) + DR1;
        }
        /// <summary>
        /// Returns the ventilation term from calc_vent for the surface, the height and the dwelling
        /// type. It checks hsp itself, so it can be called on its own.
        /// </summary>
        internal double DR()
        {
            if (entree_bat.enveloppe.hsp <= 0)
            {
                throw (new ArgumentException("Le paramètre doit avoir une valeur supérieure à 0", "hsp"));
            }
            return calc_vent.DR(entree_bat.SH, entree_bat.enveloppe.hsp, entree_bat.type_logement);
        }
        #endregion 
        #endregion

        /// <summary>
        /// Runs the chain twice. The flag is set before each Run because Initialisation_meteo reads
        /// it. Sorties builds a new result object that replaces the one just created. Sorties also
        /// zeroes the accumulating fields, so the second run's totals do not include the first
        /// run's.
        /// </summary>
        internal void Calcul()
        {
            Is_calcul_depensier = DPE_Oui_Non.non;
            sortie_bat = new Sortie_batiment();
            Run();
            sortie_bat = this.Sorties();

            Is_calcul_depensier = DPE_Oui_Non.oui;
            sortie_bat_depensier = new Sortie_batiment();
            Run();
            sortie_bat_depensier = this.Sorties();
        }

        #region pré-Calcul

        /// <summary>
        /// Computes the monthly and annual heating need. For each month with weather data, it takes
        /// the losses GV1 · DH_ref and removes the free-gain fraction F. It then subtracts the
        /// recovered hot-water distribution and storage losses and the recoverable generator
        /// losses, and clamps the result at zero. It reads Qdw_ind_vc, Qdw_coll_vc and Qgw from the
        /// hot-water objects, which Calcul_Cecs handles first in Run, and it sets GV1, F1 and BV1
        /// for later steps.
        /// </summary>
        private void Calcul_Bch()
        {
            if (entree_bat.enveloppe.hsp <= 0)
            {
                throw (new ArgumentException("Le paramètre doit avoir une valeur supérieure à 0", "hsp"));
            }

            GV1 = 0;

            // GV also refreshes DR1 as a side effect.
            GV1 = GV();

            double ecs_recup_distri = 0;
            double ecs_recup_stockage = 0;


            // coef_p is GV1 per unit of heated volume. With GV1 300, hsp 2.5 and SH 100, the
            // volume is 250 and coef_p is 1.2.
            double volume_chauffe = entree_bat.enveloppe.hsp * entree_bat.SH;
            double coef_p = GV1 / volume_chauffe;

            for (int i = 0; i < entree_bat.installation_collection.Count; i++)
            {
                // Each installation's INT step receives coef_p, the inertia class as an int and
                // the dwelling type before any monthly work.
                installation_collection[i].INT(coef_p, (int)entree_bat.enveloppe.inertie, entree_bat.type_logement);

                for (int j = 0; j < installation_collection[i].generateur_collection.Count; j++)
                {
                    // Each generator's consumption and circulator accumulators restart at zero for
                    // this run.
                    installation_collection[i].generateur_collection[j].Cch1 = 0;
                    installation_collection[i].generateur_collection[j].Qcirc = 0;

                    // cper is 0.5 for a generator that has neither ventouse nor
                    // ventilateur_combustion set, and 0.75 if it has either.
                    if ((installation_collection[i].generateur_collection[j].ventouse == false) && (installation_collection[i].generateur_collection[j].ventilateur_combustion == false))
                    {
                        installation_collection[i].generateur_collection[j].cper = 0.5;
                    }
                    else
                    {
                        installation_collection[i].generateur_collection[j].cper = 0.75;
                    }
                }
            }
            for (int m = 0; m < installation_collection_ECS.Count; m++)
            {
                // Recovered hot-water distribution loss per installation, at a factor of 0.48. An
                // individual system scales its Qdw_ind_vc by Rdim and adds Qdw_coll_vc; a
                // collective system adds both without Rdim. Example: Qdw_ind_vc 100, Rdim 2 and
                // Qdw_coll_vc 50 give (200 + 50) × 0.48 = 120.
                if (installation_collection_ECS[m].entree_installation_ECS.Is_individuelle == DPE_Oui_Non.oui)
                {
                    ecs_recup_distri += (installation_collection_ECS[m].Qdw_ind_vc * installation_collection_ECS[m].Rdim + installation_collection_ECS[m].Qdw_coll_vc) * 0.48;
                }
                else
                {
                    ecs_recup_distri += (installation_collection_ECS[m].Qdw_ind_vc + installation_collection_ECS[m].Qdw_coll_vc) * 0.48;
                }
                // Storage loss counts only when the store is inside the heated volume. The annual
                // Qgw is divided by 365 × 24 = 8760 so that it can be multiplied by each month's
                // Nref later, like the distribution term.
                if (installation_collection_ECS[m].entree_installation_ECS.Is_volume_chauffee == DPE_Oui_Non.oui)
                {
                    ecs_recup_stockage += 0.48 * installation_collection_ECS[m].Qgw * installation_collection_ECS[m].Rdim / (365d * 24d);
                }
                for (int n = 0; n < installation_collection_ECS[m].generateur_collection.Count; n++)
                {
                    if ((installation_collection_ECS[m].generateur_collection[n].ventouse == false) && (installation_collection_ECS[m].generateur_collection[n].ventilateur_combustion == false))
                    {
                        installation_collection_ECS[m].generateur_collection[n].cper = 0.5;
                    }
                    else
                    {
                        installation_collection_ECS[m].generateur_collection[n].cper = 0.75;
                    }
                }
            }

            // The annual accumulators restart here because this method runs once per scenario.
            Bch1 = 0;
            N_ref_annuel = 0;

            BV1 = 0;
            As_ch = 0;
            Ai_ch = 0;
            pertes_gen_ch_recup = 0;
            pertes_dist_ecs_recup = 0;
            pertes_stockage_ecs_recup = 0;
            F1 = 0;
            // F12 accumulates the denominator of the GV·DH-weighted mean of the monthly free-gain
            // fraction.
            double F12 = 0;

            foreach (E_mois mois in Enum.GetValues(typeof(E_mois)))
            {
                // Internal gains before multiplying by Nref: with SH 100 and N_adeq 2, this is 352
                // + 0.7857 × 2 × 90 ≈ 493.4. In a skipped month the value is never multiplied and
                // never used for heating.
                Ai_mensuel[(int)mois] = 3.52d * entree_bat.SH + 0.7857142857142857 * N_adeq * 90d;
                // Solar gains: collection surface times the month's irradiation, times 1000 to
                // move from kWh to Wh.
                As_mensuel[(int)mois] = entree_bat.enveloppe.Sse_mensuel[(int)mois] * _meteo[(int)mois, (int)meteo.Liste_tab_meteo.ensoleillement] * 1000; //W/m

                // A t_ext of -999 marks a month without heating data. That month's need is set to
                // 0, and it adds nothing to F1, BV1, N_ref_annuel or the recovered losses.
                if (_meteo[(int)mois, (int)meteo.Liste_tab_meteo.t_ext] != -999)
                {
                    Ai_mensuel[(int)mois] *= Nref[(int)mois];
                    double Nref_mois = Nref[(int)mois];
                    double DH_mois = DH_ref[(int)mois];

                    GV1_mensuel[(int)mois] = GV1;
                    // F reads GV1_mensuel and Ai_mensuel, both set just above for this month. It
                    // also adds the month to As_ch and Ai_ch, so it must be called once per month.
                    F1_mensuel[(int)mois] = F(mois);
                    // T1 is this month's recovered hot-water loss: the hourly sums times Nref.
                    double T1 = Nref_mois * (ecs_recup_stockage + ecs_recup_distri);
                    // Losses left after free gains: BV = (1 − F) × GV. Bch_hp is BV times DH_ref
                    // divided by 1000, and it is passed to Q_gen_rec below.
                    BV1_mensuel[(int)mois] = (1 - F1_mensuel[(int)mois]) * GV1_mensuel[(int)mois];
                    Bch_hp_mensuel[(int)mois] = BV1_mensuel[(int)mois] * DH_mois / 1000;
                    // F1 and F12 build a GV·DH-weighted mean. With months (F 0.2, GV·DH 1000) and
                    // (F 0.6, GV·DH 500), F1 / F12 = (200 + 300) / 1500 ≈ 0.333.
                    F1 += F1_mensuel[(int)mois] * GV1_mensuel[(int)mois] * DH_mois;
                    F12 += GV1_mensuel[(int)mois] * DH_mois;
                    double P1 = 0;
                    // P1 sums the month's recoverable generator losses: heating generators not
                    // marked ECS_seul, plus ECS_seul generators of hot-water installations, each
                    // multiplied by its installation's Rdim.
                    for (int i = 0; i < installation_collection.Count; i++)
                    {
                        for (int m = 0; m < installation_collection[i].generateur_collection.Count; m++)
                        {
                            if (installation_collection[i].generateur_collection[m].Fonctionnement_ecs != Id_fou_gen.ECS_seul)
                            {
                                P1 += installation_collection[i].generateur_collection[m].Q_gen_rec(Nref_mois, Bch_hp_mensuel[(int)mois]) * installation_collection[i].Rdim;
                            }
                        }
                    }
                    for (int i = 0; i < installation_collection_ECS.Count; i++)
                    {
                        for (int m = 0; m < installation_collection_ECS[i].generateur_collection.Count; m++)
                        {
                            if (installation_collection_ECS[i].generateur_collection[m].Fonctionnement_ecs == Id_fou_gen.ECS_seul)
                            {
                                P1 += installation_collection_ECS[i].generateur_collection[m].Q_gen_rec(Nref_mois, Bch_hp_mensuel[(int)mois]) * installation_collection_ECS[i].Rdim;
                            }
                        }
                    }
                    pertes_gen_ch_recup += P1;
                    pertes_dist_ecs_recup += Nref_mois * ecs_recup_distri;
                    pertes_stockage_ecs_recup += Nref_mois * ecs_recup_stockage;

                    // Monthly need = BV × DH − T1 − P1, floored at 0. Example: BV 200, DH 5000, T1
                    // 50 000 and P1 30 000 give 920 000, which adds 920 kWh to Bch1.
                    Bch1_mensuel[(int)mois] = BV1_mensuel[(int)mois] * DH_mois;
                    // BV1 is summed with Nref weights and divided by N_ref_annuel after the loop,
                    // which gives an Nref-weighted mean of BV.
                    BV1 += BV1_mensuel[(int)mois] * Nref_mois;
                    Bch1_mensuel[(int)mois] -= (T1 + P1);
                    Bch1_mensuel[(int)mois] = Math.Max(Bch1_mensuel[(int)mois], 0);
                    N_ref_annuel += Nref_mois;
                }
                else
                {
                    Bch1_mensuel[(int)mois] = 0;
                }
                Bch1 += Bch1_mensuel[(int)mois] / 1000; //en kWh

            }
            // If no month has weather data, N_ref_annuel and F12 stay at 0, and these divisions
            // produce NaN in double arithmetic instead of throwing.
            BV1 /= N_ref_annuel;
            F1 /= F12;
        }
        /// <summary>
        /// Computes heating consumption per installation. CTchx runs first because it sets
        /// Nbre_gen, Tchx_final and coeff_pondx_final on each generator. CTchx reads GV1, so
        /// Calcul_Bch must already have run. Each installation gets a fresh Sortie_installation
        /// because later steps add into its fields with +=.
        /// </summary>
        private void Calcul_Cch()
        {
            Stotal = entree_bat.SH;
            CTchx();

            // The solar and backup totals are zeroed here and summed later in Sorties.
            Cch1 = 0;
            Cch_appoint_elec1 = 0;
            Cch_solaire1 = 0;

            for (int i = 0; i < installation_collection.Count; i++)
            {
                installation_collection[i].sortie_installation = null;
                installation_collection[i].sortie_installation = new Sortie_installation();
                // Each installation receives the surface, the annual and monthly needs, the first
                // Fch_ecs_tab column for the zone, the base temperature, and the zone and
                // altitude.
                installation_collection[i].calcul_Cch(Stotal, Bch1, Bch1_mensuel, Meteo.Fch_ecs_tab[(int)entree_bat.zone_climatique, 0], Meteo.T_base(entree_bat.zone_climatique, entree_bat.altitude), entree_bat.zone_climatique, entree_bat.altitude);
            }
        }
        /// <summary>
        /// Computes the monthly and annual cooling need. It recomputes GV1 directly from the
        /// envelope and ventilation and leaves DR1 unchanged. It derives a time term from the
        /// thermal capacity. Then, for each month with cooling data, it compares the gains with the
        /// heat term at the cooling setpoint. Bfr1 sums monthly values that are already divided by
        /// 1000.
        /// </summary>
        private void Calcul_Bfr()
        {
            double C1, X_clim;

            if (entree_bat.enveloppe.hsp <= 0)
            {
                throw (new ArgumentException("Le paramètre doit avoir une valeur supérieure à 0", "hsp"));
            }


            GV1 = 0;
            GV1 = calc_env.calcul_GV(entree_bat.SH) + calc_vent.DR(entree_bat.SH, entree_bat.enveloppe.hsp, entree_bat.type_logement);

            Bfr1 = 0;
            BV1 = 0;
            As_fr = 0;
            Ai_fr = 0;


            double Itherm;
            // Light inertia takes 110 kJ/(m²·K), medium takes 165 and any other class takes 260.
            if (entree_bat.enveloppe.inertie == E_Inertie.Inertie_légère)
            {
                Itherm = 110000 * entree_bat.SH;
            }
            else if (entree_bat.enveloppe.inertie == E_Inertie.Inertie_moyenne)
            {
                Itherm = 165000 * entree_bat.SH;
            }
            else
            {
                Itherm = 260000 * entree_bat.SH;
            }

            // H = Itherm / (3600 × GV1) and a = 1 + H / 15. Example: SH 100 with medium inertia
            // gives Itherm 16 500 000; with GV1 300, H ≈ 15.28 and a ≈ 2.02.
            double H = Itherm / (3600 * GV1);
            double a = 1 + H / 15;

            foreach (E_mois mois in Enum.GetValues(typeof(E_mois)))
            {
                // A value of -999 in T_clim or Nref_clim marks a month without cooling data; its
                // need is 0.
                if ((T_clim[(int)mois] != -999) && (Nref_clim[(int)mois] != -999))
                {
                    // Internal gains use the same expression as in Calcul_Bch but are multiplied
                    // by Nref_clim.
                    Ai_mensuel_clim[(int)mois] = 3.52d * entree_bat.SH + 0.7857142857142857 * N_adeq * 90d;
                    As_mensuel_clim[(int)mois] = entree_bat.enveloppe.Sse_mensuel[(int)mois] * E_clim[(int)mois] * 1000; //W/m

                    double Nref_clim_mois = Nref_clim[(int)mois];
                    double T_clim_mois = T_clim[(int)mois];

                    Ai_mensuel_clim[(int)mois] *= Nref_clim_mois;

                    GV1_mensuel[(int)mois] = GV1;
                    // X_clim is the gains divided by GV1 × (T_clim − T_cons_fr) × Nref_clim. When
                    // T_clim is below the setpoint, the denominator is negative, so X_clim is
                    // negative and the month falls into the zero-need case.
                    X_clim = (Ai_mensuel_clim[(int)mois] + As_mensuel_clim[(int)mois]) / (GV1_mensuel[(int)mois] * (T_clim_mois - T_cons_fr) * Nref_clim_mois);

                    As_fr += As_mensuel_clim[(int)mois];
                    Ai_fr += Ai_mensuel_clim[(int)mois];

                    // An X_clim below 0.5 gives no cooling need for the month.
                    if (0.5 > X_clim)
                    {
                        Bfr1_mensuel[(int)mois] = 0;
                    }
                    else
                    {
                        // C1 = (1 − X^−a) / (1 − X^−(a+1)). At X = 1 that quotient would be 0/0,
                        // so a / (a+1) is used instead. Example: X 2 and a 2 give 0.75 / 0.875 ≈
                        // 0.857.
                        if ((X_clim > 0) && (X_clim != 1))
                        {
                            C1 = (1 - Math.Pow(X_clim, -a)) / (1 - Math.Pow(X_clim, -(a + 1)));
                        }
                        else if (X_clim == 1)
                        {
                            C1 = a / (a + 1);
                        }
                        else
                        {
                            C1 = 1;
                        }

                        // Need = gains / 1000 − C1 × GV1 × (T_cons_fr − T_clim) × Nref_clim /
                        // 1000. Example: gains 600 000, GV1 300, setpoint 28, T_clim 30 and
                        // Nref_clim 500 give X_clim 2 and C1 ≈ 0.857. The need is then 600 − 0.857
                        // × 300 × (−2) × 500 / 1000 ≈ 857.1.
                        Bfr1_mensuel[(int)mois] = (Ai_mensuel_clim[(int)mois] + As_mensuel_clim[(int)mois]) / 1000;
                        Bfr1_mensuel[(int)mois] -= C1 * GV1 * (T_cons_fr - T_clim_mois) * Nref_clim_mois / 1000;
                    }
                }
                else
                {
                    Bfr1_mensuel[(int)mois] = 0;
                }

                Bfr1 += Bfr1_mensuel[(int)mois];
            }
        }
        /// <summary>
        /// Each cooling installation's calcul_Froid receives the annual need and SH and sets Bfr.
        /// Consumption is 0.9 × Bfr / EER; for example, Bfr 1000 and EER 3 give 300.
        /// </summary>
        private void Calcul_Cfr()
        {
            for (int i = 0; i < entree_bat.installation_collection_froid.Count; i++)
            {
                installation_collection_froid[i].calcul_Froid(Bfr1, entree_bat.SH);
                installation_collection_froid[i].Cfr = 0.9 * installation_collection_froid[i].Bfr / installation_collection_froid[i].EER;
            }
        }

        #endregion

        #region ECS
        //prise en compte des doctrines d'occupation des logements
        private void Calcul_Becs()
        {
            // nlog_exact is a piecewise-linear function of surface per dwelling, and its pieces
            // meet at the breakpoints. For a house: 1 below 30, then 1.75 − 0.01875 × (70 − S) up
            // to 70 (1.0 at 30, 1.75 at 70), then 0.025 × S. Flats use SH / Nb_logement with
            // breakpoints 10 and 50 and a factor of 0.035 above 50. Any other dwelling type gives
            // 0.
            double nlog_exact;
            double Sh_log = 0;
            N_adeq = 0;

            if (entree_bat.type_logement == E_type_logement.maison_individuelle)
            {
                Sh_log = entree_bat.SH;
                if (Sh_log < 30)
                {
                    nlog_exact = 1;
                }
                else if (Sh_log < 70)
                {
                    nlog_exact = 1.75 - 0.01875 * (70 - Sh_log);
                }
                else
                {
                    nlog_exact = 0.025 * Sh_log;
                }
            }
            else if ((entree_bat.type_logement == E_type_logement.immeuble_collectif) || (entree_bat.type_logement == E_type_logement.appartement) || (entree_bat.type_logement == E_type_logement.appartement_a_partir_immeuble))
            {
                Sh_log = entree_bat.SH / entree_bat.Nb_logement;
                if (Sh_log < 10)
                {
                    nlog_exact = 1;
                }
                else if (Sh_log < 50)
                {
                    nlog_exact = 1.75 - 0.01875 * (50 - Sh_log);
                }
                else
                {
                    nlog_exact = 0.035 * Sh_log;
                }
            }
            else
            {
                nlog_exact = 0;
            }

            // Above 1.75, only 30 % of the excess counts. Example: a 100 m² house gives nlog_exact
            // 2.5 and N_adeq = Nb_logement × (1.75 + 0.3 × 0.75) = 1.975 × Nb_logement. A 50 m²
            // house gives 1.375 × Nb_logement.
            if (nlog_exact < 1.75)
            {
                N_adeq = entree_bat.Nb_logement * nlog_exact;
            }
            else
            {
                N_adeq = entree_bat.Nb_logement * (1.75 + 0.3 * (nlog_exact - 1.75));
            }



            Becs1 = 0;
            foreach (E_mois mois in Enum.GetValues(typeof(E_mois)))
            {
                // The monthly need uses N_adeq, the scenario's daily volume, the gap between 40
                // and the month's tefs, and Ni. Example: N_adeq 2, 56 L, tefs 10 and Ni 30 give
                // 1.163 × 2 × 56 × 30 × 30 = 117 230.4, which adds about 117.2 to Becs1.
                Becs1_mensuel[(int)mois] = 1.163d * N_adeq * B_ecs_jour * (40 - _meteo[(int)mois, (int)meteo.Liste_tab_meteo.tefs]) * Meteo.Ni[(int)mois];
                Becs1 += Becs1_mensuel[(int)mois] / 1000;
            }
        }
        /// <summary>
        /// Sets each hot-water installation's share and need, sizes its store and power, and runs
        /// calcul_Ecs and the monthly circulator step. It then rebuilds the building's hot-water
        /// consumption from generator 0 of each installation. Becs1 and Becs1_mensuel must already
        /// hold this run's values.
        /// </summary>
        private void Calcul_Cecs()
        {
            for (int i = 0; i < installation_collection_ECS.Count; i++)
            {
                // For an individual system in an immeuble_collectif, Ratio includes Rdim and Becs
                // divides it back out, so Becs is the same as in the other branch while Ratio is
                // Rdim times larger.
                if ((entree_bat.installation_collection_ECS[i].Is_individuelle == DPE_Oui_Non.oui) && (entree_bat.type_logement == E_type_logement.immeuble_collectif))
                {

                    installation_collection_ECS[i].Ratio = entree_bat.installation_collection_ECS[i].Sh_ecs * installation_collection_ECS[i].Rdim / entree_bat.SH;
                    installation_collection_ECS[i].Becs = Becs1 * 1000 * installation_collection_ECS[i].Ratio / installation_collection_ECS[i].Rdim;
                }
                else
                {
                    // Ratio is the installation's share of SH. Example: Sh_ecs 60, SH 100 and
                    // Becs1 2000 give Ratio 0.6 and Becs 1 200 000; Becs stays in the units used
                    // before the division by 1000.
                    installation_collection_ECS[i].Ratio = entree_bat.installation_collection_ECS[i].Sh_ecs / entree_bat.SH;
                    installation_collection_ECS[i].Becs = Becs1 * 1000 * installation_collection_ECS[i].Ratio;
                }

                // For collective hot water in an apartment, Pn and the store volume Vs_bat are
                // expressed for the whole building (× SH_batiment / SH), while Vs keeps the
                // apartment's value. Both branches read from the input, so running the chain twice
                // does not compound the scaling.
                if ((entree_bat.installation_collection_ECS[i].Is_individuelle == DPE_Oui_Non.non) && ((entree_bat.type_logement == E_type_logement.appartement) || (entree_bat.type_logement == E_type_logement.appartement_a_partir_immeuble)))
                {
                    installation_collection_ECS[i].generateur_collection[0].Pn = entree_bat.installation_collection_ECS[i].generateur_collection[0].Pn * entree_bat.SH_batiment / entree_bat.SH;
                    installation_collection_ECS[i].Vs_bat = (entree_bat.installation_collection_ECS[i].Vs * entree_bat.SH_batiment / entree_bat.SH);
                    installation_collection_ECS[i].Vs = entree_bat.installation_collection_ECS[i].Vs;
                }
                else
                {
                    installation_collection_ECS[i].Vs = entree_bat.installation_collection_ECS[i].Vs;
                    installation_collection_ECS[i].Vs_bat = entree_bat.installation_collection_ECS[i].Vs;
                    installation_collection_ECS[i].generateur_collection[0].Pn = entree_bat.installation_collection_ECS[i].generateur_collection[0].Pn;
                }
                installation_collection_ECS[i].calcul_Ecs(entree_bat.type_logement, entree_bat.zone_climatique);
                foreach (E_mois m in Enum.GetValues(typeof(E_mois)))
                {
                    // C_circulateur is called once per month with the installation's share of that
                    // month's need and the month's Ni.
                    installation_collection_ECS[i].C_circulateur(Becs1_mensuel[(int)m] * installation_collection_ECS[i].Ratio,Meteo.Ni[(int)m] );
                }

            }

            // The building totals are zeroed before Calcul_Cecs_installation_2 adds every
            // installation into them.
            Cecs1 = 0;
            foreach (E_mois mois in Enum.GetValues(typeof(E_mois)))
            {
                Cecs1_mensuel[(int)mois] = 0;
            }

            for (int i = 0; i < entree_bat.installation_collection_ECS.Count; i++)
            {
                Calcul_Cecs_installation_2(i);
            }
        }

        #endregion ECS
        #region ventilation
        /// <summary>
        /// Ventilation auxiliary consumption per month: the mean power from Calcul_Paux × days × 24
        /// / 1000. Example: 30 over 31 days gives 22.32.
        /// </summary>
        private void Calcul_Cventilation()
        {
            Cvent1 = 0;
            Pmoy_aux = calc_vent.Calcul_Paux(entree_bat.type_logement, entree_bat.SH);

            foreach (E_mois mois in Enum.GetValues(typeof(E_mois)))
            {
                Cvent1_mensuel[(int)mois] = Pmoy_aux * Meteo.Nj_mois[(int)mois] * 24d / 1000d;
                Cvent1 += Cvent1_mensuel[(int)mois];
            }
        }
        #endregion ventilation
        #region eclairage
        /// <summary>
        /// Lighting consumption per month: 1.26 × Ni × the zone's Nhi × SH / 1000. Example: Ni 30,
        /// Nhi 3 and SH 100 give 11.34.
        /// </summary>
        private void Calcul_Ceclairage()
        {
            Ceclairage1 = 0;
            foreach (E_mois mois in Enum.GetValues(typeof(E_mois)))
            {
                Ceclairage1_mensuel[(int)mois] = 1.26 * Meteo.Ni[(int)mois] * Meteo.Nhi[(int)mois,  (int)entree_bat.zone_climatique] * entree_bat.SH / 1000;
                Ceclairage1 += Ceclairage1_mensuel[(int)mois];
            }
        }
        #endregion eclairage
        #region Circulateurs
        /// <summary>
        /// Collects circulator consumption. The heating loop uses the Nbre_gen set by CTchx and
        /// adds into the Sortie_installation created in Calcul_Cch, so this step must follow
        /// Calcul_Cch. The hot-water Qcirc is divided by 1000 in place, so a second call on the
        /// same values would divide it again; Run calls this once per scenario.
        /// </summary>
        private void Calcul_Circulateur()
        {
            Qcirc1 = 0;
            Qcirc_ecs1 = 0;
            for (int i = 0; i < entree_bat.installation_collection.Count; i++)
            {
                for (int j = 0; j < installation_collection[i].Nbre_gen; j++)
                {
                    // The building total is Rdim-weighted and in kWh; the per-generator and
                    // per-installation outputs are not weighted.
                    Qcirc1 += installation_collection[i].generateur_collection[j].Qcirc * installation_collection[i].Rdim / 1000;
                    installation_collection[i].generateur_collection[j].sortie_generateur.Qcirc_ch = installation_collection[i].generateur_collection[j].Qcirc / 1000;
                    installation_collection[i].sortie_installation.Qaux_ch += installation_collection[i].generateur_collection[j].sortie_generateur.Qcirc_ch;
                }

                installation_collection[i].sortie_installation.Fch = installation_collection[i].Fch;
            }
            for (int i = 0; i < entree_bat.installation_collection_ECS.Count; i++)
            {
                // The building total is taken from the value before the in-place division; the
                // object then keeps the divided value, which the outputs copy.
                Qcirc_ecs1 += installation_collection_ECS[i].Qcirc * installation_collection_ECS[i].Rdim / 1000;
                installation_collection_ECS[i].Qcirc = installation_collection_ECS[i].Qcirc / 1000;
                installation_collection_ECS[i].sortie_installation_ECS.Qcirc_ecs = installation_collection_ECS[i].Qcirc;
                installation_collection_ECS[i].sortie_installation_ECS.Fecs = installation_collection_ECS[i].Fecs1;
            }
        }
        #endregion Circulateurs
        #region Auxiliaires
        /// <summary>
        /// Each heating installation's calcul_Cauxiliaires receives SH, GV1 and the base
        /// temperature. Its Pcirc_em is then multiplied by N_ref_annuel, so the result depends on
        /// the months counted in Calcul_Bch. The building total is Rdim-weighted and divided by
        /// 1000. Hot-water values are summed as the installations hold them.
        /// </summary>
        private void Calcul_Cauxiliaires()
        {
            Caux_dist_ch1 = 0;
            Caux_dist_ecs1 = 0;
            for (int i = 0; i < entree_bat.installation_collection.Count; i++)
            {
                installation_collection[i].calcul_Cauxiliaires(entree_bat.SH, GV1, Meteo.T_base(entree_bat.zone_climatique, entree_bat.altitude));
                installation_collection[i].Caux_dist_ch1 = installation_collection[i].Pcirc_em * N_ref_annuel;
                Caux_dist_ch1 += installation_collection[i].Caux_dist_ch1 * installation_collection[i].Rdim / 1000;
                installation_collection[i].sortie_installation.Caux_dist_ch = installation_collection[i].Caux_dist_ch1 / 1000;
            }
            for (int i = 0; i < entree_bat.installation_collection_ECS.Count; i++)
            {
                Caux_dist_ecs1 += installation_collection_ECS[i].Caux_dist_ecs1 / 1000;
                installation_collection_ECS[i].sortie_installation_ECS.Caux_dist_ecs = installation_collection_ECS[i].Caux_dist_ecs1 / 1000;
            }
        }
        #endregion Auxiliaires
        #endregion

        #region Sorties

        /// <summary>
        /// Builds the result object for the current scenario from the fields that Run set. It
        /// copies debug and weather data, then walks the heating, hot-water and cooling
        /// installations to total consumption by energy carrier. Building totals are weighted by
        /// Rdim; per-installation outputs are not. It then forms final-energy and primary-energy
        /// totals, splits photovoltaic self-consumption among uses and between individual and
        /// collective systems, and passes the net amounts to calc_cout.
        /// </summary>
        private Sortie_batiment Sorties()
        {
            Sortie_batiment sortie_bat = new Sortie_batiment();

            #region enveloppe
            // Debug values: ventilation intermediates, the Cdimref from CTchx, and the base
            // temperature.
            sortie_bat.Debug_sortie = new Sortie_debug()
            {
                Hvent = calc_vent.Hvent,
                Hperm = calc_vent.Hperm,
                e = calc_vent.e,
                f = calc_vent.f,
                n50 = calc_vent.n50,
                Q4Pa = calc_vent.Q4Pa,
                Q4Paenv = calc_vent.Q4Paenv,
                Qvarep_conv = calc_vent.Qvarep_conv,
                Qvasouf_conv = calc_vent.Qvasouf_conv,
                SMEA_conv = calc_vent.SMEA_conv,
                Cdimref = this.Cdimref,
                TBase = Meteo.T_base(entree_bat.zone_climatique, entree_bat.altitude)
            };
            // The weather columns of both scenarios are copied, whichever scenario is running.
            foreach (E_mois mois in Enum.GetValues(typeof(E_mois)))
            {
                sortie_bat.Debug_sortie.Text[(int)mois] = _meteo[(int)mois, (int)meteo.Liste_tab_meteo.t_ext];
                sortie_bat.Debug_sortie.E[(int)mois] = _meteo[(int)mois, (int)meteo.Liste_tab_meteo.ensoleillement];
                sortie_bat.Debug_sortie.NRef19[(int)mois] = _meteo[(int)mois, (int)meteo.Liste_tab_meteo.nref_19];
                sortie_bat.Debug_sortie.DH19[(int)mois] = _meteo[(int)mois, (int)meteo.Liste_tab_meteo.dh_19];
                sortie_bat.Debug_sortie.DH14[(int)mois] = _meteo[(int)mois, (int)meteo.Liste_tab_meteo.dh_14];
                sortie_bat.Debug_sortie.NRef21[(int)mois] = _meteo[(int)mois, (int)meteo.Liste_tab_meteo.nref_21];
                sortie_bat.Debug_sortie.DH21[(int)mois] = _meteo[(int)mois, (int)meteo.Liste_tab_meteo.dh_21];
                sortie_bat.Debug_sortie.Text_clim26[(int)mois] = _meteo[(int)mois, (int)meteo.Liste_tab_meteo.textmoy_clim_26];
                sortie_bat.Debug_sortie.Text_clim28[(int)mois] = _meteo[(int)mois, (int)meteo.Liste_tab_meteo.textmoy_clim];
                sortie_bat.Debug_sortie.E_fr26[(int)mois] = _meteo[(int)mois, (int)meteo.Liste_tab_meteo.ensoleillement_clim_26];
                sortie_bat.Debug_sortie.E_fr28[(int)mois] = _meteo[(int)mois, (int)meteo.Liste_tab_meteo.ensoleillement_clim];
                sortie_bat.Debug_sortie.DH26[(int)mois] = _meteo[(int)mois, (int)meteo.Liste_tab_meteo.dh_26];
                sortie_bat.Debug_sortie.DH28[(int)mois] = _meteo[(int)mois, (int)meteo.Liste_tab_meteo.dh_28];
                sortie_bat.Debug_sortie.NRef26[(int)mois] = _meteo[(int)mois, (int)meteo.Liste_tab_meteo.nref_26];
                sortie_bat.Debug_sortie.NRef28[(int)mois] = _meteo[(int)mois, (int)meteo.Liste_tab_meteo.nref_28];
                sortie_bat.Debug_sortie.Tefs[(int)mois] = _meteo[(int)mois, (int)meteo.Liste_tab_meteo.tefs];
            }


            #endregion

            #region installations

            sortie_bat.Installation_collection_sortie = new List<Sortie_installation>();
            sortie_bat.Installation_collection_ECS_sortie = new List<Sortie_installation_ECS>();
            sortie_bat.Installation_collection_froid_sortie = new List<Sortie_installation_froid>();
            #region enveloppe et ventilation
            // GV1 is the value left by the last step that set it (Calcul_Bfr when cooling ran,
            // otherwise Calcul_Bch); DR1 comes from GV().
            sortie_bat.enveloppe = new Sortie_Enveloppe()
            {
                GV = GV1,
                DR = DR1
            };

            sortie_bat.ventilation = new Sortie_ventilation()
            {
                Pventmoy = Pmoy_aux,
            };
            #endregion
            #region initialisation résultats

            // These locals sort consumption into cost buckets: one per carrier, and for
            // electricity, gas and auxiliaries also individual versus collective.
            double Cch_fioul, Cch_RCU, Cch_propane, Cch_butane, Cch_charbon, Cch_bois_glp, Cch_bois_autres, Cch_gaz_coll, Cch_gaz_indiv, Cecs_fioul, Cecs_RCU, Cfr_rcu, Cecs_charbon, Cecs_propane, Cecs_butane, Cecs_bois_glp, Cecs_bois_autres, Cecs_gaz_coll, Cecs_gaz_indiv, Cch_elec_coll, Cecs_elec_coll, Cfr_elec_coll, Cvent_coll, Caux_dist_coll_ch, Caux_dist_coll_ecs, Qcirc_coll, Qcirc_coll_ecs, Cch_elec_indiv, Cecs_elec_indiv, Cfr_elec_indiv, Cvent_indiv, Caux_dist_indiv_ch, Caux_dist_indiv_ecs, Qcirc_indiv, Qcirc_indiv_ecs, Ceclairage, carbone_bois;
            Cch_fioul = 0;
            Cch_RCU = 0;
            Cch_propane = 0;
            Cch_butane = 0;
            Cch_charbon = 0;
            Cch_bois_glp = 0;
            Cch_bois_autres = 0;
            Cch_gaz_coll = 0;
            Cch_gaz_indiv = 0;
            Cecs_fioul = 0;
            Cecs_RCU = 0;
            Cfr_rcu = 0;
            Cecs_charbon = 0;
            Cecs_propane = 0;
            Cecs_butane = 0;
            Cecs_bois_glp = 0;
            Cecs_bois_autres = 0;
            Cecs_gaz_coll = 0;
            Cecs_gaz_indiv = 0;
            Cch_elec_coll = 0;
            Cecs_elec_coll = 0;
            Cfr_elec_coll = 0;
            Cvent_coll = 0;
            Caux_dist_coll_ch = 0;
            Caux_dist_coll_ecs = 0;
            Qcirc_coll = 0;
            Qcirc_coll_ecs = 0;
            Cch_elec_indiv = 0;
            Cecs_elec_indiv = 0;
            Cfr_elec_indiv = 0;
            Cvent_indiv = 0;
            Caux_dist_indiv_ch = 0;
            Caux_dist_indiv_ecs = 0;
            Qcirc_indiv = 0;
            Qcirc_indiv_ecs = 0;
            Ceclairage = 0;

            // The accumulating fields are zeroed here because they are instance fields added to
            // with +=. Without this, the high-use run would add onto the conventional run's
            // totals.
            Cch_bois_buches1 = 0;
            Cch_bois_granules_briquettes1 = 0;
            Cch_bois_plaquettes_forestieres1 = 0;
            Cch_bois_plaquettes_industrie1 = 0;
            Cch_electricite1 = 0;
            Cch_fioul1 = 0;
            Cch_propane1 = 0;
            Cch_butane1 = 0;
            Cch_RCU1 = 0;
            Cch_gaz1 = 0;
            Cch_charbon1 = 0;
            Cfr_electricite1 = 0;
            Cfr_rcu1 = 0;
            Cfr_ep_m2_1 = 0;
            Cecs_bois_buches1 = 0;
            Cecs_bois_granules_briquettes1 = 0;
            Cecs_bois_plaquettes_forestieres1 = 0;
            Cecs_bois_plaquettes_industrie1 = 0;
            Cecs_electricite1 = 0;
            Cecs_fioul1 = 0;
            Cecs_propane1 = 0;
            Cecs_butane1 = 0;
            Cecs_RCU1 = 0;
            Cecs_gaz1 = 0;
            Cecs_charbon1 = 0;
            carbone_bois = 0;
            #endregion

            #region boucle sur les installations
            // Output index i matches calculation index i and input index i.
            for (int i = 0; i < entree_bat.installation_collection.Count; i++)
            {
                sortie_bat.Installation_collection_sortie.Add(new Sortie_installation());
                sortie_bat.Installation_collection_sortie[i].nom = installation_collection[i].nom;
                sortie_bat.Installation_collection_sortie[i].Caux_dist_ch = installation_collection[i].sortie_installation.Caux_dist_ch;
                sortie_bat.Installation_collection_sortie[i].Qaux_ch = installation_collection[i].sortie_installation.Qaux_ch;
                sortie_bat.Installation_collection_sortie[i].Fch = installation_collection[i].sortie_installation.Fch;
                sortie_bat.Installation_collection_sortie[i].generateur_collection_sortie = new List<Sortie_generateur>();

                #region boucle sur les générateurs
                // CTchx set Nbre_gen to the installation's generator count.
                for (int m = 0; m < installation_collection[i].Nbre_gen; m++)
                {
                    sortie_bat.Installation_collection_sortie[i].generateur_collection_sortie.Add(new Sortie_generateur()
                    {
                        nom = installation_collection[i].generateur_collection[m].nom,
                        Cch = installation_collection[i].generateur_collection[m].Cch1,
                        Rg = installation_collection[i].generateur_collection[m].Rg1,
                        Rpn = installation_collection[i].generateur_collection[m].Rpn,
                        Rpint = installation_collection[i].generateur_collection[m].Rpint,
                        Qp0 = installation_collection[i].generateur_collection[m].Qp0,
                        Pveil = installation_collection[i].generateur_collection[m].Pveil1,
                        Ich1 = installation_collection[i].generateur_collection[m].Ich1,
                        COP = installation_collection[i].generateur_collection[m].COP,
                        Qcirc_ch = installation_collection[i].generateur_collection[m].sortie_generateur.Qcirc_ch,
                        Tfonc100 = installation_collection[i].generateur_collection[m].Tfonc100,
                        Tfonc30 = installation_collection[i].generateur_collection[m].Tfonc30,
                    });
                    // Load-point arrays are copied at 0 and 100, and at 5, 15, …, 95 (ten points).
                    sortie_bat.Installation_collection_sortie[i].generateur_collection_sortie[m].Tchx_final[0] = installation_collection[i].generateur_collection[m].Tchx_final[0];
                    sortie_bat.Installation_collection_sortie[i].generateur_collection_sortie[m].Qpx[0] = installation_collection[i].generateur_collection[m].Qpx[0];
                    sortie_bat.Installation_collection_sortie[i].generateur_collection_sortie[m].Tchx_final[100] = installation_collection[i].generateur_collection[m].Tchx_final[100];
                    sortie_bat.Installation_collection_sortie[i].generateur_collection_sortie[m].Qpx[100] = installation_collection[i].generateur_collection[m].Qpx[100];
                    for (int j = 5; j < 96; j += 10)
                    {
                        sortie_bat.Installation_collection_sortie[i].generateur_collection_sortie[m].Tchx_final[j] = installation_collection[i].generateur_collection[m].Tchx_final[j];
                        sortie_bat.Installation_collection_sortie[i].generateur_collection_sortie[m].Qpx[j] = installation_collection[i].generateur_collection[m].Qpx[j];
                    }

                    #region énergie
                    // A non-hybrid generator's Cch1 goes entirely to its energy carrier. Building
                    // fields get Cch1 × Rdim, and per-installation outputs get Cch1. Energy values
                    // not listed add nothing.
                    if (installation_collection[i].generateur_collection[m].type != E_type_generateur.hybride)
                    {
                        switch (installation_collection[i].generateur_collection[m].energie)
                        {
                            // Wood: each fuel type has its own total. Each adds to carbone_bois at
                            // 0.03 for bûches or granulés_ou_briquettes and at 0.024 for
                            // plaquettes. Granulés_ou_briquettes feed the cost bucket
                            // Cch_bois_glp, and the other types feed Cch_bois_autres.
                            case energie_generateur.bois:
                                switch (installation_collection[i].generateur_collection[m].type_combustible_bois)
                                {
                                    case E_type_combustible_bois.bûches:
                                        Cch_bois_buches1 += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim;
                                        carbone_bois += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim * 0.03;
                                        Cch_bois_autres += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim;
                                        sortie_bat.Installation_collection_sortie[i].Cch_bois += installation_collection[i].generateur_collection[m].Cch1;
                                        break;
                                    case E_type_combustible_bois.granulés_ou_briquettes:
                                        Cch_bois_granules_briquettes1 += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim;
                                        carbone_bois += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim * 0.03;
                                        Cch_bois_glp += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim;
                                        sortie_bat.Installation_collection_sortie[i].Cch_bois += installation_collection[i].generateur_collection[m].Cch1;
                                        break;
                                    case E_type_combustible_bois.plaquettes_forestières:
                                        Cch_bois_plaquettes_forestieres1 += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim;
                                        carbone_bois += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim * 0.024;
                                        Cch_bois_autres += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim;
                                        sortie_bat.Installation_collection_sortie[i].Cch_bois += installation_collection[i].generateur_collection[m].Cch1;
                                        break;
                                    case E_type_combustible_bois.plaquettes_industrie:
                                        Cch_bois_plaquettes_industrie1 += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim;
                                        carbone_bois += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim * 0.024;
                                        Cch_bois_autres += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim;
                                        sortie_bat.Installation_collection_sortie[i].Cch_bois += installation_collection[i].generateur_collection[m].Cch1;
                                        break;
                                }
                                break; 
                            // Electricity and gas are also split into individual or collective
                            // buckets according to the input installation's Is_individuel flag.
                            case energie_generateur.electricité:
                                Cch_electricite1 += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim;
                                if (entree_bat.installation_collection[i].Is_individuel == DPE_Oui_Non.oui)
                                {
                                    Cch_elec_indiv += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim;
                                }
                                else
                                {
                                    Cch_elec_coll += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim;
                                }
                                sortie_bat.Installation_collection_sortie[i].Cch_electricite += installation_collection[i].generateur_collection[m].Cch1;
                                break;
                            case energie_generateur.fioul:
                                Cch_fioul1 += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim;
                                Cch_fioul += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim;
                                sortie_bat.Installation_collection_sortie[i].Cch_fioul += installation_collection[i].generateur_collection[m].Cch1;
                                break;
                            case energie_generateur.gaz:
                                Cch_gaz1 += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim;
                                if (entree_bat.installation_collection[i].Is_individuel == DPE_Oui_Non.oui)
                                {
                                    Cch_gaz_indiv += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim;
                                }
                                else
                                {
                                    Cch_gaz_coll += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim;
                                }
                                sortie_bat.Installation_collection_sortie[i].Cch_gaz += installation_collection[i].generateur_collection[m].Cch1;
                                break;
                            case energie_generateur.propane:
                                Cch_propane1 += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim;
                                Cch_propane += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim;
                                sortie_bat.Installation_collection_sortie[i].Cch_propane += installation_collection[i].generateur_collection[m].Cch1;
                                break;
                            case energie_generateur.butane:
                                Cch_butane1 += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim;
                                Cch_butane += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim;
                                sortie_bat.Installation_collection_sortie[i].Cch_butane += installation_collection[i].generateur_collection[m].Cch1;
                                break;
                            case energie_generateur.RCU:
                                Cch_RCU1 += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim;
                                Cch_RCU += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim;
                                sortie_bat.Installation_collection_sortie[i].Cch_RCU += installation_collection[i].generateur_collection[m].Cch1;
                                break;
                            case energie_generateur.charbon:
                                Cch_charbon1 += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim;
                                Cch_charbon += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim;
                                sortie_bat.Installation_collection_sortie[i].Cch_charbon += installation_collection[i].generateur_collection[m].Cch1;
                                break;
                        }
                    }
                    else
                    {
                        // A hybrid generator's Cch1 is split: Ich_comb / Ich1 goes to its
                        // combustion energy (gaz, fioul, butane or propane) and Ich_hybride / Ich1
                        // goes to electricity. Example: Cch1 1000, Ich1 1.2, Ich_comb 0.8 and
                        // Ich_hybride 0.4 give about 666.7 to the fuel and 333.3 to electricity.
                        if (installation_collection[i].generateur_collection[m].energie == energie_generateur.gaz)
                        {
                            Cch_gaz1 += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim * installation_collection[i].generateur_collection[m].Ich_comb / installation_collection[i].generateur_collection[m].Ich1;
                            sortie_bat.Installation_collection_sortie[i].Cch_gaz += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].generateur_collection[m].Ich_comb / installation_collection[i].generateur_collection[m].Ich1;
                            if (entree_bat.installation_collection[i].Is_individuel == DPE_Oui_Non.oui)
                            {
                                Cch_gaz_indiv += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim * installation_collection[i].generateur_collection[m].Ich_comb / installation_collection[i].generateur_collection[m].Ich1;
                            }
                            else
                            {
                                Cch_gaz_coll += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim * installation_collection[i].generateur_collection[m].Ich_comb / installation_collection[i].generateur_collection[m].Ich1;
                            }
                        }
                        if (installation_collection[i].generateur_collection[m].energie == energie_generateur.fioul)
                        {
                            Cch_fioul1 += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim * installation_collection[i].generateur_collection[m].Ich_comb / installation_collection[i].generateur_collection[m].Ich1;
                            Cch_fioul += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim * installation_collection[i].generateur_collection[m].Ich_comb / installation_collection[i].generateur_collection[m].Ich1;
                            sortie_bat.Installation_collection_sortie[i].Cch_fioul += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].generateur_collection[m].Ich_comb / installation_collection[i].generateur_collection[m].Ich1;
                        }
                        if (installation_collection[i].generateur_collection[m].energie == energie_generateur.butane)
                        {
                            Cch_butane1 += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim * installation_collection[i].generateur_collection[m].Ich_comb / installation_collection[i].generateur_collection[m].Ich1;
                            Cch_butane += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim * installation_collection[i].generateur_collection[m].Ich_comb / installation_collection[i].generateur_collection[m].Ich1;
                            sortie_bat.Installation_collection_sortie[i].Cch_butane += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].generateur_collection[m].Ich_comb / installation_collection[i].generateur_collection[m].Ich1;
                        }
                        if (installation_collection[i].generateur_collection[m].energie == energie_generateur.propane)
                        {
                            Cch_propane1 += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim * installation_collection[i].generateur_collection[m].Ich_comb / installation_collection[i].generateur_collection[m].Ich1;
                            Cch_propane += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim * installation_collection[i].generateur_collection[m].Ich_comb / installation_collection[i].generateur_collection[m].Ich1;
                            sortie_bat.Installation_collection_sortie[i].Cch_propane += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].generateur_collection[m].Ich_comb / installation_collection[i].generateur_collection[m].Ich1;
                        }
                        Cch_electricite1 += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim * installation_collection[i].generateur_collection[m].Ich_hybride / installation_collection[i].generateur_collection[m].Ich1;
                        sortie_bat.Installation_collection_sortie[i].Cch_electricite += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].generateur_collection[m].Ich_hybride / installation_collection[i].generateur_collection[m].Ich1;
                        if (entree_bat.installation_collection[i].Is_individuel == DPE_Oui_Non.oui)
                        {
                            Cch_elec_indiv += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim * installation_collection[i].generateur_collection[m].Ich_hybride / installation_collection[i].generateur_collection[m].Ich1;
                        }
                        else
                        {
                            Cch_elec_coll += installation_collection[i].generateur_collection[m].Cch1 * installation_collection[i].Rdim * installation_collection[i].generateur_collection[m].Ich_hybride / installation_collection[i].generateur_collection[m].Ich1;
                        }
                    }
                    #endregion
                    // Per-installation heating total, not weighted by Rdim.
                    sortie_bat.Installation_collection_sortie[i].Cch1 += installation_collection[i].generateur_collection[m].Cch1;
                }

                #endregion

                // Solar and electric backup come from the installation's output, and the building
                // totals take Rdim. Backup is also added to the installation's Cch1 and to the
                // individual electricity bucket.
                sortie_bat.Installation_collection_sortie[i].Cch_solaire += installation_collection[i].sortie_installation.Cch_solaire;
                sortie_bat.Installation_collection_sortie[i].Cch_appoint_elec += installation_collection[i].sortie_installation.Cch_appoint_elec;
                Cch_appoint_elec1 += (installation_collection[i].sortie_installation.Cch_appoint_elec) * installation_collection[i].Rdim;
                Cch_solaire1 += installation_collection[i].sortie_installation.Cch_solaire * installation_collection[i].Rdim;
                sortie_bat.Installation_collection_sortie[i].Cch1 += installation_collection[i].sortie_installation.Cch_appoint_elec;
                Cch_elec_indiv = Cch_elec_indiv + (installation_collection[i].sortie_installation.Cch_appoint_elec) * installation_collection[i].Rdim;

                // Auxiliaries go to individual or collective buckets; only the individual
                // circulator value is multiplied by Rdim.
                if (entree_bat.installation_collection[i].Is_individuel == DPE_Oui_Non.oui)
                {
                    Caux_dist_indiv_ch += installation_collection[i].sortie_installation.Caux_dist_ch;
                    Qcirc_indiv += sortie_bat.Installation_collection_sortie[i].Qaux_ch * installation_collection[i].Rdim;
                }
                else
                {
                    Caux_dist_coll_ch += installation_collection[i].sortie_installation.Caux_dist_ch;
                    Qcirc_coll += sortie_bat.Installation_collection_sortie[i].Qaux_ch;
                }

                #region boucle sur les émetteurs
                sortie_bat.Installation_collection_sortie[i].emetteur_collection_sortie = new List<Sortie_emetteur>();
                for (int m = 0; m < installation_collection[i].emetteur_collection.Count; m++)
                {
                    sortie_bat.Installation_collection_sortie[i].emetteur_collection_sortie.Add(
                        new Sortie_emetteur()
                        {
                            nom = installation_collection[i].emetteur_collection[m].nom,
                            Re = installation_collection[i].emetteur_collection[m].Re,
                            Rd = installation_collection[i].emetteur_collection[m].Rd,
                            Rr = installation_collection[i].emetteur_collection[m].Rr,
                            I0 = installation_collection[i].emetteur_collection[m].I0,
                            INT1 = installation_collection[i].emetteur_collection[m].INT1,
                        });
                }
                #endregion

                // The heating need attributed to the installation is Bch1 × S_ratio.
                sortie_bat.Installation_collection_sortie[i].Bch = Bch1 * installation_collection[i].S_ratio;
            }
            #endregion

            #region boucle sur les systèmes ecs
            // Hot-water outputs; solar production and circulator values are multiplied by Rdim.
            for (int i = 0; i < entree_bat.installation_collection_ECS.Count; i++)
            {
                sortie_bat.Installation_collection_ECS_sortie.Add(
                    new Sortie_installation_ECS()
                    {
                        nom = installation_collection_ECS[i].nom,
                        Rd = installation_collection_ECS[i].Rd,
                        Rs = installation_collection_ECS[i].Rs,
                        Becs = installation_collection_ECS[i].Becs,
                        Prodsolaire_ecs = installation_collection_ECS[i].Prodecs_solaire1 * installation_collection_ECS[i].Rdim,
                        Caux_dist_ecs = installation_collection_ECS[i].sortie_installation_ECS.Caux_dist_ecs,
                        Qcirc_ecs = installation_collection_ECS[i].sortie_installation_ECS.Qcirc_ecs * installation_collection_ECS[i].Rdim,
                        Fecs = installation_collection_ECS[i].sortie_installation_ECS.Fecs,
                    });
                sortie_bat.Installation_collection_ECS_sortie[i].generateur_collection_sortie = new List<Sortie_generateur>();
                for (int m = 0; m < installation_collection_ECS[i].generateur_collection.Count; m++)
                {
                    sortie_bat.Installation_collection_ECS_sortie[i].generateur_collection_sortie.Add(
                        new Sortie_generateur()
                        {
                            nom = installation_collection_ECS[i].generateur_collection[m].nom,
                            Cecs = installation_collection_ECS[i].generateur_collection[m].Cecs1,
                            Rpn = installation_collection_ECS[i].generateur_collection[m].Rpn,
                            Rpint = installation_collection_ECS[i].generateur_collection[m].Rpint,
                            Qp0 = installation_collection_ECS[i].generateur_collection[m].Qp0,
                            Pveil = installation_collection_ECS[i].generateur_collection[m].Pveil1,
                            Iecs1 = installation_collection_ECS[i].generateur_collection[m].Iecs1,
                        });
                    // For a PAC, the Rgecs1 value is reported as COP_ECS with Rgecs set to 0; for
                    // every other type it is the reverse.
                    if (installation_collection_ECS[i].generateur_collection[m].type == E_type_generateur.PAC)
                    {
                        sortie_bat.Installation_collection_ECS_sortie[i].generateur_collection_sortie[m].COP_ECS = installation_collection_ECS[i].generateur_collection[m].Rgecs1;
                        sortie_bat.Installation_collection_ECS_sortie[i].generateur_collection_sortie[m].Rgecs = 0;
                    }
                    else
                    {
                        sortie_bat.Installation_collection_ECS_sortie[i].generateur_collection_sortie[m].Rgecs = installation_collection_ECS[i].generateur_collection[m].Rgecs1;
                        sortie_bat.Installation_collection_ECS_sortie[i].generateur_collection_sortie[m].COP_ECS = 0;
                    }
                    // Same carrier split as for heating, including the cost buckets and wood
                    // carbon. For electricity and gas, individual systems add Cecs1 × Rdim and
                    // collective systems add Cecs1.
                    switch (installation_collection_ECS[i].generateur_collection[m].energie)
                    {
                        case energie_generateur.bois:
                            switch (installation_collection_ECS[i].generateur_collection[m].type_combustible_bois)
                            {
                                case E_type_combustible_bois.bûches:
                                    Cecs_bois_buches1 += installation_collection_ECS[i].generateur_collection[m].Cecs1 * installation_collection_ECS[i].Rdim;
                                    carbone_bois += installation_collection_ECS[i].generateur_collection[m].Cecs1 * 0.03 * installation_collection_ECS[i].Rdim;
                                    Cecs_bois_autres += installation_collection_ECS[i].generateur_collection[m].Cecs1 * installation_collection_ECS[i].Rdim;
                                    break;
                                case E_type_combustible_bois.granulés_ou_briquettes:
                                    Cecs_bois_granules_briquettes1 += installation_collection_ECS[i].generateur_collection[m].Cecs1 * installation_collection_ECS[i].Rdim;
                                    carbone_bois += installation_collection_ECS[i].generateur_collection[m].Cecs1 * 0.03 * installation_collection_ECS[i].Rdim;
                                    Cecs_bois_glp += installation_collection_ECS[i].generateur_collection[m].Cecs1 * installation_collection_ECS[i].Rdim;
                                    break;
                                case E_type_combustible_bois.plaquettes_forestières:
                                    Cecs_bois_plaquettes_forestieres1 += installation_collection_ECS[i].generateur_collection[m].Cecs1 * installation_collection_ECS[i].Rdim;
                                    carbone_bois += installation_collection_ECS[i].generateur_collection[m].Cecs1 * 0.024 * installation_collection_ECS[i].Rdim;
                                    Cecs_bois_autres += installation_collection_ECS[i].generateur_collection[m].Cecs1 * installation_collection_ECS[i].Rdim;
                                    break;
                                case E_type_combustible_bois.plaquettes_industrie:
                                    Cecs_bois_plaquettes_industrie1 += installation_collection_ECS[i].generateur_collection[m].Cecs1 * installation_collection_ECS[i].Rdim;
                                    carbone_bois += installation_collection_ECS[i].generateur_collection[m].Cecs1 * 0.024 * installation_collection_ECS[i].Rdim;
                                    Cecs_bois_autres += installation_collection_ECS[i].generateur_collection[m].Cecs1 * installation_collection_ECS[i].Rdim;
                                    break;
                            }
                            break; 
                        case energie_generateur.electricité:
                            Cecs_electricite1 += installation_collection_ECS[i].generateur_collection[m].Cecs1 * installation_collection_ECS[i].Rdim;
                            if (entree_bat.installation_collection_ECS[i].Is_individuelle == DPE_Oui_Non.oui)
                            {
                                Cecs_elec_indiv += installation_collection_ECS[i].generateur_collection[m].Cecs1 * installation_collection_ECS[i].Rdim;
                            }
                            else
                            {
                                Cecs_elec_coll += installation_collection_ECS[i].generateur_collection[m].Cecs1;
                            }
                            break;
                        case energie_generateur.fioul:
                            Cecs_fioul1 += installation_collection_ECS[i].generateur_collection[m].Cecs1 * installation_collection_ECS[i].Rdim;
                            Cecs_fioul += installation_collection_ECS[i].generateur_collection[m].Cecs1 * installation_collection_ECS[i].Rdim;
                            break;
                        case energie_generateur.gaz:
                            Cecs_gaz1 += installation_collection_ECS[i].generateur_collection[m].Cecs1 * installation_collection_ECS[i].Rdim;
                            if (entree_bat.installation_collection_ECS[i].Is_individuelle == DPE_Oui_Non.oui)
                            {
                                Cecs_gaz_indiv += installation_collection_ECS[i].generateur_collection[m].Cecs1 * installation_collection_ECS[i].Rdim;
                            }
                            else
                            {
                                Cecs_gaz_coll += installation_collection_ECS[i].generateur_collection[m].Cecs1;
                            }
                            break;
                        case energie_generateur.propane:
                            Cecs_propane1 += installation_collection_ECS[i].generateur_collection[m].Cecs1 * installation_collection_ECS[i].Rdim;
                            Cecs_propane += installation_collection_ECS[i].generateur_collection[m].Cecs1 * installation_collection_ECS[i].Rdim;
                            break;
                        case energie_generateur.butane:
                            Cecs_butane1 += installation_collection_ECS[i].generateur_collection[m].Cecs1 * installation_collection_ECS[i].Rdim;
                            Cecs_butane += installation_collection_ECS[i].generateur_collection[m].Cecs1 * installation_collection_ECS[i].Rdim;
                            break;
                        case energie_generateur.RCU:
                            Cecs_RCU1 += installation_collection_ECS[i].generateur_collection[m].Cecs1 * installation_collection_ECS[i].Rdim;
                            Cecs_RCU += installation_collection_ECS[i].generateur_collection[m].Cecs1 * installation_collection_ECS[i].Rdim;
                            break;
                        case energie_generateur.charbon:
                            Cecs_charbon1 += installation_collection_ECS[i].generateur_collection[m].Cecs1 * installation_collection_ECS[i].Rdim;
                            Cecs_charbon += installation_collection_ECS[i].generateur_collection[m].Cecs1 * installation_collection_ECS[i].Rdim;
                            break;
                    }
                    sortie_bat.Installation_collection_ECS_sortie[i].Cecs += installation_collection_ECS[i].generateur_collection[m].Cecs1;
                }
                // Auxiliary buckets work as for heating: the individual circulator value is
                // multiplied by Rdim.
                if (entree_bat.installation_collection_ECS[i].Is_individuelle == DPE_Oui_Non.oui)
                {
                    Caux_dist_indiv_ecs += installation_collection_ECS[i].sortie_installation_ECS.Caux_dist_ecs;
                    Qcirc_indiv_ecs += installation_collection_ECS[i].sortie_installation_ECS.Qcirc_ecs * installation_collection_ECS[i].Rdim;
                }
                else
                {
                    Caux_dist_coll_ecs += installation_collection_ECS[i].sortie_installation_ECS.Caux_dist_ecs;
                    Qcirc_coll_ecs += installation_collection_ECS[i].sortie_installation_ECS.Qcirc_ecs;
                }
            }
            #endregion

            #region boucle sur les installations froids
            // Cooling: electric consumption goes to Cfr_electricite1 and the individual bucket,
            // and RCU goes to the RCU totals. Other energies add nothing, and Cfr is not weighted
            // by Rdim.
            for (int i = 0; i < entree_bat.installation_collection_froid.Count; i++)
            {
                sortie_bat.Installation_collection_froid_sortie.Add(
                    new Sortie_installation_froid()
                    {
                        nom = entree_bat.installation_collection_froid[i].nom,
                        SEER = installation_collection_froid[i].SEER,
                        EER = installation_collection_froid[i].EER,
                        Cfr = installation_collection_froid[i].Cfr,
                        Bfr = installation_collection_froid[i].Bfr
                    });
                if (installation_collection_froid[i].entree_installation_froid.energie == energie_generateur.electricité)
                {
                    Cfr_electricite1 += installation_collection_froid[i].Cfr;
                    Cfr_elec_indiv += installation_collection_froid[i].Cfr;
                }
                else if (installation_collection_froid[i].entree_installation_froid.energie == energie_generateur.RCU)
                {
                    Cfr_rcu1 += installation_collection_froid[i].Cfr;
                    Cfr_rcu += installation_collection_froid[i].Cfr;
                }
            }
            #endregion

            #endregion

            #region Conso
            // Only electricity is weighted (1.9) in the primary-energy totals; every other carrier
            // counts at 1.
            double nep_conv_elec = 1.9;
            // Electric backup is added to heating electricity here, after the loop over the
            // installations. This is done only once, so it enters each total once.
            Cch_electricite1 += Cch_appoint_elec1;
            // Final energy per use sums the carrier fields filled above, including the electric
            // backup just added.
            Cch1 = Cch_bois_buches1 + Cch_bois_granules_briquettes1 + Cch_bois_plaquettes_forestieres1 + Cch_bois_plaquettes_industrie1 + Cch_electricite1 + Cch_fioul1 + Cch_gaz1 + Cch_propane1 + Cch_butane1 + Cch_RCU1 + Cch_charbon1;
            Cecs1 = Cecs_bois_buches1 + Cecs_bois_granules_briquettes1 + Cecs_bois_plaquettes_forestieres1 + Cecs_bois_plaquettes_industrie1 + Cecs_electricite1 + Cecs_fioul1 + Cecs_gaz1 + Cecs_propane1 + Cecs_butane1 + Cecs_RCU1 + Cecs_charbon;
            Cfr1 = Cfr_electricite1 + Cfr_rcu1;
            // Primary energy per use, then per unit of SH. Example: 2000 gas and 1000 electricity
            // give 2000 + 1900 = 3900.
            Cch_ep = Cch_bois_buches1 + Cch_bois_granules_briquettes1 + Cch_bois_plaquettes_forestieres1 + Cch_bois_plaquettes_industrie1 + Cch_electricite1 * nep_conv_elec + Cch_fioul1 + Cch_gaz1 + Cch_propane1 + Cch_butane1 + Cch_RCU1 + Cch_charbon1;
            Cch_ep_m2_1 = Cch_ep / entree_bat.SH;
            Cecs_ep = Cecs_bois_buches1 + Cecs_bois_granules_briquettes1 + Cecs_bois_plaquettes_forestieres1 + Cecs_bois_plaquettes_industrie1 + Cecs_electricite1 * nep_conv_elec + Cecs_fioul1 + Cecs_gaz1 + Cecs_propane1 + Cecs_butane1 + Cecs_RCU1 + Cecs_charbon;
            Cecs_ep_m2_1 = Cecs_ep / entree_bat.SH;
            Cfr_ep = Cfr_electricite1 * nep_conv_elec + Cfr_rcu1;
            Cfr_ep_m2_1 = Cfr_ep / entree_bat.SH;
            // Final-energy total over heating, cooling, hot water, ventilation, lighting,
            // circulators and distribution auxiliaries; other uses are not included.
            Ctotal_ef1 = Cch1 + Cfr1 + Cecs1 + Cvent1 + Ceclairage1 + Qcirc1 + Qcirc_ecs1 + Caux_dist_ch1 + Caux_dist_ecs1;
            // Primary-energy total; ventilation, lighting and all auxiliaries carry the 1.9
            // electricity weight.
            Ctotal1 = Cch_ep + Cecs_ep + Cfr_ep + Cvent1 * nep_conv_elec + Ceclairage1 * nep_conv_elec + (Qcirc1 + Qcirc_ecs1 + Caux_dist_ch1 + Caux_dist_ecs1) * nep_conv_elec;

            #endregion

            #region autoconsommation photovoltaïque
            double C_autres_usages, Celec_totale, taux_prod_pv, part_ch, part_aux_gen_ch, part_ecs, part_aux_gen_ecs, part_fr, part_vent, part_ecl, part_aux_dist_ch, part_aux_dist_ecs, part_au, taux_charge, Tap, Celec_ac, Celec_ac_total;

            // Other electric uses are estimated from SH: 29 per unit for a house and 28.1
            // otherwise. Ventilation goes to the individual bucket for a house and to the
            // collective bucket otherwise.
            if (entree_bat.type_logement == E_type_logement.maison_individuelle)
            {
                C_autres_usages = 29 * entree_bat.SH;
                Cvent_indiv = Cvent1;
            }
            else
            {
                C_autres_usages = 28.1 * entree_bat.SH;
                Cvent_coll = Cvent1;
            }

            Ceclairage = Ceclairage1;

            // Electricity demand used for self-consumption: every electric use plus the other-uses
            // estimate. taux_prod_pv is the photovoltaic output divided by this demand.
            Celec_totale = Cch_electricite1 + Qcirc1 + Qcirc_ecs1 + Cecs_electricite1 + Cvent1 + Ceclairage1 + Caux_dist_ch1 + Caux_dist_ecs1 + C_autres_usages;
            taux_prod_pv = Ppv1 / Celec_totale;

            // Each use contributes a fixed fraction of its electricity to the load share. The
            // fractions are 2 % for heating and its circulators; 5 % for hot water, its
            // circulators and lighting; 25 % for cooling; 50 % for ventilation; 10 % for
            // distribution auxiliaries; and 45 % for other uses.
            part_ch = 0.02 * Cch_electricite1;
            part_aux_gen_ch = 0.02 * Qcirc1;
            part_ecs = 0.05 * Cecs_electricite1;
            part_aux_gen_ecs = 0.05 * Qcirc_ecs1;
            part_fr = 0.25 * Cfr_electricite1;
            part_vent = 0.5 * Cvent1;
            part_ecl = 0.05 * Ceclairage1;
            part_aux_dist_ch = 0.1 * Caux_dist_ch1;
            part_aux_dist_ecs = 0.1 * Caux_dist_ecs1;
            part_au = 0.45 * C_autres_usages;

            // taux_charge is that weighted sum divided by Celec_totale.
            taux_charge = part_ch + part_aux_gen_ch + part_ecs + part_aux_gen_ecs + part_fr + part_vent + part_ecl + part_aux_dist_ch + part_aux_dist_ecs + part_au;
            taux_charge /= Celec_totale;

            // Tap = 1 / (1 / taux_prod_pv + 1 / taux_charge). Example: 0.2 and 0.3 give 1 / (5 +
            // 3.33) = 0.12. With Ppv1 = 0, 1/0 is infinite and Tap comes out as 0; Celec_ac is
            // also set to 0 explicitly.
            Tap = 1 / taux_prod_pv + 1 / taux_charge;
            Tap = 1 / Tap;

            if (Ppv1 == 0)
            {
                Celec_ac = 0;
            }
            else
            {
                Celec_ac = Celec_totale * Tap;
            }

            // Celec_ac is shared among the uses in proportion to their parts, since taux_charge ×
            // Celec_totale equals the sum of the parts. Example: Celec_ac 120 and part_au 450 out
            // of parts totalling 900 give 60 to other uses.
            sortie_bat.Celec_ac_ch = Celec_ac * part_ch / (taux_charge * Celec_totale);
            sortie_bat.Celec_ac_aux_gen_ch = Celec_ac * part_aux_gen_ch / (taux_charge * Celec_totale);
            sortie_bat.Celec_ac_ecs = Celec_ac * part_ecs / (taux_charge * Celec_totale);
            sortie_bat.Celec_ac_aux_gen_ecs = Celec_ac * part_aux_gen_ecs / (taux_charge * Celec_totale);
            sortie_bat.Celec_ac_fr = Celec_ac * part_fr / (taux_charge * Celec_totale);
            sortie_bat.Celec_ac_vent = Celec_ac * part_vent / (taux_charge * Celec_totale);
            sortie_bat.Celec_ac_ecl = Celec_ac * part_ecl / (taux_charge * Celec_totale);
            sortie_bat.Celec_ac_aux_dist_ch = Celec_ac * part_aux_dist_ch / (taux_charge * Celec_totale);
            sortie_bat.Celec_ac_aux_dist_ecs = Celec_ac * part_aux_dist_ecs / (taux_charge * Celec_totale);
            sortie_bat.Celec_ac_au = Celec_ac * part_au / (taux_charge * Celec_totale);
            sortie_bat.Tap = Tap;
            // The auxiliary self-consumption reported here covers distribution auxiliaries only.
            sortie_bat.Celec_ac_aux = sortie_bat.Celec_ac_aux_dist_ch + sortie_bat.Celec_ac_aux_dist_ecs;
            sortie_bat.fraction_apports_gratuit = F1;

            // The other-uses share is left out because Ctotal_ef1 and Ctotal1 do not contain
            // C_autres_usages. The after-PV totals subtract self-consumption only on the counted
            // uses, with the 1.9 weight in primary energy.
            Celec_ac_total = sortie_bat.Celec_ac_ch + sortie_bat.Celec_ac_aux_gen_ch + sortie_bat.Celec_ac_aux_dist_ch + sortie_bat.Celec_ac_ecs + sortie_bat.Celec_ac_aux_gen_ecs + sortie_bat.Celec_ac_aux_dist_ecs + sortie_bat.Celec_ac_fr + sortie_bat.Celec_ac_vent + sortie_bat.Celec_ac_ecl;
            Ctotal_ef1_ap = Ctotal_ef1 - Celec_ac_total;
            Ctotal_ep1_ap = Ctotal1 - Celec_ac_total * nep_conv_elec;
            #endregion

            #region sortie indice émission carbone
            // Carbon: each electric use is taken net of its self-consumed share and multiplied by
            // its own coefficient; ventilation and the auxiliaries share one coefficient.
            carbone_total = (Cch_electricite1 - sortie_bat.Celec_ac_ch) * 0.079 + (Cfr_electricite1 - sortie_bat.Celec_ac_fr) * 0.064 + (Cecs_electricite1 - sortie_bat.Celec_ac_ecs) * 0.065 + (Ceclairage1 - sortie_bat.Celec_ac_ecl) * 0.069 + (Cvent1 - sortie_bat.Celec_ac_vent + Qcirc1 - sortie_bat.Celec_ac_aux_gen_ch + Qcirc_ecs1 - sortie_bat.Celec_ac_aux_gen_ecs + Caux_dist_ch1 - sortie_bat.Celec_ac_aux_dist_ch + Caux_dist_ecs1 - sortie_bat.Celec_ac_aux_dist_ecs) * 0.064;
            // Fuels use a fixed coefficient per carrier, RCU uses the input's heating and cooling
            // contents, and wood adds carbone_bois. The total is then expressed per unit of SH.
            carbone_total += carbone_bois + (Cch_fioul1 + Cecs_fioul1) * 0.324 + (Cch_gaz1 + Cecs_gaz1) * 0.227 + (Cch_propane1 + Cecs_propane1 + Cch_butane1 + Cecs_butane1) * 0.272 + (Cch_charbon1 + Cecs_charbon1) * 0.385 + (Cch_RCU1 + Cecs_RCU1) * entree_bat.contenu_CO2_RCU_ch + Cfr_rcu1 * entree_bat.contenu_CO2_RCU_fr;
            carbone_total /= entree_bat.SH;
            #endregion

            #region Sorties
            sortie_bat.Cch_solaire = Cch_solaire1;
            sortie_bat.Cch_appoint_elec = Cch_appoint_elec1;
            sortie_bat.Cch_bois_buches = Cch_bois_buches1;
            sortie_bat.Cch_bois_granules_briquettes = Cch_bois_granules_briquettes1;
            sortie_bat.Cch_bois_plaquettes_forestieres = Cch_bois_plaquettes_forestieres1;
            sortie_bat.Cch_bois_plaquettes_industrie = Cch_bois_plaquettes_industrie1;
            sortie_bat.Cch_electricite = Cch_electricite1;
            sortie_bat.Cch_fioul = Cch_fioul1;
            sortie_bat.Cch_gaz = Cch_gaz1;
            sortie_bat.Cch_propane = Cch_propane1;
            sortie_bat.Cch_butane = Cch_butane1;
            sortie_bat.Cch_RCU = Cch_RCU1;
            sortie_bat.Cch_charbon = Cch_charbon1;
            sortie_bat.Cch = Cch1;
            sortie_bat.Cch_ep_m2 = Cch_ep_m2_1;
            sortie_bat.Cfr_electricite = Cfr_electricite1;
            sortie_bat.Cfr_RCU = Cfr_rcu1;
            sortie_bat.Cfr = Cfr_electricite1 + Cfr_rcu1;
            sortie_bat.Cfr_ep_m2 = Cfr_ep_m2_1;
            sortie_bat.Cecs_ep_m2 = Cecs_ep_m2_1;
            sortie_bat.Cecs = Cecs1;
            sortie_bat.Cecs_bois_buches = Cecs_bois_buches1;
            sortie_bat.Cecs_bois_granules_briquettes = Cecs_bois_granules_briquettes1;
            sortie_bat.Cecs_bois_plaquettes_forestieres = Cecs_bois_plaquettes_forestieres1;
            sortie_bat.Cecs_bois_plaquettes_industrie = Cecs_bois_plaquettes_industrie1;
            sortie_bat.Cecs_electricite = Cecs_electricite1;
            sortie_bat.Cecs_fioul = Cecs_fioul1;
            sortie_bat.Cecs_gaz = Cecs_gaz1;
            sortie_bat.Cecs_propane = Cecs_propane1;
            sortie_bat.Cecs_butane = Cecs_butane1;
            sortie_bat.Cecs_RCU = Cecs_RCU1;
            sortie_bat.Cecs_charbon = Cecs_charbon1;
            sortie_bat.Qaux = Qcirc1 + Qcirc_ecs1;
            sortie_bat.Qaux_ch = Qcirc1;
            sortie_bat.Qaux_ecs = Qcirc_ecs1;
            sortie_bat.Caux_dist = Caux_dist_ch1 + Caux_dist_ecs1;
            sortie_bat.Caux_dist_ch = Caux_dist_ch1;
            sortie_bat.Caux_dist_ecs = Caux_dist_ecs1;
            sortie_bat.Ctotal = Ctotal1;
            sortie_bat.Ctotal_ef = Ctotal_ef1;
            sortie_bat.Ctotal_ef_aPV = Ctotal_ef1_ap;
            sortie_bat.Ctotal_aPV = Ctotal_ep1_ap;
            sortie_bat.Celec_ac = Celec_ac;
            sortie_bat.Ppv = Ppv1;
            // Carbon is rounded to two decimals only in the output; the field keeps full
            // precision.
            sortie_bat.carbone_total = Math.Round(carbone_total, 2);
            sortie_bat.Bch = Bch1;
            sortie_bat.Bfr = Bfr1;
            sortie_bat.Becs = Becs1;
            sortie_bat.Nadeq = N_adeq;
            // Daily volume = N_adeq × B_ecs_jour; for example, 1.975 × 56 = 110.6.
            sortie_bat.V40_ecs_journalier = N_adeq * B_ecs_jour;
            sortie_bat.Cvent = Cvent1;
            sortie_bat.Ceclairage = Ceclairage1;
            sortie_bat.apports_solaires_ch = As_ch;
            sortie_bat.apports_solaires_fr = As_fr;
            sortie_bat.apports_internes_ch = Ai_ch;
            sortie_bat.apports_internes_fr = Ai_fr;
            sortie_bat.pertes_dist_ecs_recup = pertes_dist_ecs_recup;
            sortie_bat.pertes_gen_ch_recup = pertes_gen_ch_recup;
            sortie_bat.pertes_stockage_ecs_recup = pertes_stockage_ecs_recup;

            // Monthly needs and debug values are copied for every month.
            foreach (E_mois mois in Enum.GetValues(typeof(E_mois)))
            {
                sortie_bat.Bch1_mensuel[(int)mois] = Bch1_mensuel[(int)mois];
                sortie_bat.Bfr1_mensuel[(int)mois] = Bfr1_mensuel[(int)mois];
                sortie_bat.Debug_sortie.BV_mensuel[(int)mois] = BV1_mensuel[(int)mois];
                sortie_bat.Debug_sortie.Bch_hp_mensuel[(int)mois] = Bch_hp_mensuel[(int)mois];
                sortie_bat.Debug_sortie.F_mensuel[(int)mois] = F1_mensuel[(int)mois];
            }
            #endregion

            #region detail elec ac pv
            // Per-use totals that combine the individual and collective buckets, used to split
            // self-consumption between the two.
            double Cch_elec_total = Cch_elec_coll + Cch_elec_indiv, Cecs_elec_total = Cecs_elec_coll + Cecs_elec_indiv,
                Caux_dist_ch_total = Caux_dist_coll_ch + Caux_dist_indiv_ch, Caux_dist_ecs_total = Caux_dist_coll_ecs + Caux_dist_indiv_ecs,
                Qcirc_total = Qcirc_coll + Qcirc_indiv, Qcirc_ecs_total = Qcirc_coll_ecs + Qcirc_indiv_ecs;
            // Each ratio is one side's share of its use total. Example: individual heating
            // electricity 600 and collective 400 give 0.6 and 0.4.
            double charge_elec_indiv_ch = Cch_elec_indiv / Cch_elec_total, charge_elec_indiv_ecs = Cecs_elec_indiv / Cecs_elec_total,
                charge_elec_coll_ch = Cch_elec_coll / Cch_elec_total, charge_elec_coll_ecs = Cecs_elec_coll / Cecs_elec_total,
                charge_aux_indiv_aux_dist_ch = Caux_dist_indiv_ch / Caux_dist_ch_total, charge_aux_indiv_aux_dist_ecs = Caux_dist_indiv_ecs / Caux_dist_ecs_total,
                charge_aux_coll_aux_dist_ch = Caux_dist_coll_ch / Caux_dist_ch_total, charge_aux_coll_aux_dist_ecs = Caux_dist_coll_ecs / Caux_dist_ecs_total,
                charge_aux_indiv_aux_gen_ch = Qcirc_indiv / Qcirc_total, charge_aux_indiv_aux_gen_ecs = Qcirc_indiv_ecs / Qcirc_ecs_total,
                charge_aux_coll_aux_gen_ch = Qcirc_coll / Qcirc_total, charge_aux_coll_aux_gen_ecs = Qcirc_coll_ecs / Qcirc_ecs_total;

            // A zero total would make both ratios 0/0 = NaN, so they are set to 0 instead.
            if (Cch_elec_total == 0)
            {
                charge_elec_indiv_ch = 0;
                charge_elec_coll_ch = 0;
            }
            if (Cecs_elec_total == 0)
            {
                charge_elec_indiv_ecs = 0;
                charge_elec_coll_ecs = 0;
            }
            if (Caux_dist_ch_total == 0)
            {
                charge_aux_indiv_aux_dist_ch = 0;
                charge_aux_coll_aux_dist_ch = 0;
            }
            if (Caux_dist_ecs_total == 0)
            {
                charge_aux_indiv_aux_dist_ecs = 0;
                charge_aux_coll_aux_dist_ecs = 0;
            }
            if (Qcirc_total == 0)
            {
                charge_aux_indiv_aux_gen_ch = 0;
                charge_aux_coll_aux_gen_ch = 0;
            }
            if (Qcirc_ecs_total == 0)
            {
                charge_aux_indiv_aux_gen_ecs = 0;
                charge_aux_coll_aux_gen_ecs = 0;
            }

            // The shares become amounts of self-consumed electricity. Continuing the example,
            // Celec_ac_ch 50 gives 30 individual and 20 collective.
            charge_elec_indiv_ch *= sortie_bat.Celec_ac_ch;
            charge_elec_indiv_ecs *= sortie_bat.Celec_ac_ecs;
            charge_elec_coll_ch *= sortie_bat.Celec_ac_ch;
            charge_elec_coll_ecs *= sortie_bat.Celec_ac_ecs;
            charge_aux_indiv_aux_dist_ch *= sortie_bat.Celec_ac_aux_dist_ch;
            charge_aux_indiv_aux_dist_ecs *= sortie_bat.Celec_ac_aux_dist_ecs;
            charge_aux_coll_aux_dist_ch *= sortie_bat.Celec_ac_aux_dist_ch;
            charge_aux_coll_aux_dist_ecs *= sortie_bat.Celec_ac_aux_dist_ecs;
            charge_aux_indiv_aux_gen_ch *= sortie_bat.Celec_ac_aux_gen_ch;
            charge_aux_indiv_aux_gen_ecs *= sortie_bat.Celec_ac_aux_gen_ecs;
            charge_aux_coll_aux_gen_ch *= sortie_bat.Celec_ac_aux_gen_ch;
            charge_aux_coll_aux_gen_ecs *= sortie_bat.Celec_ac_aux_gen_ecs;

            // calc_cout receives the net consumption per bucket (electric buckets minus their
            // self-consumed share), plus Nb_logement, SH_batiment and SH. The consumption
            // arguments are all double, so swapping two of them would still compile.
            calc_cout.Calcul(Cch_fioul, Cch_RCU, Cch_propane, Cch_butane, Cch_charbon, Cch_bois_glp, Cch_bois_autres, Cch_gaz_coll, Cch_gaz_indiv,
                Cch_elec_coll - charge_elec_coll_ch, Cch_elec_indiv - charge_elec_indiv_ch,
                Cecs_fioul, Cecs_RCU, Cecs_charbon, Cecs_propane, Cecs_butane, Cecs_bois_glp, Cecs_bois_autres, Cecs_gaz_coll, Cecs_gaz_indiv,
                Cecs_elec_coll - charge_elec_coll_ecs, Cfr_elec_coll, Ceclairage, Cvent_coll,
                Caux_dist_coll_ch - charge_aux_coll_aux_dist_ch, Qcirc_coll - charge_aux_coll_aux_gen_ch, Caux_dist_coll_ecs - charge_aux_coll_aux_dist_ecs, Qcirc_coll_ecs - charge_aux_coll_aux_gen_ecs,
                Cecs_elec_indiv - charge_elec_indiv_ecs, Cfr_elec_indiv, Cfr_rcu, Cvent_indiv,
                Caux_dist_indiv_ch - charge_aux_indiv_aux_dist_ch, Qcirc_indiv - charge_aux_indiv_aux_gen_ch, Caux_dist_indiv_ecs - charge_aux_indiv_aux_dist_ecs, Qcirc_indiv_ecs - charge_aux_indiv_aux_gen_ecs,
                entree_bat.Nb_logement, entree_bat.SH_batiment, entree_bat.SH);

            // Costs are rounded to whole units. Auxiliary costs add the individual and collective
            // parts, and the cooling and ventilation costs use only the individual fields.
            sortie_bat.Cout_sortie = new Sortie_cout
            {
                cout_bois_autres_ch = Math.Round(calc_cout.cout_bois_autres_ch,0),
                cout_bois_autres_ecs = Math.Round(calc_cout.cout_bois_autres_ecs, 0),
                cout_bois_granules_briquettes_ch = Math.Round(calc_cout.cout_bois_granules_briquettes_ch, 0),
                cout_bois_granules_briquettes_ecs = Math.Round(calc_cout.cout_bois_granules_briquettes_ecs, 0),
                cout_butane_ch = Math.Round(calc_cout.cout_butane_ch, 0),
                cout_butane_ecs = Math.Round(calc_cout.cout_butane_ecs, 0),
                cout_charbon_ch = Math.Round(calc_cout.cout_charbon_ch, 0),
                cout_charbon_ecs = Math.Round(calc_cout.cout_charbon_ecs, 0),
                cout_elec_au = Math.Round(calc_cout.cout_elec_au, 0),
                cout_elec_ecl = Math.Round(calc_cout.cout_elec_ecl, 0),
                cout_elec_coll_ch = Math.Round(calc_cout.cout_elec_coll_ch, 0),
                cout_elec_coll_ecs = Math.Round(calc_cout.cout_elec_coll_ecs, 0),
                cout_elec_aux_dist_ch = Math.Round(calc_cout.cout_elec_indiv_aux_dist_ch + calc_cout.cout_elec_coll_aux_dist_ch, 0),
                cout_elec_aux_gen_ch = Math.Round(calc_cout.cout_elec_indiv_aux_gen_ch + calc_cout.cout_elec_coll_aux_gen_ch, 0),
                cout_elec_aux_dist_ecs = Math.Round(calc_cout.cout_elec_indiv_aux_dist_ecs + calc_cout.cout_elec_coll_aux_dist_ecs, 0),
                cout_elec_aux_gen_ecs = Math.Round(calc_cout.cout_elec_indiv_aux_gen_ecs + calc_cout.cout_elec_coll_aux_gen_ecs, 0),
                cout_elec_indiv_ch = Math.Round(calc_cout.cout_elec_indiv_ch, 0),
                cout_elec_indiv_ecs = Math.Round(calc_cout.cout_elec_indiv_ecs, 0),
                cout_elec_fr = Math.Round(calc_cout.cout_elec_indiv_fr, 0),
                cout_elec_vent = Math.Round(calc_cout.cout_elec_indiv_vent, 0),
                cout_fioul_ch = Math.Round(calc_cout.cout_fioul_ch, 0),
                cout_fioul_ecs = Math.Round(calc_cout.cout_fioul_ecs, 0),
                cout_gaz_coll_ch = Math.Round(calc_cout.cout_gaz_coll_ch, 0),
                cout_gaz_coll_ecs = Math.Round(calc_cout.cout_gaz_coll_ecs, 0),
                cout_gaz_indiv_ch = Math.Round(calc_cout.cout_gaz_indiv_ch, 0),
                cout_gaz_indiv_ecs = Math.Round(calc_cout.cout_gaz_indiv_ecs, 0),
                cout_propane_ch = Math.Round(calc_cout.cout_propane_ch, 0),
                cout_propane_ecs = Math.Round(calc_cout.cout_propane_ecs, 0),
                cout_rcu_ch = Math.Round(calc_cout.cout_rcu_ch, 0),
                cout_rcu_ecs = Math.Round(calc_cout.cout_rcu_ecs, 0),
                cout_total = Math.Round(calc_cout.cout_total, 0)
                };
            #endregion
            return sortie_bat;
        }

        /// <summary>
        /// The step order carries the data. Weather and setpoints come first, then fresh arrays and
        /// the hot-water need, since heating and cooling gains need N_adeq. Next come hot-water
        /// consumption, the heating need, and heating consumption, which needs GV1 for CTchx.
        /// Cooling runs only when the building is air-conditioned. Then come ventilation, lighting,
        /// circulators (which need Nbre_gen), auxiliaries (which need N_ref_annuel) and
        /// photovoltaic output.
        /// </summary>
        private void Run()
        {
            Initialisation_meteo();
            Initialisation_resultats_mensuel();
            Calcul_Becs();
            Calcul_Cecs();
            Calcul_Bch();
            Calcul_Cch();

            // When the building is not air-conditioned, the cooling steps are skipped. Bfr1 then
            // keeps its previous value (zero on a fresh instance), while Bfr1_mensuel is freshly
            // zeroed.
            if (entree_bat.Is_bat_climatise == DPE_Oui_Non.oui)
            {
                Calcul_Bfr();
                Calcul_Cfr();
            }
            Calcul_Cventilation();
            Calcul_Ceclairage();
            Calcul_Circulateur();
            Calcul_Cauxiliaires();
            Calcul_ProdPV();
        }
        /// <summary>
        /// For each month, every installation's result for the zone's monthly value, times 1000, is
        /// added into Ppv_mensuel. Ppv_mensuel starts at zero after
        /// Initialisation_resultats_mensuel, and Ppv1 divides the 1000 back out. Example: two
        /// installations giving 0.1 and 0.05 in a month add 150 to Ppv_mensuel and 0.15 to Ppv1.
        /// </summary>
        private void Calcul_ProdPV()
        {
            Ppv1 = 0;
            foreach (E_mois mois in Enum.GetValues(typeof(E_mois)))
            {
                for (int i = 0; i < entree_bat.installation_collection_PV.Count; i++)
                {
                    Ppv_mensuel[(int)mois] += installation_collection_PV[i].calcul(Meteo.meteo_tab_Epv[(int)mois, (int)entree_bat.zone_climatique]) * 1000;
                }
                Ppv1 += Ppv_mensuel[(int)mois] / 1000;
            }
        }
        #endregion

        #region methodes locales

        /// <summary>
        /// Monthly free-gain fraction: X = (Ai + As) / (GV × DH_ref), alpha comes from the inertia
        /// class, and the result is (X − X^alpha) / (1 − X^alpha). Example: X 0.5 with alpha 2.5
        /// gives X^alpha ≈ 0.177 and F ≈ 0.393. At X = 1 the quotient is 0/0 and gives NaN. The
        /// method also writes X, alpha and Rrp, adds to As_ch and Ai_ch, and throws
        /// ArgumentException for a negative Sse.
        /// </summary>
        private double F(E_mois mois)
        {
            // DOC ESPCE v2.3 p60

            double A1;

            A1 = GV1_mensuel[(int)mois] * DH_ref[(int)mois];

            if (entree_bat.enveloppe.Sse_mensuel[(int)mois] < 0)
            {
                throw (new ArgumentException("Le paramètre doit avoir une valeur supérieure ou égale à 0", "Sse"));
            }
            X = (Ai_mensuel[(int)mois] + As_mensuel[(int)mois]) / A1;

            As_ch += As_mensuel[(int)mois];
            Ai_ch += Ai_mensuel[(int)mois];

            // Inertia sets alpha: 3.6 for heavy or very heavy, 2.9 for medium, and 2.5 for
            // anything else.
            if (entree_bat.enveloppe.inertie == E_Inertie.Inertie_lourde_ou_très_lourde)
            {
                alpha = 3.6;
            }
            else if (entree_bat.enveloppe.inertie == E_Inertie.Inertie_moyenne)
            {
                alpha = 2.9;
            }
            else
            {
                alpha = 2.5;
            }

            double A4 = Math.Pow(X, alpha);
            double B4 = Math.Pow(X, alpha - 1);
            // Rrp = (1 − alpha · X^(alpha−1) + (alpha − 1) · X^alpha) / (1 − X^alpha)². It is
            // stored in the field and not returned.
            Rrp = (1 - A4) * (1 - A4);
            Rrp = ((1 - alpha * B4) + ((alpha - 1) * A4)) / Rrp;

            return (X - A4) / (1 - A4);
        }
        #endregion

        #region sous calculs
        /// <summary>
        /// Prepares load fractions for the heating generators. It counts the generators, flags
        /// those whose name was already seen, and sums Cdimref from nominal power over design
        /// losses. It then scales each generator's load points by Cdimref. For a dependent pair of
        /// generators, it splits the load either by priority cascade or in proportion to power. It
        /// throws ArgumentException for an installation without generators and, in the cascade, for
        /// a generator whose Rpn is not positive.
        /// </summary>
        private void CTchx()
        {
            Cdimref = 0;
            Nbre_gen = 0;
            double T_base = Meteo.T_base(entree_bat.zone_climatique, entree_bat.altitude);
            Name_gen = new string[99];
            // k is one more than the number of generators processed so far. Each name is compared
            // against slots 0 to k−1, and a new name is stored in slot k−1. After 99 generators, a
            // 100th with a new name indexes past the array and throws IndexOutOfRangeException.
            int k = 1;
            for (int i = 0; i < 99; i++)
            {
                Name_gen[i] = "";
            }

            //détection des générateurs multiples dans le chauffage
            for (int i = 0; i < entree_bat.installation_collection.Count; i++)
            {
                // An installation with no generator stops the calculation.
                if (entree_bat.installation_collection[i].generateur_collection.Count <= 0)
                {
                    throw (new ArgumentException("L'installation " + i.ToString() + " ne contient pas de générateur.", "installation_collection[a].generateur_collection"));
                }
                installation_collection[i].Nbre_gen = installation_collection[i].generateur_collection.Count;

                Nbre_gen += installation_collection[i].Nbre_gen;

                for (int j = 0; j < installation_collection[i].Nbre_gen; j++)
                {
                    for (int m = 0; m < k; m++)
                    {

                        if (installation_collection[i].generateur_collection[j].nom != Name_gen[m])
                        {
                            installation_collection[i].generateur_collection[j].multi_inst = false;
                        }
                        else
                        {
                            installation_collection[i].generateur_collection[j].multi_inst = true;
                            break;
                        }

                        if (m == k - 1)
                        {
                            Name_gen[m] = installation_collection[i].generateur_collection[j].nom;
                        }
                    }
                    k += 1;

                    // In effect, a generator counts toward Cdimref unless it is a chaudière,
                    // chaudière_bois, générateur_air_chaud_standard or radiateurs_gaz whose name
                    // was already seen. Each counted generator adds Pn × Rdim × 1000 / (GV1 ×
                    // (T_cons_ch − T_base)), with Pn read from the input. Example: Pn 10, Rdim 1,
                    // GV1 250, setpoint 19 and T_base −7 give 10 000 / 6500 ≈ 1.54.
                    if (((installation_collection[i].generateur_collection[j].type != E_type_generateur.chaudière) && (installation_collection[i].generateur_collection[j].type != E_type_generateur.chaudière_bois) && (installation_collection[i].generateur_collection[j].type != E_type_generateur.générateur_air_chaud_standard) && (installation_collection[i].generateur_collection[j].type != E_type_generateur.radiateurs_gaz)) || ((installation_collection[i].generateur_collection[j].type != E_type_generateur.hybride) && (installation_collection[i].generateur_collection[j].multi_inst == false)))
                    {
                        Cdimref += entree_bat.installation_collection[i].generateur_collection[j].Pn * entree_bat.installation_collection[i].Rdim * 1000 / (GV1 * (T_cons_ch - T_base));
                    }
                }
            }

            for (int h = 0; h < installation_collection.Count; h++)
            {
                for (int i = 0; i < installation_collection[h].Nbre_gen; i++)
                {
                    // Load points 5, 15, …, 85 are divided by Cdimref and capped at 1, and a
                    // console message is written when the cap applies. Point 95 is copied without
                    // scaling. Example: Tchx 0.6 with Cdimref 1.5 gives 0.4.
                    for (int j = 5; j < 91; j += 10)
                    {
                        installation_collection[h].generateur_collection[i].Tchx_dim[j] = Math.Min(installation_collection[h].generateur_collection[i].Tchx[j] / Cdimref, 1);
                        if (installation_collection[h].generateur_collection[i].Tchx[j] / Cdimref > 1)
                        {
                            Console.WriteLine("L'installation" + installation_collection[h].nom + "est sous-dimensionnée.");
                        }
                    }
                    installation_collection[h].generateur_collection[i].Tchx_dim[95] = (installation_collection[h].generateur_collection[i].Tchx[95]);
                }
            }

            for (int h = 0; h < installation_collection.Count; h++)
            {

                // The condition reduces to: no dependence, exactly one generator, or more than
                // two. Only a dependent pair of generators reaches the split branch.
                if (!installation_collection[h].gen_dependance || (installation_collection[h].Nbre_gen == 1) || ((installation_collection[h].Nbre_gen > 2) || ((installation_collection[h].id != id_installation.installation_9) && (installation_collection[h].Nbre_gen > 2))))
                {
                    for (int i = 0; i < installation_collection[h].Nbre_gen; i++)
                    {
                        for (int j = 0; j < 96; j += 5)
                        {

                            // Single path: every fifth load point from 0 to 95 is copied to the
                            // final arrays, and the generator carries its whole share
                            // (Part_Efchauf 1).
                            installation_collection[h].generateur_collection[i].Part_Efchauf = 1;
                            installation_collection[h].generateur_collection[i].Tchx_final[j] = installation_collection[h].generateur_collection[i].Tchx_dim[j];
                            installation_collection[h].generateur_collection[i].coeff_pondx_final[j] = installation_collection[h].generateur_collection[i].coeff_pondx[j];

                        }
                    }
                }
                else
                {
                    // Prel is each generator's share of the pair's total Pn; Pn values of 20 and
                    // 10 give 0.667 and 0.333.
                    installation_collection[h].generateur_collection[0].Prel = installation_collection[h].generateur_collection[0].Pn / (installation_collection[h].generateur_collection[0].Pn + installation_collection[h].generateur_collection[1].Pn);
                    installation_collection[h].generateur_collection[1].Prel = installation_collection[h].generateur_collection[1].Pn / (installation_collection[h].generateur_collection[0].Pn + installation_collection[h].generateur_collection[1].Pn);

                    // With priority 1, generator 0 takes as much load as its share allows, and
                    // generator 1 takes the remainder up to its share. With both Tchx_dim at 0.5
                    // and shares of 0.667 and 0.333, this gives 0.5 and 0. Otherwise each
                    // generator takes its share of its own load, which gives 0.333 and 0.167.
                    if (installation_collection[h].cascade_priorite == 1)
                    {
                        if (installation_collection[h].generateur_collection[0].Rpn <= 0)
                        {
                            throw (new ArgumentException("Le générateur" + 0.ToString() + "de l'installation" + 0.ToString() + "doit avoir un rendement à charge nominale compris entre 0 et 100%.", "installation_collection[0].generateur_collection[0].Rpn"));
                        }
                        if (installation_collection[h].generateur_collection[1].Rpn <= 0)
                        {
                            throw (new ArgumentException("Le générateur" + 1.ToString() + "de l'installation" + 0.ToString() + "doit avoir un rendement à charge nominale compris entre 0 et 100%.", "installation_collection[0].generateur_collection[1].Rpn"));
                        }

                        for (int j = 5; j < 96; j += 10)
                        {
                            installation_collection[h].generateur_collection[0].CTchx_dim[j] = Math.Min(installation_collection[h].generateur_collection[0].Prel, installation_collection[h].generateur_collection[0].Tchx_dim[j]);
                            installation_collection[h].generateur_collection[1].CTchx_dim[j] = Math.Min(installation_collection[h].generateur_collection[1].Prel, installation_collection[h].generateur_collection[1].Tchx_dim[j] - installation_collection[h].generateur_collection[0].CTchx_dim[j]);
                        }
                    }
                    else
                    {
                        for (int j = 5; j < 96; j += 10)
                        {
                            installation_collection[h].generateur_collection[0].CTchx_dim[j] = installation_collection[h].generateur_collection[0].Prel * installation_collection[h].generateur_collection[0].Tchx_dim[j];
                            installation_collection[h].generateur_collection[1].CTchx_dim[j] = installation_collection[h].generateur_collection[1].Prel * installation_collection[h].generateur_collection[1].Tchx_dim[j];
                        }

                    }
                    for (int j = 5; j < 96; j += 10)
                    {
                        // Final load of each generator relative to its own share, capped at 1; in
                        // the cascade example, generator 0 gets 0.5 / 0.667 = 0.75.
                        installation_collection[h].generateur_collection[0].Tchx_final[j] = Math.Min(1, installation_collection[h].generateur_collection[0].CTchx_dim[j] / installation_collection[h].generateur_collection[0].Prel);
                        installation_collection[h].generateur_collection[1].Tchx_final[j] = Math.Min(1, installation_collection[h].generateur_collection[1].CTchx_dim[j] / installation_collection[h].generateur_collection[1].Prel);
                    }
                    installation_collection[h].generateur_collection[0].Part_Efchauf = 0;
                    installation_collection[h].generateur_collection[1].Part_Efchauf = 0;
                    // Part_Efchauf sums, over the load points, coeff_pondx times the part of the
                    // load the generator carries (CTchx_dim / Tchx_dim).
                    for (int j = 5; j < 96; j += 10)
                    {
                        installation_collection[h].generateur_collection[0].Part_Efchauf = installation_collection[h].generateur_collection[0].Part_Efchauf + installation_collection[h].generateur_collection[0].CTchx_dim[j] * installation_collection[h].generateur_collection[0].coeff_pondx[j] / installation_collection[h].generateur_collection[0].Tchx_dim[j];
                        installation_collection[h].generateur_collection[1].Part_Efchauf = installation_collection[h].generateur_collection[1].Part_Efchauf + installation_collection[h].generateur_collection[1].CTchx_dim[j] * installation_collection[h].generateur_collection[1].coeff_pondx[j] / installation_collection[h].generateur_collection[1].Tchx_dim[j];
                    }
                    // coeff_pondx_final renormalises those terms by Part_Efchauf so that they sum
                    // to 1. A generator with no share gets zeros, which avoids a division by zero.
                    for (int j = 5; j < 96; j += 10)
                    {
                        if (installation_collection[h].generateur_collection[0].Part_Efchauf == 0)
                        {
                            installation_collection[h].generateur_collection[0].coeff_pondx_final[j] = 0;
                        }
                        else
                        {
                            installation_collection[h].generateur_collection[0].coeff_pondx_final[j] = installation_collection[h].generateur_collection[0].CTchx_dim[j] * installation_collection[h].generateur_collection[0].coeff_pondx[j] / installation_collection[h].generateur_collection[0].Tchx_dim[j] / installation_collection[h].generateur_collection[0].Part_Efchauf;
                        }

                        if (installation_collection[h].generateur_collection[1].Part_Efchauf == 0)
                        {
                            installation_collection[h].generateur_collection[1].coeff_pondx_final[j] = 0;
                        }
                        else
                        {
                            installation_collection[h].generateur_collection[1].coeff_pondx_final[j] = installation_collection[h].generateur_collection[1].CTchx_dim[j] * installation_collection[h].generateur_collection[1].coeff_pondx[j] / installation_collection[h].generateur_collection[1].Tchx_dim[j] / installation_collection[h].generateur_collection[1].Part_Efchauf;
                        }

                    }
                }

            }
        }

        /// <summary>
        /// Hot-water consumption for one installation, from generator 0 only. Monthly consumption =
        /// Becs_m × Ratio × (1 − Fecs1) × Iecs1 / Rdim; it is summed into the generator's annual
        /// value divided by 1000 and, times Rdim, into the building's monthly array. The solar part
        /// uses Fecs1 instead of 1 − Fecs1. Example: Becs_m 100 000, Ratio 1, Fecs1 0.3, Iecs1 1.2
        /// and Rdim 1 give 84 000 consumption and 36 000 solar.
        /// </summary>
        private void Calcul_Cecs_installation_2(int i)
        {
            installation_collection_ECS[i].generateur_collection[0].Cecs1 = 0;
            installation_collection_ECS[i].Prodecs_solaire1 = 0;
            foreach (E_mois mois in Enum.GetValues(typeof(E_mois)))
            {
                installation_collection_ECS[i].generateur_collection[0].Cecs1_mensuel[(int)mois] = (Becs1_mensuel[(int)mois] * installation_collection_ECS[i].Ratio * (1 - installation_collection_ECS[i].Fecs1) * installation_collection_ECS[i].generateur_collection[0].Iecs1 / installation_collection_ECS[i].Rdim);
                installation_collection_ECS[i].generateur_collection[0].Cecs1 += installation_collection_ECS[i].generateur_collection[0].Cecs1_mensuel[(int)mois] / 1000;
                Cecs1_mensuel[(int)mois] += (installation_collection_ECS[i].generateur_collection[0].Cecs1_mensuel[(int)mois]) * installation_collection_ECS[i].Rdim;
                Cecs1 += Cecs1_mensuel[(int)mois] / 1000;
                installation_collection_ECS[i].Prodecs_solaire1 += Becs1_mensuel[(int)mois] * installation_collection_ECS[i].Ratio * installation_collection_ECS[i].Fecs1 * installation_collection_ECS[i].generateur_collection[0].Iecs1 / installation_collection_ECS[i].Rdim;
            }
        }
        #endregion
    }
}

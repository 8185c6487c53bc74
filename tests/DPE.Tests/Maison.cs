/*
 * Creer returns a new batiment on each call, so each test can change its copy without affecting
 * other tests. A test that needs a second, separate installation calls Creer again rather than
 * copying one. The house has one heating installation and one hot-water installation, and every
 * surface is set to 100 m². The assembly attribute applies to every test class in the assembly,
 * not only to this file.
 */
using DPE.DataClasses;
using Xunit;

// The engine keeps its weather and efficiency tables in static fields: two calculations must not
// run at the same time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DPE.Tests
{
    /// <summary>
    /// The house of the tests: 100 m² in H1a below 400 m, a gas condensing boiler on radiators
    /// (installation_1) and an electric hot-water tank.
    /// </summary>
    internal static class Maison
    {
        /// <summary>
        /// Tests that change SH must also change the emitter and ECS surfaces, as the collective
        /// building test does, or the inputs stop matching.
        /// </summary>
        internal static batiment Creer()
        {
            // Sse is given as twelve space-separated numbers in a single string.
            batiment maison = new batiment()
            {
                nom = "Maison",
                zone_climatique = E_zone_climatique.H1a,
                altitude = E_altitude.Alt_0_400m,
                annee_construction = 1975,
                Is_bat_ancien = DPE_Oui_Non.non,
                Is_bat_climatise = DPE_Oui_Non.non,
                type_logement = E_type_logement.maison_individuelle,
                Nb_logement = 1,
                SH = 100,
                SH_batiment = 100,
                enveloppe = new enveloppe()
                {
                    hsp = 2.5,
                    dp_mur = 60,
                    dp_plafond = 40,
                    dp_plancher = 30,
                    dp_baies = 35,
                    dp_portes = 5,
                    dp_PT = 15,
                    inertie = E_Inertie.Inertie_moyenne,
                    Sse = "2 3 5 6 7 7 7 7 6 4 2 2",
                },
                ventilation = new ventilation()
                {
                    annee_installation = 1990,
                    type_vent = E_type_ventilation.VMC_SF_Auto_réglable_de_1982_à_2000,
                    type_VMC = E_type_VMC.SF,
                    Q4Pa_conv = 1.7,
                    Exposition_facades = E_type_exposition_facade.Plusieurs_facades_exposees,
                    Surface_deperditive_horsPB = 200,
                },
            };

            // installation_1 is the layout that other tests replace with installation_4,
            // installation_7 or installation_11 when they add a second generator.
            installation chauffage = new installation()
            {
                nom = "Chauffage",
                id = id_installation.installation_1,
                Nb_niveau = 1,
                Rdim = 1,
                Is_individuel = DPE_Oui_Non.oui,
            };
            // The boiler is declared Chauffage_seul, so it serves heating only; hot water comes
            // from the separate ECS installation.
            chauffage.generateur_collection.Add(new generateur()
            {
                nom = "Chaudiere gaz",
                Is_volume_chauffee = DPE_Oui_Non.oui,
                annee_installation = 2018,
                type = E_type_generateur.chaudière,
                energie = energie_generateur.gaz,
                Fonctionnement_ecs = Id_fou_gen.Chauffage_seul,
                type_combustion = combustion.condensation,
                Is_valeur_par_defaut_performance = DPE_Oui_Non.oui,
                Is_veilleuse = DPE_Oui_Non.non,
                Pn = 24,
                regulation = true,
                ventouse = true,
            });
            // Several tests rescale this emitter's Sh_chauffee together with SH, because it sets
            // the surface this installation heats.
            chauffage.emetteur_collection.Add(new emetteur()
            {
                nom = "Radiateurs",
                annee_installation = 2018,
                Sh_chauffee = 100,
                type_emetteur = E_type_emetteur.Emetteur_principal,
                Is_individuel = DPE_Oui_Non.oui,
                type_installation_chauffage = E_type_chauffage.chauffage_centralisé,
                Is_regulation_par_piece = DPE_Oui_Non.oui,
                Equipement_intermittence = E_eqpt_intermittence.central_avec_min_temperature,
                type_emetteur_chauffage = E_type_emetteur_chauffage.Radiateur,
                type_regulation_chauffage = E_type_regulation_chauffage.Radiateur_eau_chaude_avec_robinet_thermostatique,
                type_distribution_chauffage = E_type_distribution_chauffage.Réseau_individuel_eau_chaude_HT_sup_65C,
                Is_distribution_chauffage_isole = DPE_Oui_Non.oui,
                Is_distribution_monotube = DPE_Oui_Non.non,
            });
            // Heating is added first, so tests reach it as installation_collection[0].
            maison.installation_collection.Add(chauffage);

            // Unlike the heating installation, this one assigns a new Generateur_collection in its
            // initialiser before the resistance is added to it.
            installation_ECS ecs = new installation_ECS()
            {
                nom = "Ballon electrique",
                Rdim = 1,
                annee = 2010,
                Sh_ecs = 100,
                Nb_niveau = 1,
                Is_individuelle = DPE_Oui_Non.oui,
                generateur_collection = new Generateur_collection(),
                Is_solaire = DPE_Oui_Non.non,
                Is_piece_alimentee_contigue = DPE_Oui_Non.oui,
                Is_volume_chauffee = DPE_Oui_Non.oui,
                type_production_ECS = E_type_prod_Ecs.accumulée,
                type_production = E_type_production.electrique_classique,
                Vs = 200,
                type_ballon_elec = E_type_ballon_electrique.chauffe_eau_vertical_classeB_ou_2etoiles,
            };
            // The resistance is declared ECS_seul, so it serves hot water only.
            ecs.generateur_collection.Add(new generateur()
            {
                nom = "Resistance",
                Is_volume_chauffee = DPE_Oui_Non.oui,
                annee_installation = 2010,
                type = E_type_generateur.EJ_direct,
                energie = energie_generateur.electricité,
                Fonctionnement_ecs = Id_fou_gen.ECS_seul,
                Pn = 2.2,
            });
            maison.installation_collection_ECS.Add(ecs);
            // Tests that change type_logement to collective must also set Nb_logement, which stays
            // 1 here.
            return maison;
        }
    }
}

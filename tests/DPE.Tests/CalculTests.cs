/*
 * Each test builds the test house through Maison.Creer, changes one part of it, calls
 * APIFacade.Run and checks sortie_projet and sortie_projet_depensier. Most checks compare against
 * a value worked out by hand from the inputs, or against an earlier Run of the same facade before
 * a change. That only works if a later Run replaces the outputs of the earlier one. Only the first
 * test sets Output_path to a temporary folder and calls writeSortie; the others stay in memory.
 */
using System;
using System.IO;
using DPE.DataClasses;
using Xunit;

namespace DPE.Tests
{
    public class CalculTests
    {
        /// <summary>
        /// double.IsFinite rejects NaN and both infinities, and the sign test then rejects zero and
        /// negatives, so an empty result fails as well as an overflowing one.
        /// </summary>
        private static bool Positif(double valeur)
        {
            return double.IsFinite(valeur) && valeur > 0;
        }

        [Fact]
        public void Run_calcule_les_deux_occupations_de_la_maison()
        {
            // The folder path ends with a separator because Output_path is joined to file names by
            // plain concatenation, as the read of sortie.xml below shows.
            APIFacade api = new APIFacade() { projet = Maison.Creer(), Output_path = Directory.CreateTempSubdirectory().FullName + Path.DirectorySeparatorChar };

            api.Run();
            // writeSortie must follow Run so that sortie.xml holds the results just computed.
            api.writeSortie();

            Sortie_batiment conventionnel = api.sortie_projet;
            Assert.True(Positif(conventionnel.Bch) && Positif(conventionnel.Cch) && Positif(conventionnel.Cecs));
            Assert.True(Positif(conventionnel.Cvent) && Positif(conventionnel.Qaux) && Positif(conventionnel.Caux_dist));
            Assert.True(Positif(conventionnel.Cout_sortie.cout_total) && Positif(conventionnel.carbone_total));
            // Ceclairage must equal 0.9 × 1.4 × 1500 × 100 / 1000 = 189 to nine decimals.
            Assert.Equal(0.9 * 1.4 * 1500 * 100 / 1000, conventionnel.Ceclairage, 9);
            // Besides comparing the needs, this fails if both outputs were the same object, since
            // Bch > Bch is false.
            Assert.True(api.sortie_projet_depensier.Bch > conventionnel.Bch);
            string sortie = File.ReadAllText(api.Output_path + "sortie.xml");
            // A non-finite number written into the XML text shows up as NaN, INF or -INF, and
            // these two checks cover all three spellings.
            Assert.DoesNotContain("NaN", sortie);
            Assert.DoesNotContain("INF", sortie);
        }

        [Fact]
        public void Les_circulateurs_du_scenario_depensier_suivent_son_besoin()
        {
            // No Output_path is set because this test reads only the in-memory outputs.
            APIFacade api = new APIFacade() { projet = Maison.Creer() };

            api.Run();

            // One generator without solar share: its circulator energy is proportional to Bch.
            Sortie_batiment conventionnel = api.sortie_projet, depensier = api.sortie_projet_depensier;
            // For example, if the dépensier Bch is 1.3 times the conventional one, Qaux_ch must
            // also be 1.3 times larger; any fixed part in Qaux_ch would break the nine-decimal
            // match.
            Assert.Equal(depensier.Bch / conventionnel.Bch, depensier.Qaux_ch / conventionnel.Qaux_ch, 9);
        }

        [Fact]
        public void Un_batiment_ancien_prend_la_table_meteo_ancienne()
        {
            APIFacade api = new APIFacade() { projet = Maison.Creer() };
            api.Run();
            double Bch = api.sortie_projet.Bch;

            // The same facade is run again with only Is_bat_ancien changed, so a different Bch can
            // only come from the other weather table.
            api.projet.Is_bat_ancien = DPE_Oui_Non.oui;
            api.Run();

            Assert.True(Positif(api.sortie_projet.Bch));
            Assert.NotEqual(Bch, api.sortie_projet.Bch);
        }

        [Fact]
        public void La_meteo_refuse_une_altitude_ou_une_anciennete_sans_donnees()
        {
            APIFacade api = new APIFacade() { projet = Maison.Creer() };
            api.projet.altitude = E_altitude.Alt_superieur_800m;
            // For H1a, Alt_superieur_800m is refused; the expected ParamName is the two field
            // paths joined with no separator, and it must match exactly.
            Assert.Equal("batiment.zone_climatiquebatiment.altitude", Assert.Throws<ArgumentException>(() => api.Run()).ParamName);

            // Altitude is set back first so that the next throw can only come from Is_bat_ancien,
            // whose sans_objet value is neither oui nor non.
            api.projet.altitude = E_altitude.Alt_0_400m;
            api.projet.Is_bat_ancien = DPE_Oui_Non.sans_objet;
            Assert.Equal("batiment.Is_bat_ancien", Assert.Throws<ArgumentException>(() => api.Run()).ParamName);
        }

        [Fact]
        public void T_base_depend_de_la_zone_et_de_l_altitude()
        {
            // T_base is called on a bare meteo, with no building and no Run.
            meteo Meteo = new meteo();

            Assert.Equal(-11.5, Meteo.T_base(E_zone_climatique.H1b, E_altitude.Alt_400_800m));
            Assert.Equal(-6.5, Meteo.T_base(E_zone_climatique.H2c, E_altitude.Alt_0_400m));
            Assert.Equal(-7.5, Meteo.T_base(E_zone_climatique.H3, E_altitude.Alt_superieur_800m));
        }

        [Fact]
        public void Un_immeuble_collectif_compte_ses_occupants_par_logement()
        {
            // Every surface the house sets to 100 m² is raised to 1400 together, so the emitter
            // and ECS surfaces keep matching the building.
            APIFacade api = new APIFacade() { projet = Maison.Creer() };
            api.projet.type_logement = E_type_logement.immeuble_collectif;
            api.projet.SH = 1400;
            api.projet.SH_batiment = 1400;
            api.projet.Nb_logement = 20;
            api.projet.installation_collection[0].emetteur_collection[0].Sh_chauffee = 1400;
            api.projet.installation_collection_ECS[0].Sh_ecs = 1400;

            // With these inputs Nadeq works out to 20 × (1.75 + 0.3 × 0.7) = 20 × 1.96 = 39.2.
            api.Run();

            // 70 m² per dwelling: 0.035 × 70 = 2.45 people, of which 30 % above 1.75 count.
            Assert.Equal(20 * (1.75 + 0.3 * (2.45 - 1.75)), api.sortie_projet.Nadeq, 9);
            Assert.True(Positif(api.sortie_projet.Cch) && Positif(api.sortie_projet.Cecs) && Positif(api.sortie_projet.Ctotal));
        }

        [Fact]
        public void La_part_solaire_d_une_installation_est_comptee_une_fois()
        {
            APIFacade api = new APIFacade() { projet = Maison.Creer() };
            installation chauffage = api.projet.installation_collection[0];
            // The layout is switched to installation_7 with Fch 0.5, and a wood stove with its own
            // emitter is added, so two generators serve the installation.
            chauffage.id = id_installation.installation_7;
            chauffage.Fch = 0.5;
            chauffage.generateur_collection.Add(new generateur()
            {
                nom = "Poele",
                Is_volume_chauffee = DPE_Oui_Non.oui,
                annee_installation = 2015,
                type = E_type_generateur.cuisinières_foyerfermé_poele_buche_insert,
                energie = energie_generateur.bois,
                type_combustible_bois = E_type_combustible_bois.bûches,
                Fonctionnement_ecs = Id_fou_gen.Chauffage_seul,
                Is_valeur_par_defaut_performance = DPE_Oui_Non.oui,
                Is_flamme_verte = DPE_Oui_Non.non,
                Pn = 8,
            });
            // The stove's emitter covers the same 100 m² and has no distribution network.
            chauffage.emetteur_collection.Add(new emetteur()
            {
                nom = "Poele",
                annee_installation = 2015,
                Sh_chauffee = 100,
                type_emetteur = E_type_emetteur.Emetteur_appoint,
                Is_individuel = DPE_Oui_Non.oui,
                type_installation_chauffage = E_type_chauffage.chauffage_divisé,
                Equipement_intermittence = E_eqpt_intermittence.central_avec_min_temperature,
                type_emetteur_chauffage = E_type_emetteur_chauffage.Autre_équipement,
                type_regulation_chauffage = E_type_regulation_chauffage.Poêle_charbon_bois_fioul_GPL,
                type_distribution_chauffage = E_type_distribution_chauffage.Pas_de_réseau_de_distribution,
            });

            api.Run();

            // With Fch 0.5 the solar share equals what the two generators supply.
            Sortie_installation sortie = api.sortie_projet.Installation_collection_sortie[0];
            // Both generators are summed because the check must hold for their joint output, not
            // for either one alone.
            double Cch_generateurs = sortie.generateur_collection_sortie[0].Cch + sortie.generateur_collection_sortie[1].Cch;
            Assert.True(Positif(Cch_generateurs));
            Assert.Equal(Cch_generateurs, sortie.Cch_solaire, 6);
            // The building total must equal this installation's share, so a solar part added once
            // per generator or per emitter would fail here.
            Assert.Equal(sortie.Cch_solaire, api.sortie_projet.Cch_solaire, 6);
        }

        [Fact]
        public void Un_generateur_commun_a_deux_installations_compte_une_fois_dans_Cdimref()
        {
            APIFacade api = new APIFacade() { projet = Maison.Creer() };
            api.Run();
            // The reference value comes from the house with its single installation.
            double Cdimref = api.sortie_projet.Debug_sortie.Cdimref;

            // The same boiler, by name, heats a second installation: each one covers 50 m².
            installation etage = Maison.Creer().installation_collection[0];
            etage.nom = "Etage";
            etage.emetteur_collection[0].Sh_chauffee = 50;
            // Both installations are cut to 50 m², which keeps the heated total at 100 m² as in
            // the reference run.
            api.projet.installation_collection[0].emetteur_collection[0].Sh_chauffee = 50;
            api.projet.installation_collection.Add(etage);
            api.Run();

            Assert.True(Positif(Cdimref));
            // An unchanged Cdimref shows the boiler shared by name was counted only once.
            Assert.Equal(Cdimref, api.sortie_projet.Debug_sortie.Cdimref, 9);
        }

        /// <summary>
        /// For the two cases the expected factor is 0.9^0.676 ≈ 0.931 and 0.6^0.676 ≈ 0.708 of the
        /// single-boiler value.
        /// </summary>
        [Theory]
        [InlineData(id_installation.installation_4, 0.9)]
        [InlineData(id_installation.installation_11, 0.6)]
        public void Les_auxiliaires_de_distribution_suivent_la_part_des_generateurs(id_installation id, double part)
        {
            // 400 m², so that the pump power stays above its floor of 30 W.
            APIFacade api = new APIFacade() { projet = Maison.Creer() };
            // Surface, the three larger envelope losses and the emitter surface are scaled
            // together so the building stays consistent at 400 m².
            api.projet.SH = api.projet.SH_batiment = 400;
            api.projet.enveloppe.dp_mur = 240;
            api.projet.enveloppe.dp_plafond = 160;
            api.projet.enveloppe.dp_baies = 140;
            installation chauffage = api.projet.installation_collection[0];
            chauffage.emetteur_collection[0].Sh_chauffee = 400;
            api.Run();
            // The reference is taken while the installation is still installation_1 with the
            // boiler alone.
            double Caux_dist_ch = api.sortie_projet.Installation_collection_sortie[0].Caux_dist_ch;

            // A second, electric generator for the layouts that split the need between two.
            chauffage.id = id;
            chauffage.generateur_collection.Add(new generateur()
            {
                nom = "Seche-serviettes",
                Is_volume_chauffee = DPE_Oui_Non.oui,
                annee_installation = 2015,
                type = E_type_generateur.EJ_direct,
                energie = energie_generateur.electricité,
                Fonctionnement_ecs = Id_fou_gen.Chauffage_seul,
                Pn = 1,
            });
            api.Run();

            // The pump power goes as (GV × ΔT × part)^0.676.
            Assert.Equal(Caux_dist_ch * Math.Pow(part, 0.676), api.sortie_projet.Installation_collection_sortie[0].Caux_dist_ch, 6);
        }

        [Fact]
        public void Photovoltaique_et_climatisation()
        {
            APIFacade api = new APIFacade() { projet = Maison.Creer() };
            api.projet.installation_collection_PV.Add(new photovoltaique() { S_capteur = 20, Orientation_capteur = E_orientation_capteur.Sud, Inclinaison_capteur = E_inclinaison_capteur.trente_degres });
            api.projet.Is_bat_climatise = DPE_Oui_Non.oui;
            api.projet.installation_collection_froid.Add(new Installation_froid() { nom = "Climatisation", annee = 2016, energie = energie_generateur.electricité, Sh_fr = 100 });

            api.Run();

            // Ppv works out to 1.07 × 20 × 0.17 × 1573.5 × 0.86 ≈ 4923.0, with 20 the S_capteur
            // given above.
            Sortie_batiment sortie = api.sortie_projet;
            // H1a irradiation over the year is 1573.5 kWh/m², K = 1.07 south at this tilt.
            Assert.Equal(1.07 * 20 * 0.17 * 1573.5 * 0.86, sortie.Ppv, 6);
            // Ctotal_aPV must come out below Ctotal, so the produced electricity is deducted from
            // the total.
            Assert.True(Positif(sortie.Celec_ac) && sortie.Ctotal_aPV < sortie.Ctotal);
            // Electric cooling from 2015 in a warm zone: SEER 6.7, EER = 0.95 × SEER.
            Assert.True(Positif(sortie.Bfr));
            // With 0.95 × 6.7 = 6.365, Cfr must equal 0.9 × Bfr / 6.365 to nine decimals.
            Assert.Equal(0.9 * sortie.Bfr / (0.95 * 6.7), sortie.Cfr, 9);
            Assert.True(api.sortie_projet_depensier.Bfr > sortie.Bfr);
        }
    }
}

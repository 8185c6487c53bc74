/*
 * Turns the computed results of one building (a Sortie_batiment) into a single XML tree. The
 * method first creates empty container elements and fills them with scalar results. It then loops
 * once over the month enumeration to fill every per-month container. Each installation collection
 * goes to its matching service to build its subtree, and the cost result goes to
 * ServiceSortie_cout. Finally all containers are attached under a root named by the caller.
 * Nothing is kept between calls: each call creates fresh elements and the service instances it
 * needs, and child order in the output follows the order of the Add calls.
 */
using DPE.DataClasses;
using DPE.Services;
using System;
using System.Linq;
using System.Xml.Linq;

namespace DPE.Services
{
    /// <summary>
    /// Holds no fields, so an instance carries no state from one call to the next.
    /// </summary>
    class ServiceSortie_batiment
    {
        /// <summary>
        /// Méthode de création d'un type XElement à partir d'un objet de la classe Sortie_batiment
        /// </summary>
        internal XElement CreeXMLElementAPartirDe(Sortie_batiment Sortie_bat, string name)
        {
            // Every container is created up front and attached to its parent only near the end, so
            // the per-month containers already exist when the month loop fills them.
            XElement Enveloppe = new XElement("Enveloppe");
            XElement Consommations = new XElement("Consommations");
            XElement Besoins = new XElement("Besoins");
            XElement Par_energie = new XElement("Par_energie");
            XElement Mens_ch = new XElement("Besoins_mensuels_Ch");
            XElement Mens_fr = new XElement("Besoins_mensuels_Fr");
            XElement Installations = new XElement("Installation_collection");
            XElement Installations_ECS = new XElement("Installation_collection_ECS");
            XElement Installations_fr = new XElement("Installation_collection_froid");
            XElement InfosComplementaires = new XElement("Sorties_complementaires");
            XElement Debug = new XElement("Sorties_debug");
            XElement BV_mens = new XElement("BV_mensuels");
            XElement Bch_hp_mens = new XElement("Bch_brut_mensuels");
            XElement F_mens = new XElement("F_mensuels");
            XElement Text = new XElement("Text");
            XElement E = new XElement("E");
            XElement NRef19 = new XElement("NRef19");
            XElement DH19 = new XElement("DH19");
            XElement DH14 = new XElement("DH14");
            XElement Tefs = new XElement("Tefs");
            XElement NRef21 = new XElement("NRef21");
            XElement DH21 = new XElement("DH21");
            XElement Text_clim26 = new XElement("Text_clim26");
            XElement Text_clim28 = new XElement("Text_clim28");
            XElement E_fr26 = new XElement("E_fr26");
            XElement E_fr28 = new XElement("E_fr28");
            XElement DH26 = new XElement("DH26");
            XElement DH28 = new XElement("DH28");
            XElement NRef26 = new XElement("NRef26");
            XElement NRef28 = new XElement("NRef28");

            // Reads through Sortie_bat.enveloppe, so a null building or a null enveloppe throws
            // NullReferenceException here, before any output is returned.
            Enveloppe.Add(new XElement("GV", Sortie_bat.enveloppe.GV));
            Enveloppe.Add(new XElement("DR", Sortie_bat.enveloppe.DR));

            // Scalar needs are added first, so inside Besoins the elements Bch, Becs and Bfr come
            // before the two monthly blocks appended after the loop.
            Besoins.Add(new XElement("Bch", Sortie_bat.Bch));
            Besoins.Add(new XElement("Becs", Sortie_bat.Becs));
            Besoins.Add(new XElement("Bfr", Sortie_bat.Bfr));

            Consommations.Add(new XElement("Ctotal", Sortie_bat.Ctotal));
            Consommations.Add(new XElement("Ctotal_aPV", Sortie_bat.Ctotal_aPV));
            Consommations.Add(new XElement("Ctotal_ef", Sortie_bat.Ctotal_ef));
            Consommations.Add(new XElement("Ctotal_ef_aPV", Sortie_bat.Ctotal_ef_aPV));
            Consommations.Add(new XElement("Cch", Sortie_bat.Cch));
            Consommations.Add(new XElement("Cfr", Sortie_bat.Cfr));
            Consommations.Add(new XElement("Cecs", Sortie_bat.Cecs));
            Consommations.Add(new XElement("Cvent", Sortie_bat.Cvent));
            Consommations.Add(new XElement("Ceclairage", Sortie_bat.Ceclairage));
            // Cauxiliaires has no single source field: it is the sum Qaux + Caux_dist, so 120 and
            // 30 are written as 150.
            Consommations.Add(new XElement("Cauxiliaires", Sortie_bat.Qaux + Sortie_bat.Caux_dist));
            Consommations.Add(new XElement("Celec_ac", Sortie_bat.Celec_ac));
            Consommations.Add(new XElement("Ppv", Sortie_bat.Ppv));
            Consommations.Add(new XElement("Tap", Sortie_bat.Tap));

            // These detail entries follow the totals inside Consommations, and Par_energie is
            // appended after them, so it ends up as the last child of Consommations.
            Consommations.Add(new XElement("Celec_ac_ch", Sortie_bat.Celec_ac_ch));
            Consommations.Add(new XElement("Celec_ac_ecs", Sortie_bat.Celec_ac_ecs));
            Consommations.Add(new XElement("Celec_ac_fr", Sortie_bat.Celec_ac_fr));
            Consommations.Add(new XElement("Celec_ac_vent", Sortie_bat.Celec_ac_vent));
            Consommations.Add(new XElement("Celec_ac_ecl", Sortie_bat.Celec_ac_ecl));
            Consommations.Add(new XElement("Celec_ac_aux", Sortie_bat.Celec_ac_aux));
            Consommations.Add(new XElement("Celec_ac_aux_dist_ch", Sortie_bat.Celec_ac_aux_dist_ch));
            Consommations.Add(new XElement("Celec_ac_aux_dist_ecs", Sortie_bat.Celec_ac_aux_dist_ecs));
            Consommations.Add(new XElement("Celec_ac_aux_gen_ch", Sortie_bat.Celec_ac_aux_gen_ch));
            Consommations.Add(new XElement("Celec_ac_aux_gen_ecs", Sortie_bat.Celec_ac_aux_gen_ecs));
            Consommations.Add(new XElement("Celec_ac_au", Sortie_bat.Celec_ac_au));

            // The per-energy split uses a fixed order: the same eleven carriers for Cch and then
            // for Cecs, followed by the cooling and auxiliary entries.
            Par_energie.Add(new XElement("Cch_bois_buches", Sortie_bat.Cch_bois_buches));
            Par_energie.Add(new XElement("Cch_bois_granules_briquettes", Sortie_bat.Cch_bois_granules_briquettes));
            Par_energie.Add(new XElement("Cch_bois_plaquettes_forestieres", Sortie_bat.Cch_bois_plaquettes_forestieres));
            Par_energie.Add(new XElement("Cch_bois_plaquettes_industrie", Sortie_bat.Cch_bois_plaquettes_industrie));
            Par_energie.Add(new XElement("Cch_electricite", Sortie_bat.Cch_electricite));
            Par_energie.Add(new XElement("Cch_fioul", Sortie_bat.Cch_fioul));
            Par_energie.Add(new XElement("Cch_gaz", Sortie_bat.Cch_gaz));
            Par_energie.Add(new XElement("Cch_propane", Sortie_bat.Cch_propane));
            Par_energie.Add(new XElement("Cch_butane", Sortie_bat.Cch_butane));
            Par_energie.Add(new XElement("Cch_RCU", Sortie_bat.Cch_RCU));
            Par_energie.Add(new XElement("Cch_charbon", Sortie_bat.Cch_charbon));

            Par_energie.Add(new XElement("Cecs_bois_buches", Sortie_bat.Cecs_bois_buches));
            Par_energie.Add(new XElement("Cecs_bois_granules_briquettes", Sortie_bat.Cecs_bois_granules_briquettes));
            Par_energie.Add(new XElement("Cecs_bois_plaquettes_forestieres", Sortie_bat.Cecs_bois_plaquettes_forestieres));
            Par_energie.Add(new XElement("Cecs_bois_plaquettes_industrie", Sortie_bat.Cecs_bois_plaquettes_industrie));
            Par_energie.Add(new XElement("Cecs_electricite", Sortie_bat.Cecs_electricite));
            Par_energie.Add(new XElement("Cecs_fioul", Sortie_bat.Cecs_fioul));
            Par_energie.Add(new XElement("Cecs_gaz", Sortie_bat.Cecs_gaz));
            Par_energie.Add(new XElement("Cecs_propane", Sortie_bat.Cecs_propane));
            Par_energie.Add(new XElement("Cecs_butane", Sortie_bat.Cecs_butane));
            Par_energie.Add(new XElement("Cecs_RCU", Sortie_bat.Cecs_RCU));
            Par_energie.Add(new XElement("Cecs_charbon", Sortie_bat.Cecs_charbon));

            Par_energie.Add(new XElement("Cfr_electricite", Sortie_bat.Cfr_electricite));
            Par_energie.Add(new XElement("Cfr_RFU", Sortie_bat.Cfr_RCU));

            // These auxiliary entries reuse values written elsewhere: Caux_vent_electricite
            // repeats Cvent, and the generation entries take Qaux_ch and Qaux_ecs, which also
            // appear in Sorties_complementaires.
            Par_energie.Add(new XElement("Caux_vent_electricite", Sortie_bat.Cvent));
            Par_energie.Add(new XElement("Caux_gen_ch_electricite", Sortie_bat.Qaux_ch));
            Par_energie.Add(new XElement("Caux_dist_ch_electricite", Sortie_bat.Caux_dist_ch));
            Par_energie.Add(new XElement("Caux_gen_ecs_electricite", Sortie_bat.Qaux_ecs));
            Par_energie.Add(new XElement("Caux_dist_ecs_electricite", Sortie_bat.Caux_dist_ecs));
            Consommations.Add(Par_energie);

            // Debug_sortie supplies every intermediate value from here to the end of
            // Sorties_debug, so, like enveloppe, it must be non-null.
            Debug.Add(new XElement("Hvent", Sortie_bat.Debug_sortie.Hvent));
            Debug.Add(new XElement("Hperm", Sortie_bat.Debug_sortie.Hperm));
            Debug.Add(new XElement("e", Sortie_bat.Debug_sortie.e));
            Debug.Add(new XElement("f", Sortie_bat.Debug_sortie.f));
            Debug.Add(new XElement("n50", Sortie_bat.Debug_sortie.n50));
            Debug.Add(new XElement("Q4Pa", Sortie_bat.Debug_sortie.Q4Pa));
            Debug.Add(new XElement("Q4Paenv", Sortie_bat.Debug_sortie.Q4Paenv));
            Debug.Add(new XElement("Qvarep_conv", Sortie_bat.Debug_sortie.Qvarep_conv));
            Debug.Add(new XElement("Qvasouf_conv", Sortie_bat.Debug_sortie.Qvasouf_conv));
            Debug.Add(new XElement("SMEA_conv", Sortie_bat.Debug_sortie.SMEA_conv));

            // Running total of the monthly BV values, written as the single BV element after the
            // loop; it starts at 0.0, so an enumeration with no members would give BV = 0.
            double Bvtemp = 0.0;
            // Enum.GetValues returns the members sorted by value, and each member's int value
            // indexes every monthly collection read below, so any collection shorter than the
            // largest month value plus one throws on access. The member name becomes the child
            // tag, so each monthly container gets one child per month in enum order.
            foreach (E_mois mois in Enum.GetValues(typeof(E_mois)).Cast<E_mois>())
            {
                Mens_ch.Add(new XElement(mois.ToString(), Sortie_bat.Bch1_mensuel[(int)mois]));
                Mens_fr.Add(new XElement(mois.ToString(), Sortie_bat.Bfr1_mensuel[(int)mois]));

                // Summed before the element is written; monthly values 100, 80 and 20 give BV =
                // 200.
                Bvtemp += Sortie_bat.Debug_sortie.BV_mensuel[(int)mois];
                BV_mens.Add(new XElement(mois.ToString(), Sortie_bat.Debug_sortie.BV_mensuel[(int)mois]));
                Bch_hp_mens.Add(new XElement(mois.ToString(), Sortie_bat.Debug_sortie.Bch_hp_mensuel[(int)mois]));
                F_mens.Add(new XElement(mois.ToString(), Sortie_bat.Debug_sortie.F_mensuel[(int)mois]));
                Text.Add(new XElement(mois.ToString(), Sortie_bat.Debug_sortie.Text[(int)mois]));
                E.Add(new XElement(mois.ToString(), Sortie_bat.Debug_sortie.E[(int)mois]));
                NRef19.Add(new XElement(mois.ToString(), Sortie_bat.Debug_sortie.NRef19[(int)mois]));
                DH19.Add(new XElement(mois.ToString(), Sortie_bat.Debug_sortie.DH19[(int)mois]));
                DH14.Add(new XElement(mois.ToString(), Sortie_bat.Debug_sortie.DH14[(int)mois]));
                NRef21.Add(new XElement(mois.ToString(), Sortie_bat.Debug_sortie.NRef21[(int)mois]));
                DH21.Add(new XElement(mois.ToString(), Sortie_bat.Debug_sortie.DH21[(int)mois]));
                Text_clim26.Add(new XElement(mois.ToString(), Sortie_bat.Debug_sortie.Text_clim26[(int)mois]));
                Text_clim28.Add(new XElement(mois.ToString(), Sortie_bat.Debug_sortie.Text_clim28[(int)mois]));

                E_fr26.Add(new XElement(mois.ToString(), Sortie_bat.Debug_sortie.E_fr26[(int)mois]));
                E_fr28.Add(new XElement(mois.ToString(), Sortie_bat.Debug_sortie.E_fr28[(int)mois]));
                DH26.Add(new XElement(mois.ToString(), Sortie_bat.Debug_sortie.DH26[(int)mois]));
                DH28.Add(new XElement(mois.ToString(), Sortie_bat.Debug_sortie.DH28[(int)mois]));
                NRef26.Add(new XElement(mois.ToString(), Sortie_bat.Debug_sortie.NRef26[(int)mois]));
                NRef28.Add(new XElement(mois.ToString(), Sortie_bat.Debug_sortie.NRef28[(int)mois]));
                Tefs.Add(new XElement(mois.ToString(), Sortie_bat.Debug_sortie.Tefs[(int)mois]));
            }

            // Attached after the loop, so the monthly blocks follow Bch, Becs and Bfr inside
            // Besoins.
            Besoins.Add(Mens_ch);
            Besoins.Add(Mens_fr);

            // The scalar BV sum is placed before the monthly BV list in Sorties_debug.
            Debug.Add(new XElement("BV", Bvtemp));

            Debug.Add(BV_mens);
            Debug.Add(Bch_hp_mens);
            Debug.Add(F_mens);
            Debug.Add(Text);
            Debug.Add(E);
            Debug.Add(NRef19);
            Debug.Add(DH19);
            Debug.Add(DH14);
            Debug.Add(NRef21);
            Debug.Add(DH21);
            Debug.Add(Text_clim26);
            Debug.Add(Text_clim28);
            Debug.Add(E_fr26);
            Debug.Add(E_fr28);
            Debug.Add(DH26);
            Debug.Add(DH28);
            Debug.Add(NRef26);
            Debug.Add(NRef28);
            Debug.Add(Tefs);
            // TBase and Cdimref are single values, placed after all the monthly lists.
            Debug.Add(new XElement("TBase", Sortie_bat.Debug_sortie.TBase));
            Debug.Add(new XElement("Cdimref", Sortie_bat.Debug_sortie.Cdimref));

            // Each installation collection is passed item by item to its own service, giving one
            // child per item in collection order; an empty collection leaves an empty container,
            // and a null collection makes foreach throw.
            ServiceSortie_installation ssi = new ServiceSortie_installation();
            foreach (Sortie_installation SI in Sortie_bat.Installation_collection_sortie)
            {
                Installations.Add(ssi.CreeXMLElementAPartirDe(SI));
            }

            ServiceSortie_installation_ECS ssi_ECS = new ServiceSortie_installation_ECS();
            foreach (Sortie_installation_ECS SI in Sortie_bat.Installation_collection_ECS_sortie)
            {
                Installations_ECS.Add(ssi_ECS.CreeXMLElementAPartirDe(SI));
            }

            ServiceSortie_installation_froid ssi_t = new ServiceSortie_installation_froid();
            foreach (Sortie_installation_froid SI in Sortie_bat.Installation_collection_froid_sortie)
            {
                Installations_fr.Add(ssi_t.CreeXMLElementAPartirDe(SI));
            }

            // Created here but only used when the cost subtree is attached to the root below.
            ServiceSortie_cout ssc = new ServiceSortie_cout();

            // Sorties_complementaires repeats some values already written, such as Caux_dist_ch
            // and Qaux_ch, next to the gains, recovered losses and hot-water volume.
            InfosComplementaires.Add(new XElement("apports_solaires_Ch", Sortie_bat.apports_solaires_ch));
            InfosComplementaires.Add(new XElement("apports_internes_Ch", Sortie_bat.apports_internes_ch));
            InfosComplementaires.Add(new XElement("apports_solaires_Fr", Sortie_bat.apports_solaires_fr));
            InfosComplementaires.Add(new XElement("apports_internes_Fr", Sortie_bat.apports_internes_fr));
            InfosComplementaires.Add(new XElement("fraction_apports_gratuit_Ch", Sortie_bat.fraction_apports_gratuit));
            InfosComplementaires.Add(new XElement("Caux_dist_ch", Sortie_bat.Caux_dist_ch));
            InfosComplementaires.Add(new XElement("Pertes_gen_ch_recup", Sortie_bat.pertes_gen_ch_recup));
            InfosComplementaires.Add(new XElement("Pertes_dist_ecs_recup", Sortie_bat.pertes_dist_ecs_recup));
            InfosComplementaires.Add(new XElement("Pertes_stockage_ecs_recup", Sortie_bat.pertes_stockage_ecs_recup));
            InfosComplementaires.Add(new XElement("Caux_dist_ecs", Sortie_bat.Caux_dist_ecs));
            InfosComplementaires.Add(new XElement("Qaux_ch", Sortie_bat.Qaux_ch));
            InfosComplementaires.Add(new XElement("Qaux_ecs", Sortie_bat.Qaux_ecs));
            InfosComplementaires.Add(new XElement("Nadeq", Sortie_bat.Nadeq));
            InfosComplementaires.Add(new XElement("V40_ecs_journalier", Sortie_bat.V40_ecs_journalier));
            // Reads through Sortie_bat.ventilation, another sub-object that must be non-null.
            InfosComplementaires.Add(new XElement("Pventmoy", Sortie_bat.ventilation.Pventmoy));

            // The caller's name becomes the root tag, so it must be a valid XML name or the
            // XElement constructor throws.
            XElement Sortie_batiment = new XElement(name);
            // The root's children come in this order: Enveloppe, Besoins, Consommations,
            // carbone_total, the three installation collections, Sortie_cout,
            // Sorties_complementaires, Sorties_debug.
            Sortie_batiment.Add(Enveloppe);
            Sortie_batiment.Add(Besoins);
            Sortie_batiment.Add(Consommations);
            Sortie_batiment.Add(new XElement("carbone_total", Sortie_bat.carbone_total));
            Sortie_batiment.Add(Installations);
            Sortie_batiment.Add(Installations_ECS);
            Sortie_batiment.Add(Installations_fr);
            // The cost subtree is built from Sortie_bat.Cout_sortie and always carries the tag
            // Sortie_cout.
            Sortie_batiment.Add(ssc.CreeXMLElementAPartirDe(Sortie_bat.Cout_sortie));
            Sortie_batiment.Add(InfosComplementaires);
            Sortie_batiment.Add(Debug);

            return Sortie_batiment;
        }
    }
}

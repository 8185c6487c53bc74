/*
 * Gathers the building-level results of a calculation into one object: envelope, ventilation, cost
 * and debug sub-results, per-installation output lists, and many scalar totals split by use and
 * energy carrier. Every property has an internal setter, so code outside the assembly, including
 * COM clients, can read the values, but only the computing assembly fills them. The constructor
 * allocates the two monthly arrays; everything else starts as null or zero and stays that way
 * until assigned.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

using System.Xml.Serialization;
using System.Diagnostics.Eventing.Reader;

namespace DPE.DataClasses
{
    /// <summary>
    /// AutoDual exposes the public properties to COM through a generated dual interface, so adding,
    /// removing or reordering members changes that interface for COM clients.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class Sortie_batiment
    {
        // Enveloppe
        public Sortie_Enveloppe enveloppe { get; internal set; }

        // ventilation
        public Sortie_ventilation ventilation { get; internal set; }

        // installations

        public List<Sortie_installation> Installation_collection_sortie { get; internal set; }

        /// <summary>
        /// Like the other output lists and the sub-result objects, this list is not created by the
        /// constructor and is null until assembly code assigns it.
        /// </summary>
        public List<Sortie_installation_ECS> Installation_collection_ECS_sortie { get; internal set; }

        public List<Sortie_installation_froid> Installation_collection_froid_sortie { get; internal set; }




        public Sortie_cout Cout_sortie { get; internal set; }

        /// <summary>
        /// Once assigned, this holds a Sortie_debug whose arrays its own constructor has already
        /// allocated.
        /// </summary>
        public Sortie_debug Debug_sortie { get; internal set; }

        // consommation conventionnelle d'énergie primaire en kWh énergie primaire par m2 de SHAB par an
        public double Cch_solaire { get; internal set; }
        public double Cch_appoint_elec{ get; internal set; }
        public double Cch { get; internal set; }
        public double Cfr { get; internal set; }
        public double Cch_electricite { get; internal set; }
        public double Cch_gaz { get; internal set; }
        public double Cch_fioul { get; internal set; }
        public double Cch_bois_buches { get; internal set; }
        public double Cch_bois_granules_briquettes { get; internal set; }
        public double Cch_bois_plaquettes_forestieres { get; internal set; }
        public double Cch_bois_plaquettes_industrie { get; internal set; }
        public double Cch_RCU { get; internal set; }
        public double Cch_propane { get; internal set; }
        public double Cch_butane { get; internal set; }
        public double Cch_charbon { get; internal set; }
        public double Cch_ep_m2 { get; internal set; }
        public double Cecs { get; internal set; }
        public double Cecs_electricite { get; internal set; }
        public double Cecs_gaz { get; internal set; }
        public double Cecs_fioul { get; internal set; }
        public double Cecs_bois_buches { get; internal set; }
        public double Cecs_bois_granules_briquettes { get; internal set; }
        public double Cecs_bois_plaquettes_forestieres { get; internal set; }
        public double Cecs_bois_plaquettes_industrie { get; internal set; }
        public double Cecs_RCU { get; internal set; }
        public double Cecs_charbon { get; internal set; }
        public double Cecs_propane { get; internal set; }
        public double Cecs_butane { get; internal set; }
        public double Cecs_ep_m2 { get; internal set; }
        public double Cfr_electricite { get; internal set; }
        public double Cfr_RCU { get; internal set; }
        public double Cfr_ep_m2 { get; internal set; }

        // besoins
        public double Bch { get; internal set; }
        /// <summary>
        /// Sized 13 by the constructor, so indices 0 to 12 are valid and any higher index throws
        /// IndexOutOfRangeException.
        /// </summary>
        public double[] Bch1_mensuel { get; internal set; }
        /// <summary>
        /// Allocated alongside Bch1_mensuel with the same 13 slots; both start filled with zeros.
        /// </summary>
        public double[] Bfr1_mensuel { get; internal set; }

        public double Becs { get; internal set; }
        public double Nadeq { get; internal set; }
        public double V40_ecs_journalier { get; internal set; }
        public double Bfr { get; internal set; }
        public double Cvent { get; internal set; }
        public double Qaux { get; internal set; }
        public double Qaux_ch { get; internal set; }
        public double Qaux_ecs { get; internal set; }
        public double Caux_dist { get; internal set; }
        public double Caux_dist_ch { get; internal set; }
        public double Caux_dist_ecs { get; internal set; }
        public double Ceclairage { get; internal set; }
        // consommation électrique totale du bâtiment
        public double Ctotal { get; internal set; }
        public double Ctotal_aPV { get; internal set; }
        public double Ctotal_ef { get; internal set; }
        public double Ctotal_ef_aPV { get; internal set; }
        // consommation d'électricité intégrée dans la règlementation thermique
        public double Celec_ac { get; internal set; }
        public double Celec_ac_ch { get; internal set; }
        public double Celec_ac_fr { get; internal set; }
        public double Celec_ac_ecs { get; internal set; }
        public double Celec_ac_ecl { get; internal set; }
        public double Celec_ac_vent { get; internal set; }
        public double Celec_ac_aux { get; internal set; }
        public double Celec_ac_aux_dist_ch { get; internal set; }
        public double Celec_ac_aux_dist_ecs { get; internal set; }
        public double Celec_ac_aux_gen_ch { get; internal set; }
        public double Celec_ac_aux_gen_ecs { get; internal set; }
        public double Celec_ac_au { get; internal set; }
        public double Ppv { get; internal set; }
        public double Tap { get; internal set; }
        public double carbone_total { get; internal set; }

        /// <summary>
        /// Only the two monthly arrays are allocated here; their getters return the array itself,
        /// so callers can change individual elements even though the property setter is internal.
        /// </summary>
        public Sortie_batiment()
        {
            Bch1_mensuel = new double[13];
            Bfr1_mensuel = new double[13];
        }

        /// <summary>
        /// These contribution and loss properties are declared after the constructor but behave
        /// like the others: internal setter, zero by default.
        /// </summary>
        public double apports_solaires_ch { get; internal set; }
        public double apports_internes_ch { get; internal set; }
        public double apports_solaires_fr { get; internal set; }
        public double apports_internes_fr { get; internal set; }
        public double pertes_dist_ecs_recup { get; internal set; }
        public double pertes_gen_ch_recup { get; internal set; }
        public double pertes_stockage_ecs_recup { get; internal set; }

        /// <summary>
        /// No range check is applied here; it holds whatever value the computation assigns.
        /// </summary>
        public double fraction_apports_gratuit { get; internal set; }

    }
}

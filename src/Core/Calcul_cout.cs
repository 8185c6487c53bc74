/*
 * Turns consumption figures for each fuel and use into costs, which Calcul stores in the fields of
 * Calcul_cout for callers to read after the call. Fuels with a flat unit price are multiplied
 * directly. Gas and electricity use tiered tariffs: the tier is picked from the consumption of a
 * whole building (collective) or of an average dwelling (individual), that tier's subscription
 * plus rate is applied to the whole amount, and the cost is scaled back and shared across uses in
 * proportion to their consumption. The fields keep the results of the latest call, and the sum of
 * the cost fields goes into cout_total.
 */
namespace DPE.Core
{
    using DPE.DataClasses;
    using System.Runtime.InteropServices;

    /// <summary>
    /// AutoDual makes COM generate a dual class interface exposing the public members of this
    /// class.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    internal class Calcul_cout
    {
        internal Sortie_cout sortie_cout;
        /// <summary>
        /// Cost fields are written by Calcul and read afterwards; a field that Calcul does not
        /// reach on a call keeps its earlier value, which is 0 on a new instance.
        /// </summary>
        internal double cout_fioul_ch;
        internal double cout_rcu_ch;
        internal double cout_propane_ch;
        internal double cout_butane_ch;
        internal double cout_charbon_ch;
        internal double cout_bois_granules_briquettes_ch;
        internal double cout_bois_autres_ch;
        internal double cout_gaz_coll_ch;
        internal double cout_gaz_indiv_ch;
        internal double cout_fioul_ecs;
        internal double cout_rcu_ecs;
        internal double cout_rcu_fr;
        internal double cout_charbon_ecs;
        internal double cout_propane_ecs;
        internal double cout_butane_ecs;
        internal double cout_bois_granules_briquettes_ecs;
        internal double cout_bois_autres_ecs;
        internal double cout_gaz_coll_ecs;
        internal double cout_gaz_indiv_ecs;
        internal double cout_elec_coll_ch;
        internal double cout_elec_coll_ecs;
        internal double cout_elec_coll_fr;
        internal double cout_elec_ecl;
        internal double cout_elec_coll_vent;
        internal double cout_elec_coll_aux_dist_ch;
        internal double cout_elec_coll_aux_gen_ch;
        internal double cout_elec_coll_aux_dist_ecs;
        internal double cout_elec_coll_aux_gen_ecs;
        internal double cout_elec_indiv_ch;
        internal double cout_elec_indiv_ecs;
        internal double cout_elec_indiv_fr;
        internal double cout_elec_indiv_vent;
        internal double cout_elec_indiv_aux_dist_ch;
        internal double cout_elec_indiv_aux_gen_ch;
        internal double cout_elec_indiv_aux_dist_ecs;
        internal double cout_elec_indiv_aux_gen_ecs;
        internal double cout_elec_au;
        /// <summary>
        /// Written at the end of Calcul as the sum of the per-fuel and per-use cost fields.
        /// </summary>
        internal double cout_total;
        internal double cout_total_avecmobilier;

        public Calcul_cout()
        {
        }

        /// <summary>
        /// Parameters are consumptions per fuel and use, plus Nb_logement (dwelling count) and two
        /// surfaces; SH is the share being costed and SH_total the whole building, used to scale
        /// collective consumption up for tier choice and the cost back down.
        /// </summary>
        internal void Calcul(double conso_fioul_ch, double conso_rcu_ch, double conso_propane_ch, double conso_butane_ch, double conso_charbon_ch, double conso_bois_granules_briquettes_ch, double conso_bois_autres_ch, double conso_gaz_coll_ch, double conso_gaz_indiv_ch, double conso_elec_coll_ch, double conso_elec_indiv_ch, double conso_fioul_ecs, double conso_rcu_ecs, double conso_charbon_ecs, double conso_propane_ecs, double conso_butane_ecs, double conso_bois_granules_briquettes_ecs, double conso_bois_autres_ecs, double conso_gaz_coll_ecs, double conso_gaz_indiv_ecs, double conso_elec_coll_ecs, double conso_elec_coll_fr, double conso_elec_ecl, double conso_elec_coll_vent, double conso_elec_coll_aux_dist_ch, double conso_elec_coll_aux_gen_ch, double conso_elec_coll_aux_dist_ecs, double conso_elec_coll_aux_gen_ecs, double conso_elec_indiv_ecs, double conso_elec_indiv_fr, double conso_rcu_indiv_fr, double conso_elec_indiv_vent, double conso_elec_indiv_aux_dist_ch, double conso_elec_indiv_aux_gen_ch, double conso_elec_indiv_aux_dist_ecs, double conso_elec_indiv_aux_gen_ecs, double Nb_logement, double SH_total, double SH)
        {
            // Flat unit prices, applied with no subscription and no dependence on the amount
            // consumed.
            double prix_fioul = 0.14821;
            double prix_rcu = 0.08921;
            double prix_propane = 0.15672;
            double prix_butane = 0.23429;
            double prix_charbon = 0.02787;
            double prix_bois_granules = 0.09897;
            double prix_bois_autres = 0.042;
            // Gas tiers, each pairing a fixed subscription with a unit rate; the boundaries 5000
            // and 50000 are in the if-chains below.
            double abo_gaz_tranche1 = 0.0;
            double prix_gaz_tranche1 = 0.1312;
            double abo_gaz_tranche2 = 182.0;
            double prix_gaz_tranche2 = 0.09488;
            double abo_gaz_tranche3 = 288.0;
            double prix_gaz_tranche3 = 0.09274;
            // Electricity tiers, with boundaries 1000, 2500, 5000 and 15000 in the if-chains
            // below.
            double abo_elec_tranche1 = 0.0;
            double prix_elec_tranche1 = 0.34721;
            double abo_elec_tranche2 = 158.0;
            double prix_elec_tranche2 = 0.18954;
            double abo_elec_tranche3 = 158.0;
            double prix_elec_tranche3 = 0.18949;
            double abo_elec_tranche4 = 119.0;
            double prix_elec_tranche4 = 0.19726;
            double abo_elec_tranche5 = 78.0;
            double prix_elec_tranche5 = 0.20001;
            // Each flat-price fuel is priced per use, so heating and hot water costs stay separate
            // for the total.
            this.cout_fioul_ch = conso_fioul_ch * prix_fioul;
            this.cout_fioul_ecs = conso_fioul_ecs * prix_fioul;
            this.cout_rcu_ch = conso_rcu_ch * prix_rcu;
            this.cout_rcu_ecs = conso_rcu_ecs * prix_rcu;
            // Cooling on the heat network is priced from the individual cooling consumption at the
            // network rate.
            this.cout_rcu_fr = conso_rcu_indiv_fr * prix_rcu;
            this.cout_propane_ch = conso_propane_ch * prix_propane;
            this.cout_propane_ecs = conso_propane_ecs * prix_propane;
            this.cout_butane_ch = conso_butane_ch * prix_butane;
            this.cout_butane_ecs = conso_butane_ecs * prix_butane;
            this.cout_charbon_ch = conso_charbon_ch * prix_charbon;
            this.cout_charbon_ecs = conso_charbon_ecs * prix_charbon;
            this.cout_bois_granules_briquettes_ch = conso_bois_granules_briquettes_ch * prix_bois_granules;
            this.cout_bois_granules_briquettes_ecs = conso_bois_granules_briquettes_ecs * prix_bois_granules;
            this.cout_bois_autres_ch = conso_bois_autres_ch * prix_bois_autres;
            this.cout_bois_autres_ecs = conso_bois_autres_ecs * prix_bois_autres;
            double cout_gaz_coll_batiment = 0.0;
            double cout_gaz_indiv_logement = 0.0;
            double cout_elec_coll_batiment = 0.0;
            double cout_elec_indiv_logement = 0.0;
            // Scales the share's collective gas up to the whole building so the tier matches the
            // building's size, e.g. 4000 with SH_total 1000 and SH 100 gives 40000.
            double conso_gaz_coll_batiment = (conso_gaz_coll_ch + conso_gaz_coll_ecs) * SH_total / SH;
            // Average gas per dwelling, so the tier reflects one household's consumption rather
            // than the sum of all dwellings.
            double conso_gaz_indiv_logement = (conso_gaz_indiv_ch + conso_gaz_indiv_ecs) / Nb_logement;
            // Boundaries are strict, so exactly 5000 falls in the second tier; the chosen tier's
            // rate covers the whole consumption, not only the part above the boundary.
            if (conso_gaz_coll_batiment < 5000.0)
                cout_gaz_coll_batiment = abo_gaz_tranche1 + prix_gaz_tranche1 * conso_gaz_coll_batiment;
            else if (conso_gaz_coll_batiment < 50000.0)
                cout_gaz_coll_batiment = abo_gaz_tranche2 + prix_gaz_tranche2 * conso_gaz_coll_batiment;
            else
                cout_gaz_coll_batiment = abo_gaz_tranche3 + prix_gaz_tranche3 * conso_gaz_coll_batiment;
            // Brings the building cost back to the costed share; continuing the example, 182 +
            // 0.09488 × 40000 = 3977.2, times 100/1000 gives 397.72.
            double cout_gaz_coll = cout_gaz_coll_batiment * (SH / SH_total);
            // The guard avoids dividing by a zero heating-plus-hot-water sum; when the building
            // total is zero the two fields are not written.
            if (conso_gaz_coll_batiment != 0.0)
            {
                // Splits by consumption share, so the two parts add back to cout_gaz_coll; with
                // 3000 heating and 1000 hot water, 397.72 becomes 298.29 and 99.43.
                this.cout_gaz_coll_ch = cout_gaz_coll * conso_gaz_coll_ch / (conso_gaz_coll_ch + conso_gaz_coll_ecs);
                this.cout_gaz_coll_ecs = cout_gaz_coll * conso_gaz_coll_ecs / (conso_gaz_coll_ch + conso_gaz_coll_ecs);
            }

            // Same tiers as the collective case, but chosen from the per-dwelling average, so each
            // dwelling pays its own subscription.
            if (conso_gaz_indiv_logement < 5000.0)
                cout_gaz_indiv_logement = abo_gaz_tranche1 + prix_gaz_tranche1 * conso_gaz_indiv_logement;
            else if (conso_gaz_indiv_logement < 50000.0)
                cout_gaz_indiv_logement = abo_gaz_tranche2 + prix_gaz_tranche2 * conso_gaz_indiv_logement;
            else
                cout_gaz_indiv_logement = abo_gaz_tranche3 + prix_gaz_tranche3 * conso_gaz_indiv_logement;
            // Multiplying by Nb_logement turns the one-dwelling cost back into a cost for all
            // dwellings.
            double cout_gaz_indiv = cout_gaz_indiv_logement * Nb_logement;
            if (conso_gaz_indiv_logement != 0.0)
            {
                this.cout_gaz_indiv_ch = cout_gaz_indiv * conso_gaz_indiv_ch / (conso_gaz_indiv_ch + conso_gaz_indiv_ecs);
                this.cout_gaz_indiv_ecs = cout_gaz_indiv * conso_gaz_indiv_ecs / (conso_gaz_indiv_ch + conso_gaz_indiv_ecs);
            }

            // Only heating and hot water are priced on the collective electricity tariff.
            double conso_elec_coll = conso_elec_coll_ch + conso_elec_coll_ecs;
            // Lighting, cooling, ventilation and both auxiliaries, individual and collective, are
            // all priced on the individual tariff together with individual heating and hot water.
            double conso_elec_indiv = conso_elec_indiv_ch + conso_elec_indiv_ecs + conso_elec_ecl + conso_elec_indiv_fr + conso_elec_indiv_vent + conso_elec_indiv_aux_dist_ch + conso_elec_indiv_aux_gen_ch + conso_elec_indiv_aux_dist_ecs + conso_elec_indiv_aux_gen_ecs + conso_elec_coll_fr + conso_elec_coll_vent + conso_elec_coll_aux_dist_ch + conso_elec_coll_aux_gen_ch + conso_elec_coll_aux_dist_ecs + conso_elec_coll_aux_gen_ecs;
            // Average per dwelling, e.g. 12000 over 4 dwellings gives 3000.
            double conso_elec_indiv_logement = conso_elec_indiv / Nb_logement;
            double conso_elec_coll_batiment = conso_elec_coll * SH_total / SH;
            // Exactly 1000 falls in the second tier; the lowest tier has no subscription but the
            // highest rate.
            if (conso_elec_coll_batiment < 1000.0)
                cout_elec_coll_batiment = abo_elec_tranche1 + prix_elec_tranche1 * conso_elec_coll_batiment;
            else if (conso_elec_coll_batiment < 2500.0)
                cout_elec_coll_batiment = abo_elec_tranche2 + prix_elec_tranche2 * conso_elec_coll_batiment;
            else if (conso_elec_coll_batiment < 5000.0)
                cout_elec_coll_batiment = abo_elec_tranche3 + prix_elec_tranche3 * conso_elec_coll_batiment;
            else if (conso_elec_coll_batiment < 15000.0)
                cout_elec_coll_batiment = abo_elec_tranche4 + prix_elec_tranche4 * conso_elec_coll_batiment;
            else
                cout_elec_coll_batiment = abo_elec_tranche5 + prix_elec_tranche5 * conso_elec_coll_batiment;
            // Scales the whole-building cost back to the costed share, as for collective gas.
            double cout_elec_coll = cout_elec_coll_batiment * (SH / SH_total);
            // Continuing the example, 3000 falls in the third tier: 158 + 0.18949 × 3000 = 726.47
            // per dwelling.
            if (conso_elec_indiv_logement < 1000.0)
                cout_elec_indiv_logement = abo_elec_tranche1 + prix_elec_tranche1 * conso_elec_indiv_logement;
            else if (conso_elec_indiv_logement < 2500.0)
                cout_elec_indiv_logement = abo_elec_tranche2 + prix_elec_tranche2 * conso_elec_indiv_logement;
            else if (conso_elec_indiv_logement < 5000.0)
                cout_elec_indiv_logement = abo_elec_tranche3 + prix_elec_tranche3 * conso_elec_indiv_logement;
            else if (conso_elec_indiv_logement < 15000.0)
                cout_elec_indiv_logement = abo_elec_tranche4 + prix_elec_tranche4 * conso_elec_indiv_logement;
            else
                cout_elec_indiv_logement = abo_elec_tranche5 + prix_elec_tranche5 * conso_elec_indiv_logement;
            // 726.47 × 4 dwellings gives 2905.88 for the individual electricity.
            double cout_elec_indiv = cout_elec_indiv_logement * Nb_logement;
            // Guard against dividing by zero; the shares of heating and hot water add back to
            // cout_elec_coll.
            if (conso_elec_coll != 0.0)
            {
                this.cout_elec_coll_ch = cout_elec_coll * conso_elec_coll_ch / conso_elec_coll;
                this.cout_elec_coll_ecs = cout_elec_coll * conso_elec_coll_ecs / conso_elec_coll;
            }

            // The nine fields below take shares whose numerators together cover all fifteen terms
            // of conso_elec_indiv, so they add back to cout_elec_indiv.
            if (conso_elec_indiv != 0.0)
            {
                // Collective cooling, ventilation and auxiliaries are added to their individual
                // counterparts and priced in these individual fields.
                this.cout_elec_indiv_ch = cout_elec_indiv * conso_elec_indiv_ch / conso_elec_indiv;
                this.cout_elec_indiv_ecs = cout_elec_indiv * conso_elec_indiv_ecs / conso_elec_indiv;
                this.cout_elec_indiv_fr = cout_elec_indiv * (conso_elec_indiv_fr + conso_elec_coll_fr) / conso_elec_indiv;
                this.cout_elec_ecl = cout_elec_indiv * conso_elec_ecl / conso_elec_indiv;
                this.cout_elec_indiv_vent = cout_elec_indiv * (conso_elec_indiv_vent + conso_elec_coll_vent) / conso_elec_indiv;
                this.cout_elec_indiv_aux_dist_ch = cout_elec_indiv * (conso_elec_indiv_aux_dist_ch + conso_elec_coll_aux_dist_ch) / conso_elec_indiv;
                this.cout_elec_indiv_aux_gen_ch = cout_elec_indiv * (conso_elec_indiv_aux_gen_ch + conso_elec_coll_aux_gen_ch) / conso_elec_indiv;
                this.cout_elec_indiv_aux_dist_ecs = cout_elec_indiv * (conso_elec_indiv_aux_dist_ecs + conso_elec_coll_aux_dist_ecs) / conso_elec_indiv;
                this.cout_elec_indiv_aux_gen_ecs = cout_elec_indiv * (conso_elec_indiv_aux_gen_ecs + conso_elec_coll_aux_gen_ecs) / conso_elec_indiv;
            }

            // Gas and electricity enter only through their split fields, which add back to the
            // tariff costs computed above.
            this.cout_total = this.cout_fioul_ch + this.cout_rcu_ch + this.cout_propane_ch + this.cout_butane_ch + this.cout_charbon_ch + this.cout_bois_granules_briquettes_ch + this.cout_bois_autres_ch + this.cout_gaz_coll_ch + this.cout_gaz_indiv_ch + this.cout_elec_coll_ch + this.cout_fioul_ecs + this.cout_rcu_ecs + this.cout_rcu_fr + this.cout_charbon_ecs + this.cout_propane_ecs + this.cout_butane_ecs + this.cout_bois_granules_briquettes_ecs + this.cout_bois_autres_ecs + this.cout_gaz_coll_ecs + this.cout_gaz_indiv_ecs + this.cout_elec_coll_ecs + this.cout_elec_coll_fr + this.cout_elec_ecl + this.cout_elec_coll_vent + this.cout_elec_indiv_aux_dist_ch + this.cout_elec_indiv_aux_gen_ch + this.cout_elec_indiv_ch + this.cout_elec_indiv_ecs + this.cout_elec_indiv_fr + this.cout_elec_indiv_vent + this.cout_elec_indiv_aux_dist_ecs + this.cout_elec_indiv_aux_gen_ecs;
        }
    }
}

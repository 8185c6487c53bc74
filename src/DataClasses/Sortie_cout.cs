/*
 * Groups cost results as public double fields, split by energy carrier and use, plus a total;
 * unlike the other output classes here, any caller can write them, and each starts at zero until
 * set.
 */
using System.Runtime.InteropServices;

namespace DPE.DataClasses
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Sortie_cout
    {
        //consommations énergétiques
        public double cout_total;
        public double cout_fioul_ch;
        public double cout_rcu_ch;
        public double cout_propane_ch;
        public double cout_butane_ch;
        public double cout_charbon_ch;
        public double cout_bois_granules_briquettes_ch;
        public double cout_bois_autres_ch;
        public double cout_gaz_coll_ch;
        public double cout_gaz_indiv_ch;
        public double cout_elec_coll_ch;
        public double cout_elec_indiv_ch;
        public double cout_fioul_ecs;
        public double cout_rcu_ecs;
        public double cout_charbon_ecs;
        public double cout_propane_ecs;
        public double cout_butane_ecs;
        public double cout_bois_granules_briquettes_ecs;
        public double cout_bois_autres_ecs;
        public double cout_gaz_coll_ecs;
        public double cout_gaz_indiv_ecs;
        public double cout_elec_coll_ecs;
        public double cout_elec_ecl;
        public double cout_elec_indiv_ecs;
        public double cout_elec_fr;
        public double cout_rcu_fr;
        public double cout_elec_vent;
        public double cout_elec_aux_dist_ch;
        public double cout_elec_aux_dist_ecs;
        public double cout_elec_aux_gen_ch;
        public double cout_elec_aux_gen_ecs;
        public double cout_elec_au;
    }
}

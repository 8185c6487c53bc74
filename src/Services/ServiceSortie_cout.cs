/*
 * Turns a Sortie_cout result into an XML subtree named Sortie_cout. It writes the total first,
 * then three groups: Cout_chauffage, Cout_ecs and Cout_autres. The first two groups use the same
 * thirteen tags in the same order, each reading the matching _ch or _ecs field, so they can be
 * compared tag by tag.
 */
using DPE.DataClasses;
using System.Xml.Linq;

namespace DPE.Services
{
    /// <summary>
    /// Holds no state; ServiceSortie_batiment creates a new one on each call.
    /// </summary>
    class ServiceSortie_cout
    {
        /// <summary>
        /// A null SortieA throws NullReferenceException at the first field read, before anything is
        /// returned.
        /// </summary>
        public XElement CreeXMLElementAPartirDe(Sortie_cout SortieA)
        {
            XElement Sortie_cout = new XElement("Sortie_cout");
            XElement Cout_chauffage = new XElement("Cout_chauffage");
            XElement Cout_ecs = new XElement("Cout_ecs");
            XElement Cout_autres = new XElement("Cout_autres");

            Cout_chauffage.Add(new XElement("autres_bois", SortieA.cout_bois_autres_ch));
            Cout_chauffage.Add(new XElement("granules_briquettes", SortieA.cout_bois_granules_briquettes_ch));
            Cout_chauffage.Add(new XElement("butane", SortieA.cout_butane_ch));
            Cout_chauffage.Add(new XElement("charbon", SortieA.cout_charbon_ch));

            // Electricity and gas each get separate collective and individual entries, while every
            // other carrier has a single entry.
            Cout_chauffage.Add(new XElement("electricite_collectif", SortieA.cout_elec_coll_ch));
            Cout_chauffage.Add(new XElement("electricite_individuel", SortieA.cout_elec_indiv_ch));

            Cout_chauffage.Add(new XElement("fioul", SortieA.cout_fioul_ch));
            Cout_chauffage.Add(new XElement("gaz_collectif", SortieA.cout_gaz_coll_ch));
            Cout_chauffage.Add(new XElement("gaz_individuel", SortieA.cout_gaz_indiv_ch));

            Cout_chauffage.Add(new XElement("propane", SortieA.cout_propane_ch));

            Cout_chauffage.Add(new XElement("rcu", SortieA.cout_rcu_ch));
            // Auxiliary electricity costs come last in the group, distribution before generation;
            // the ECS group repeats this order.
            Cout_chauffage.Add(new XElement("auxiliaires_distribution", SortieA.cout_elec_aux_dist_ch));
            Cout_chauffage.Add(new XElement("auxiliaires_generation", SortieA.cout_elec_aux_gen_ch));

            Cout_ecs.Add(new XElement("autres_bois", SortieA.cout_bois_autres_ecs));
            Cout_ecs.Add(new XElement("granules_briquettes", SortieA.cout_bois_granules_briquettes_ecs));
            Cout_ecs.Add(new XElement("butane", SortieA.cout_butane_ecs));
            Cout_ecs.Add(new XElement("charbon", SortieA.cout_charbon_ecs));

            Cout_ecs.Add(new XElement("electricite_collectif", SortieA.cout_elec_coll_ecs));
            Cout_ecs.Add(new XElement("electricite_individuel", SortieA.cout_elec_indiv_ecs));

            Cout_ecs.Add(new XElement("fioul", SortieA.cout_fioul_ecs));
            Cout_ecs.Add(new XElement("gaz_collectif", SortieA.cout_gaz_coll_ecs));
            Cout_ecs.Add(new XElement("gaz_individuel", SortieA.cout_gaz_indiv_ecs));

            Cout_ecs.Add(new XElement("propane", SortieA.cout_propane_ecs));

            Cout_ecs.Add(new XElement("rcu", SortieA.cout_rcu_ecs));
            Cout_ecs.Add(new XElement("auxiliaires_distribution", SortieA.cout_elec_aux_dist_ecs));
            Cout_ecs.Add(new XElement("auxiliaires_generation", SortieA.cout_elec_aux_gen_ecs));

            // Cout_autres has no _ch/_ecs pairing: it holds cooling, by electricity and by
            // network, then lighting and ventilation.
            Cout_autres.Add(new XElement("froid_electricite", SortieA.cout_elec_fr));
            Cout_autres.Add(new XElement("froid_reseau", SortieA.cout_rcu_fr));
            Cout_autres.Add(new XElement("eclairage", SortieA.cout_elec_ecl));
            Cout_autres.Add(new XElement("ventilation", SortieA.cout_elec_vent));

            // cout_total is written as stored, not summed from the groups below, and is the first
            // child.
            Sortie_cout.Add(new XElement("cout_total", SortieA.cout_total));
            Sortie_cout.Add(Cout_chauffage);
            Sortie_cout.Add(Cout_ecs);
            Sortie_cout.Add(Cout_autres);

            return Sortie_cout;
        }
    }
}

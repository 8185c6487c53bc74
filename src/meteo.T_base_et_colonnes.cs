/*
 * Derives a base temperature from a climate zone and an altitude class, and lists the weather
 * table columns by name.
 */
using System;

namespace DPE
{
    internal partial class meteo
    {
        /// <summary>
        /// Picks a starting value from the zone name (H1 gives -9.5, H2 gives -6.5, anything else
        /// -3.5), with H1 tested first. It then subtracts 2 per altitude step, so an H2 zone with
        /// altitude value 2 gives -6.5 - 4 = -10.5.
        /// </summary>
        internal double T_base(E_zone_climatique zone, E_altitude alt)
        {
            if (zone.ToString().Contains("H1"))
                return -9.5 - (int)alt * 2;
            else if (zone.ToString().Contains("H2"))
                return -6.5 - (int)alt * 2;
            else
                return -3.5 - (int)alt * 2; //H3
        }

        /// <summary>
        /// Members take implicit values 0 to 17 in declaration order, so inserting one shifts every
        /// later value.
        /// </summary>
        internal enum Liste_tab_meteo
        {
            t_ext,
            ensoleillement,
            nref_19,
            dh_19,
            dh_14,
            tefs,
            nref_20,
            nref_21,
            dh_20,
            dh_21,
            nref_26,
            nref_28,
            dh_26,
            dh_28,
            ensoleillement_clim,
            textmoy_clim,
            ensoleillement_clim_26,
            textmoy_clim_26
        }
    }
}

namespace DPE
{
    internal partial class meteo
    {
        /// <summary>
        /// Only meteo can replace these tables, but any caller holding the array can still change
        /// its elements.
        /// </summary>
        internal double[,,,] meteo_tab { get; private set; }
        internal double[,,,] meteo_tab_ancien { get; private set; }
        internal double[,] meteo_tab_vent { get; private set; }
        internal double[,] meteo_tab_Epv { get; private set; }
        /// <summary>
        /// Unlike the tables above, any code in the assembly can reassign these fields.
        /// </summary>
        internal int[] Ni;
        internal int[] Nj_mois;
        internal int[,] Nhi;
        internal double[,] Fch_ecs_tab;
    }
}

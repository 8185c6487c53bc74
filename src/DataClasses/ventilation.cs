using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

using System.Xml.Serialization;

namespace DPE.DataClasses
{
    /// <summary>
    /// Ventilation input; the year and the types select the conventional values the engine uses.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ventilation
    {

        // information générale
        // année d'installation du
        public int annee_installation { get; set; }
        // type système de ventilation
        public E_type_ventilation type_vent { get; set; }
        // type de VMC si cas où le système de ventilation est VMC

        public E_type_VMC type_VMC { get; set; }




        // DonneesEntrees.Cvc.airCreation.aeraulique.P_vent
        // Caractéristiques aérauliques du ventilateur
        // Puissance électrique ventilateur
        public double P_vent { get; set; }

        //Q4Pa_conv
        // Débit de fuite conventionnel sous 4Pa en m3/h
        public double Q4Pa_conv { get; set; }

        // Besoins
        // Count($Type_alimentation_entree$["aeraulique"]["NF_4_2"])>0
        // Type exposition au vent 
        public E_type_exposition_facade Exposition_facades { get; set; }

        // 	surface_deperditive["Toitures"]+surface_deperditive["Parois_Verticales"]+$Type_alimentation_entree$["aeraulique"]["NF_48"]
        // Somme des surfaces déperditives hors plancher bas
        public double Surface_deperditive_horsPB { get; set; }

        // Deperditions_Enveloppe("DR")
        // Déperditions par les parois/enveloppe
        public double DR { get; set; }

    }

}

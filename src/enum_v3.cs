/*
 * Maps the coded fields of the DPE model to enums that XmlSerializer writes and reads through each
 * member's XmlEnum name, a decimal code string, instead of the member identifier. Members are not
 * given explicit values except in E_mois and one member of E_type_generateur, so C# numbers them
 * upward from 0, and every XML code here equals the member's integer value. This lets the same
 * number be used as an integer or as XML text. When reading, XmlSerializer accepts only the listed
 * codes as exact text, and any other code makes deserialization fail. Most enums use 0 as a "sans
 * objet" placeholder, which is also what an unset field of that type holds.
 */
namespace DPE
{
    /// <summary>
    /// Codes 0 to 2 follow declaration order, so absent is 0 and is the default for a field that is
    /// never assigned.
    /// </summary>
    public enum E_eqpt_intermittence_collectif
    {
        [System.Xml.Serialization.XmlEnum(Name = "0")]
        absent,
        [System.Xml.Serialization.XmlEnum(Name = "1")]
        central_collectif,
        [System.Xml.Serialization.XmlEnum(Name = "2")]
        central_collectif_avec_detection_presence
    }

    /// <summary>
    /// Codes run from 0 to 4 and match the implicit values; sans_objet (0) is what an unassigned
    /// field serializes as. Renaming a member leaves the XML unchanged, but editing a Name string
    /// changes the written code and stops older files from reading back.
    /// </summary>
    public enum E_inclinaison_capteur
    {
        [System.Xml.Serialization.XmlEnum(Name = "0")]
        sans_objet,
        [System.Xml.Serialization.XmlEnum(Name = "1")]
        zero_degres,
        [System.Xml.Serialization.XmlEnum(Name = "2")]
        trente_degres,
        [System.Xml.Serialization.XmlEnum(Name = "3")]
        soixante_degres,
        [System.Xml.Serialization.XmlEnum(Name = "4")]
        quatre_vingt_dix_degres
    }

    /// <summary>
    /// Same layout as E_isolation_reseau (0 is sans_objet, then 1 and 2), but the two are separate
    /// types, so moving a value from one to the other needs an explicit cast through int.
    /// </summary>
    public enum E_isolation_equipement_reseau
    {
        [System.Xml.Serialization.XmlEnum(Name = "0")]
        sans_objet,
        [System.Xml.Serialization.XmlEnum(Name = "1")]
        installation_non_isoles,
        [System.Xml.Serialization.XmlEnum(Name = "2")]
        installation_isoles
    }

    /// <summary>
    /// The three codes 0, 1 and 2 are the implicit values. A cast such as (E_isolation_reseau)2
    /// gives reseau_collectif_isole, and it serializes as "2".
    /// </summary>
    public enum E_isolation_reseau
    {
        [System.Xml.Serialization.XmlEnum(Name = "0")]
        sans_objet,
        [System.Xml.Serialization.XmlEnum(Name = "1")]
        reseau_collectif_non_isole,
        [System.Xml.Serialization.XmlEnum(Name = "2")]
        reseau_collectif_isole
    }

    /// <summary>
    /// This is the only enum here with no member at 0. An E_mois field that is never assigned holds
    /// 0, which has no member and no XML code, so XmlSerializer cannot write it as a month.
    /// </summary>
    public enum E_mois
    {
        /// <summary>
        /// Explicit values make each member's integer equal its month number and its XML code. For
        /// example, (int)E_mois.Mars is 3 and is written as "3". Without "= 1" here, Janvier would
        /// be 0 while still written as "1", and every later member would be off by one.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "1")]
        Janvier = 1,

        [System.Xml.Serialization.XmlEnum(Name = "2")]
        Février = 2,

        [System.Xml.Serialization.XmlEnum(Name = "3")]
        Mars = 3,

        [System.Xml.Serialization.XmlEnum(Name = "4")]
        Avril = 4,

        [System.Xml.Serialization.XmlEnum(Name = "5")]
        Mai = 5,

        [System.Xml.Serialization.XmlEnum(Name = "6")]
        Juin = 6,

        [System.Xml.Serialization.XmlEnum(Name = "7")]
        Juillet = 7,

        [System.Xml.Serialization.XmlEnum(Name = "8")]
        Aout = 8,

        [System.Xml.Serialization.XmlEnum(Name = "9")]
        Septembre = 9,

        [System.Xml.Serialization.XmlEnum(Name = "10")]
        Octobre = 10,

        [System.Xml.Serialization.XmlEnum(Name = "11")]
        Novembre = 11,

        [System.Xml.Serialization.XmlEnum(Name = "12")]
        Decembre = 12
    }

    /// <summary>
    /// Codes 0 to 5 follow declaration order, with sans_objet at 0 and the five orientations at 1
    /// to 5. Inserting a member in the middle would shift the integers of those after it while
    /// their written codes stay fixed.
    /// </summary>
    public enum E_orientation_capteur
    {
        [System.Xml.Serialization.XmlEnum(Name = "0")]
        sans_objet,
        [System.Xml.Serialization.XmlEnum(Name = "1")]
        Est,
        [System.Xml.Serialization.XmlEnum(Name = "2")]
        Sud_Est,
        [System.Xml.Serialization.XmlEnum(Name = "3")]
        Sud,
        [System.Xml.Serialization.XmlEnum(Name = "4")]
        Sud_Ouest,
        [System.Xml.Serialization.XmlEnum(Name = "5")]
        Ouest
    }

    /// <summary>
    /// sans_objet is 0 and the four kinds run from 1 to 4. Reading text such as "5" fails, because
    /// XmlSerializer only accepts listed codes.
    /// </summary>
    public enum E_type_CET
    {
        [System.Xml.Serialization.XmlEnum(Name = "0")]
        sans_objet,
        [System.Xml.Serialization.XmlEnum(Name = "1")]
        CET_sur_air_exterieur,
        [System.Xml.Serialization.XmlEnum(Name = "2")]
        CET_sur_air_extrait,
        [System.Xml.Serialization.XmlEnum(Name = "3")]
        PAC_double_service,
        [System.Xml.Serialization.XmlEnum(Name = "4")]
        COP_connu
    }

    /// <summary>
    /// Unlike most enums in this namespace, there is no "sans objet" member. 0 is SF, so a field
    /// left unassigned is read and written as SF rather than as "not applicable".
    /// </summary>
    public enum E_type_VMC
    {
        [System.Xml.Serialization.XmlEnum(Name = "0")]
        SF,
        [System.Xml.Serialization.XmlEnum(Name = "1")]
        SFHygro,
        [System.Xml.Serialization.XmlEnum(Name = "2")]
        DF,
        [System.Xml.Serialization.XmlEnum(Name = "3")]
        Vent_hybride,
        [System.Xml.Serialization.XmlEnum(Name = "4")]
        Naturelle
    }

    /// <summary>
    /// Codes 0 to 4, with sans_objet as the default. The three vertical variants are 2 to 4 and the
    /// horizontal one is 1.
    /// </summary>
    public enum E_type_ballon_electrique
    {
        [System.Xml.Serialization.XmlEnum(Name = "0")]
        sans_objet,
        [System.Xml.Serialization.XmlEnum(Name = "1")]
        chauffe_eau_horizontal,
        [System.Xml.Serialization.XmlEnum(Name = "2")]
        chauffe_eau_vertical_Autres_ou_inconnue,
        [System.Xml.Serialization.XmlEnum(Name = "3")]
        chauffe_eau_vertical_classeB_ou_2etoiles,
        [System.Xml.Serialization.XmlEnum(Name = "4")]
        chauffe_eau_vertical_classeC_ou_3etoiles
    }

    /// <summary>
    /// Codes 0 to 2, with sans_objet at 0, so an unassigned field is written as "0".
    /// </summary>
    public enum E_type_chauffage
    {
        [System.Xml.Serialization.XmlEnum(Name = "0")]
        sans_objet,
        [System.Xml.Serialization.XmlEnum(Name = "1")]
        chauffage_divisé,
        [System.Xml.Serialization.XmlEnum(Name = "2")]
        chauffage_centralisé
    }

    /// <summary>
    /// Sans_objet is 0 and the four fuel kinds follow from 1 to 4, each integer equal to its XML
    /// code.
    /// </summary>
    public enum E_type_combustible_bois
    {
        [System.Xml.Serialization.XmlEnum(Name = "0")]
        Sans_objet,
        [System.Xml.Serialization.XmlEnum(Name = "1")]
        bûches,
        [System.Xml.Serialization.XmlEnum(Name = "2")]
        granulés_ou_briquettes,
        [System.Xml.Serialization.XmlEnum(Name = "3")]
        plaquettes_forestières,
        [System.Xml.Serialization.XmlEnum(Name = "4")]
        plaquettes_industrie
    }

    /// <summary>
    /// Seven codes, 0 to 6. The collective networks take 3 and 4 and the individual ones take 5 and
    /// 6, in the same HT-then-BT order.
    /// </summary>
    public enum E_type_distribution_chauffage
    {
        [System.Xml.Serialization.XmlEnum(Name = "0")]
        Sans_objet,
        [System.Xml.Serialization.XmlEnum(Name = "1")]
        Pas_de_réseau_de_distribution,
        [System.Xml.Serialization.XmlEnum(Name = "2")]
        Réseau_aéraulique,
        [System.Xml.Serialization.XmlEnum(Name = "3")]
        Réseau_collectif_eau_chaude_HT_sup_65C,
        [System.Xml.Serialization.XmlEnum(Name = "4")]
        Réseau_collectif_eau_chaude_moyenne_ou_BT_inf_65C,
        [System.Xml.Serialization.XmlEnum(Name = "5")]
        Réseau_individuel_eau_chaude_HT_sup_65C,
        [System.Xml.Serialization.XmlEnum(Name = "6")]
        Réseau_individuel_eau_chaude_moyenne_ou_BT_inf_65C
    }

    /// <summary>
    /// Codes 0 to 3. Sans_objet is the default, and the three emitter roles follow in declaration
    /// order.
    /// </summary>
    public enum E_type_emetteur
    {
        [System.Xml.Serialization.XmlEnum(Name = "0")]
        Sans_objet,
        [System.Xml.Serialization.XmlEnum(Name = "1")]
        Emetteur_principal,
        [System.Xml.Serialization.XmlEnum(Name = "2")]
        Emetteur_appoint,
        [System.Xml.Serialization.XmlEnum(Name = "3")]
        Emetteur_SdB_electrique
    }

    /// <summary>
    /// Nine codes, 0 to 8. Codes 1 and 2 carry the same member names as in
    /// E_type_regulation_chauffage, but from code 3 on the two lists differ. Because the types are
    /// separate, a value of one is not a value of the other without a cast.
    /// </summary>
    public enum E_type_emetteur_chauffage
    {
        [System.Xml.Serialization.XmlEnum(Name = "0")]
        Sans_objet,
        [System.Xml.Serialization.XmlEnum(Name = "1")]
        Convecteur_électrique_NFC_NF2_etoiles_et_NF3_etoiles,
        [System.Xml.Serialization.XmlEnum(Name = "2")]
        Panneau_rayonnant_ou_radiateur_électrique_NFC_NF2_etoiles_et_NF3_etoiles,
        [System.Xml.Serialization.XmlEnum(Name = "3")]
        Autre_emetteur_effet_joule,
        [System.Xml.Serialization.XmlEnum(Name = "4")]
        Soufflage_air_chaud,
        [System.Xml.Serialization.XmlEnum(Name = "5")]
        Radiateur,
        [System.Xml.Serialization.XmlEnum(Name = "6")]
        Plancher_chauffant,
        [System.Xml.Serialization.XmlEnum(Name = "7")]
        Plafond_chauffant,
        [System.Xml.Serialization.XmlEnum(Name = "8")]
        Autre_équipement
    }

    /// <summary>
    /// There is no "sans objet" member. 0 is Plusieurs_facades_exposees, so an unassigned field
    /// reads as several exposed façades.
    /// </summary>
    public enum E_type_exposition_facade
    {
        [System.Xml.Serialization.XmlEnum(Name = "0")]
        Plusieurs_facades_exposees,
        [System.Xml.Serialization.XmlEnum(Name = "1")]
        Une_seule_facade_exposee
    }

    /// <summary>
    /// Codes 0 to 9 are implicit. Integer 10 has no member, so a value cast from 10 has no XML
    /// code.
    /// </summary>
    public enum E_type_generateur
    {
        [System.Xml.Serialization.XmlEnum(Name = "0")]
        Sans_objet,
        [System.Xml.Serialization.XmlEnum(Name = "1")]
        chaudière,
        [System.Xml.Serialization.XmlEnum(Name = "2")]
        générateur_air_chaud_standard,
        [System.Xml.Serialization.XmlEnum(Name = "3")]
        radiateurs_gaz,
        [System.Xml.Serialization.XmlEnum(Name = "4")]
        chaudière_bois,
        [System.Xml.Serialization.XmlEnum(Name = "5")]
        hybride,
        [System.Xml.Serialization.XmlEnum(Name = "6")]
        reseau_chaleur,
        [System.Xml.Serialization.XmlEnum(Name = "7")]
        EJ_direct,
        [System.Xml.Serialization.XmlEnum(Name = "8")]
        chaudière_electrique,
        [System.Xml.Serialization.XmlEnum(Name = "9")]
        PAC,
        /// <summary>
        /// The explicit 11 skips 10. The members after it keep counting from here, so 12 to 15
        /// still match their XML codes. Without "= 11", this member would be 10 while still being
        /// written as "11".
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "11")]
        cuisinières_foyerfermé_poele_buche_insert = 11,
        /// <summary>
        /// This is implicitly 12, one past the explicit 11, which matches its "12" code. The same
        /// holds for each following member up to chauffe_eau_gaz at 15.
        /// </summary>
        [System.Xml.Serialization.XmlEnum(Name = "12")]
        poêle_granulés,
        [System.Xml.Serialization.XmlEnum(Name = "13")]
        poele_fioul_GPL,
        [System.Xml.Serialization.XmlEnum(Name = "14")]
        accumulateur_gaz,
        [System.Xml.Serialization.XmlEnum(Name = "15")]
        chauffe_eau_gaz
    }

    /// <summary>
    /// There is no "sans objet" member. 0 is immeuble_collectif, which is what a field left unset
    /// holds and writes.
    /// </summary>
    public enum E_type_logement
    {
        [System.Xml.Serialization.XmlEnum(Name = "0")]
        immeuble_collectif,
        [System.Xml.Serialization.XmlEnum(Name = "1")]
        maison_individuelle,
        [System.Xml.Serialization.XmlEnum(Name = "2")]
        appartement,
        [System.Xml.Serialization.XmlEnum(Name = "3")]
        appartement_a_partir_immeuble
    }

    /// <summary>
    /// Codes 0 to 3, with sans_objet as the default. The three production modes take 1 to 3 in
    /// declaration order.
    /// </summary>
    public enum E_type_prod_Ecs
    {
        [System.Xml.Serialization.XmlEnum(Name = "0")]
        sans_objet,
        [System.Xml.Serialization.XmlEnum(Name = "1")]
        instantanée,
        [System.Xml.Serialization.XmlEnum(Name = "2")]
        intégré_production,
        [System.Xml.Serialization.XmlEnum(Name = "3")]
        accumulée
    }

    /// <summary>
    /// Codes 0 to 3. CET is 2 here and is a different type from E_type_CET, which describes the
    /// kind of CET.
    /// </summary>
    public enum E_type_production
    {
        [System.Xml.Serialization.XmlEnum(Name = "0")]
        sans_objet,
        [System.Xml.Serialization.XmlEnum(Name = "1")]
        electrique_classique,
        [System.Xml.Serialization.XmlEnum(Name = "2")]
        CET,
        [System.Xml.Serialization.XmlEnum(Name = "3")]
        autre_type_chauffe_eau
    }

    /// <summary>
    /// Sixteen codes, 0 to 15, all implicit and contiguous. Adding a member anywhere but at the end
    /// would renumber every member after it while their XmlEnum codes stayed put.
    /// </summary>
    public enum E_type_regulation_chauffage
    {
        [System.Xml.Serialization.XmlEnum(Name = "0")]
        Sans_objet,
        [System.Xml.Serialization.XmlEnum(Name = "1")]
        Convecteur_électrique_NFC_NF2_etoiles_et_NF3_etoiles,
        [System.Xml.Serialization.XmlEnum(Name = "2")]
        Panneau_rayonnant_ou_radiateur_électrique_NFC_NF2_etoiles_et_NF3_etoiles,
        [System.Xml.Serialization.XmlEnum(Name = "3")]
        Autres_émetteurs_à_effet_joule,
        [System.Xml.Serialization.XmlEnum(Name = "4")]
        Plancher_ou_plafond_rayonnant_électrique_avec_régulation_terminale,
        [System.Xml.Serialization.XmlEnum(Name = "5")]
        Plancher_ou_plafond_rayonnant_électrique_sans_régulation,
        [System.Xml.Serialization.XmlEnum(Name = "6")]
        Radiateur_électrique_à_accumulation,
        [System.Xml.Serialization.XmlEnum(Name = "7")]
        Plancher_ou_plafond_chauffant_à_eau_en_individuel,
        [System.Xml.Serialization.XmlEnum(Name = "8")]
        Plancher_ou_plafond_chauffant_à_eau_en_collectif,
        [System.Xml.Serialization.XmlEnum(Name = "9")]
        Radiateur_gaz_à_ventouse_ou_sur_conduit_de_fumée,
        [System.Xml.Serialization.XmlEnum(Name = "10")]
        Poêle_charbon_bois_fioul_GPL,
        [System.Xml.Serialization.XmlEnum(Name = "11")]
        Radiateur_eau_chaude_sans_robinet_thermostatique,
        [System.Xml.Serialization.XmlEnum(Name = "12")]
        Radiateur_eau_chaude_avec_robinet_thermostatique,
        [System.Xml.Serialization.XmlEnum(Name = "13")]
        Convecteur_bijonction,
        [System.Xml.Serialization.XmlEnum(Name = "14")]
        Air_soufflé,
        [System.Xml.Serialization.XmlEnum(Name = "15")]
        autres
    }

    /// <summary>
    /// Codes 0 to 3. sans_objet is 0, and the three solar configurations take 1 to 3.
    /// </summary>
    public enum E_type_solaire
    {
        [System.Xml.Serialization.XmlEnum(Name = "0")]
        sans_objet,
        [System.Xml.Serialization.XmlEnum(Name = "1")]
        Ecs_solaire_seule_sup_5ans,
        [System.Xml.Serialization.XmlEnum(Name = "2")]
        Ecs_solaire_seule_inf_5ans,
        [System.Xml.Serialization.XmlEnum(Name = "3")]
        Chauffage_plus_ECS_solaire
    }

    /// <summary>
    /// Thirty-eight codes, 0 to 37, all implicit and contiguous, with no "sans objet" member. An
    /// unassigned field is 0, Ventilation_par_ouverture_des_fenêtres. As with every enum here,
    /// ToString returns the member identifier, not the numeric code written to XML.
    /// </summary>
    public enum E_type_ventilation
    {
        [System.Xml.Serialization.XmlEnum(Name = "0")]
        Ventilation_par_ouverture_des_fenêtres,
        [System.Xml.Serialization.XmlEnum(Name = "1")]
        Ventilation_par_entrées_dair_hautes_et_basses,
        [System.Xml.Serialization.XmlEnum(Name = "2")]
        VMC_SF_Auto_réglable_1982,
        [System.Xml.Serialization.XmlEnum(Name = "3")]
        VMC_SF_Auto_réglable_de_1982_à_2000,
        [System.Xml.Serialization.XmlEnum(Name = "4")]
        VMC_SF_Auto_réglable_de_2001_à_2012,
        [System.Xml.Serialization.XmlEnum(Name = "5")]
        VMC_SF_Auto_réglable_après_2012,
        [System.Xml.Serialization.XmlEnum(Name = "6")]
        VMC_SF_Hygro_A_2001,
        [System.Xml.Serialization.XmlEnum(Name = "7")]
        VMC_SF_Hygro_A_de_2001_a_2012,
        [System.Xml.Serialization.XmlEnum(Name = "8")]
        VMC_SF_Hygro_A_après_2012,
        [System.Xml.Serialization.XmlEnum(Name = "9")]
        VMC_SF_Gaz_2001,
        [System.Xml.Serialization.XmlEnum(Name = "10")]
        VMC_SF_Gaz_de_2001_à_2012,
        [System.Xml.Serialization.XmlEnum(Name = "11")]
        VMC_SF_Gaz_après_2012,
        [System.Xml.Serialization.XmlEnum(Name = "12")]
        VMC_SF_Hygro_B_2001,
        [System.Xml.Serialization.XmlEnum(Name = "13")]
        VMC_SF_Hygro_B_de_2001_à_2012,
        [System.Xml.Serialization.XmlEnum(Name = "14")]
        VMC_SF_Hygro_B_après_2012,
        [System.Xml.Serialization.XmlEnum(Name = "15")]
        VMC_Basse_pression_Auto_réglable,
        [System.Xml.Serialization.XmlEnum(Name = "16")]
        VMC_Basse_pression_Hygro_A,
        [System.Xml.Serialization.XmlEnum(Name = "17")]
        VMC_Basse_pression_Hygro_B,
        [System.Xml.Serialization.XmlEnum(Name = "18")]
        VMC_DF_individuelle_avec_échangeur_avant_2012,
        [System.Xml.Serialization.XmlEnum(Name = "19")]
        VMC_DF_individuelle_avec_échangeur_après_2012,
        [System.Xml.Serialization.XmlEnum(Name = "20")]
        VMC_DF_collective_avec_échangeur_avant_2012,
        [System.Xml.Serialization.XmlEnum(Name = "21")]
        VMC_DF_collective_avec_échangeur_après_2012,
        [System.Xml.Serialization.XmlEnum(Name = "22")]
        VMC_DF_sans_échangeur_avant_2012,
        [System.Xml.Serialization.XmlEnum(Name = "23")]
        VMC_DF_sans_échangeur_après_2012,
        [System.Xml.Serialization.XmlEnum(Name = "24")]
        Ventilation_naturelle_par_conduit,
        [System.Xml.Serialization.XmlEnum(Name = "25")]
        Ventilation_hybride_2001,
        [System.Xml.Serialization.XmlEnum(Name = "26")]
        Ventilation_hybride_de_2001_à_2012,
        [System.Xml.Serialization.XmlEnum(Name = "27")]
        Ventilation_hybride_après_2012,
        [System.Xml.Serialization.XmlEnum(Name = "28")]
        Ventilation_hybride_avec_entrées_dair_hygro_2001,
        [System.Xml.Serialization.XmlEnum(Name = "29")]
        Ventilation_hybride_avec_entrées_dair_hygro_de_2001_a_2012,
        [System.Xml.Serialization.XmlEnum(Name = "30")]
        Ventilation_hybride_avec_entrées_dair_hygro_après_2012,
        [System.Xml.Serialization.XmlEnum(Name = "31")]
        Ventilation_mécanique_sur_conduit_existant_avant_2012,
        [System.Xml.Serialization.XmlEnum(Name = "32")]
        Ventilation_mécanique_sur_conduit_existant_après_2012,
        [System.Xml.Serialization.XmlEnum(Name = "33")]
        Ventilation_naturelle_par_conduit_avec_entrées_dair_hygro,
        [System.Xml.Serialization.XmlEnum(Name = "34")]
        Puits_climatique_sans_echangeur_2012,
        [System.Xml.Serialization.XmlEnum(Name = "35")]
        Puits_climatique_sans_echangeur_après_2012,
        [System.Xml.Serialization.XmlEnum(Name = "36")]
        Puits_climatique_avec_echangeur_2012,
        [System.Xml.Serialization.XmlEnum(Name = "37")]
        Puits_climatique_avec_echangeur_après_2012
    }

    /// <summary>
    /// This enum has no access modifier, so it is internal and visible only inside this assembly,
    /// unlike the other enums here. Its codes run from 0 to 3, with air_soufflé as the default.
    /// </summary>
    enum E_typo_emetteur
    {
        [System.Xml.Serialization.XmlEnum(Name = "0")]
        air_soufflé,
        [System.Xml.Serialization.XmlEnum(Name = "1")]
        radiateur,
        [System.Xml.Serialization.XmlEnum(Name = "2")]
        plancher_chauffant,
        [System.Xml.Serialization.XmlEnum(Name = "3")]
        plafond_chauffant
    }

    /// <summary>
    /// Sans_objet is 0 and the eight zones follow from 1 to 8. For example, H2a is 4 and H3 is 8.
    /// </summary>
    public enum E_zone_climatique
    {
        [System.Xml.Serialization.XmlEnum(Name = "0")]
        Sans_objet,
        [System.Xml.Serialization.XmlEnum(Name = "1")]
        H1a,
        [System.Xml.Serialization.XmlEnum(Name = "2")]
        H1b,
        [System.Xml.Serialization.XmlEnum(Name = "3")]
        H1c,
        [System.Xml.Serialization.XmlEnum(Name = "4")]
        H2a,
        [System.Xml.Serialization.XmlEnum(Name = "5")]
        H2b,
        [System.Xml.Serialization.XmlEnum(Name = "6")]
        H2c,
        [System.Xml.Serialization.XmlEnum(Name = "7")]
        H2d,
        [System.Xml.Serialization.XmlEnum(Name = "8")]
        H3
    }

    /// <summary>
    /// Codes 0 to 3. Mixte is 3 and sits after the two single uses, Chauffage_seul at 1 and
    /// ECS_seul at 2.
    /// </summary>
    public enum Id_fou_gen
    {
        [System.Xml.Serialization.XmlEnum(Name = "0")]
        Sans_objet,
        [System.Xml.Serialization.XmlEnum(Name = "1")]
        Chauffage_seul,
        [System.Xml.Serialization.XmlEnum(Name = "2")]
        ECS_seul,
        [System.Xml.Serialization.XmlEnum(Name = "3")]
        Mixte
    }

    /// <summary>
    /// Codes 0 to 3, with Sans_objet as the default and the three combustion kinds in declaration
    /// order.
    /// </summary>
    public enum combustion
    {
        [System.Xml.Serialization.XmlEnum(Name = "0")]
        Sans_objet,
        [System.Xml.Serialization.XmlEnum(Name = "1")]
        standard,
        [System.Xml.Serialization.XmlEnum(Name = "2")]
        basse_temperature,
        [System.Xml.Serialization.XmlEnum(Name = "3")]
        condensation
    }

    /// <summary>
    /// Nine codes, 0 to 8, all implicit. Adding a member anywhere but at the end would shift the
    /// integers of the members after it.
    /// </summary>
    public enum energie_generateur
    {
        [System.Xml.Serialization.XmlEnum(Name = "0")]
        Sans_objet,
        [System.Xml.Serialization.XmlEnum(Name = "1")]
        electricité,
        [System.Xml.Serialization.XmlEnum(Name = "2")]
        gaz,
        [System.Xml.Serialization.XmlEnum(Name = "3")]
        fioul,
        [System.Xml.Serialization.XmlEnum(Name = "4")]
        bois,
        [System.Xml.Serialization.XmlEnum(Name = "5")]
        RCU,
        [System.Xml.Serialization.XmlEnum(Name = "6")]
        propane,
        [System.Xml.Serialization.XmlEnum(Name = "7")]
        charbon,
        [System.Xml.Serialization.XmlEnum(Name = "8")]
        butane
    }

    /// <summary>
    /// Each installation_n member has integer value and XML code n, from 1 to 11, and Sans_objet is
    /// 0. Casting an int above 11 gives a value with no XML code.
    /// </summary>
    public enum id_installation
    {
        [System.Xml.Serialization.XmlEnum(Name = "0")]
        Sans_objet,
        [System.Xml.Serialization.XmlEnum(Name = "1")]
        installation_1,
        [System.Xml.Serialization.XmlEnum(Name = "2")]
        installation_2,
        [System.Xml.Serialization.XmlEnum(Name = "3")]
        installation_3,
        [System.Xml.Serialization.XmlEnum(Name = "4")]
        installation_4,
        [System.Xml.Serialization.XmlEnum(Name = "5")]
        installation_5,
        [System.Xml.Serialization.XmlEnum(Name = "6")]
        installation_6,
        [System.Xml.Serialization.XmlEnum(Name = "7")]
        installation_7,
        [System.Xml.Serialization.XmlEnum(Name = "8")]
        installation_8,
        [System.Xml.Serialization.XmlEnum(Name = "9")]
        installation_9,
        [System.Xml.Serialization.XmlEnum(Name = "10")]
        installation_10,
        [System.Xml.Serialization.XmlEnum(Name = "11")]
        installation_11
    }
}

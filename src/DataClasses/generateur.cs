/*
 * Holds the inputs for one generator as plain settable properties: name, installation year, type,
 * energy, ECS operation, combustion details and performance figures such as COP, Pn, Rpn, Rpint,
 * Qp0 and Pveil. The class is [Serializable], and lists of it sit in installation and
 * installation_ECS through Generateur_collection.
 */
namespace DPE.DataClasses
{
	using System;

	
	using DPE.DataClasses;

	using System.Linq.Expressions;

	/// <summary>
	/// Classe décrivant un générateur
	/// </summary>
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[Serializable]
	public class generateur
	{
		public string nom {get; set;}
		public DPE_Oui_Non Is_volume_chauffee {get; set;}
		public int annee_installation {get; set;}
		public E_type_generateur type {get; set;}
		public energie_generateur energie {get; set;}

		public Id_fou_gen Fonctionnement_ecs {get; set;}
		
		public combustion type_combustion {get; set;}

		public DPE_Oui_Non Is_valeur_par_defaut_performance {get; set;}
		public DPE_Oui_Non Is_veilleuse {get; set;}
		public double COP  {get; set;}
		public double COP_ECS_connu  {get; set;}
		public double Pn  {get; set;}
		public double Pveil  {get; set;}
		public double Rpn  {get; set;}
		
		public double Rpint  {get; set;}
		
		public double Qp0  {get; set;}

		
		public E_type_combustible_bois type_combustible_bois {get; set;}
		/// <summary>
		/// These three settings are plain bool, unlike the DPE_Oui_Non flags around them, so XML
		/// writes them as true or false.
		/// </summary>
		public bool ventilateur_combustion {get; set;}
		public bool regulation {get; set;}
		public bool ventouse {get; set;}
		public DPE_Oui_Non Is_flamme_verte {get; set;}
		
	}
}

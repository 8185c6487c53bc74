/*
 * Holds the inputs for one emitter as settable properties with no logic: name, installation year,
 * Sh_chauffee area, and yes/no flags and enum choices for emitter type, regulation, intermittence
 * equipment and distribution. installation groups these objects in its Emetteur_collection. Each
 * property starts at its type's default: null for nom, zero for numbers and the zero value for
 * each enum.
 */
namespace DPE.DataClasses
{
	using DPE.DataClasses;

	using System.Linq.Expressions;

	
	
	/// <summary>
	/// Description of emetteur.
	/// Classe décrivant un émetteur
	/// </summary>
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class emetteur
	{
		

	public string nom {get; set;}

	public double annee_installation {get; set;}
	
	public double Sh_chauffee {get; set;}
	
	public E_type_emetteur type_emetteur {get; set;}
	
	public DPE_Oui_Non Is_individuel {get; set;}
		
	public E_type_chauffage  type_installation_chauffage {get; set;}
	
	public DPE_Oui_Non Is_regulation_par_piece {get; set;}
	
	public E_eqpt_intermittence Equipement_intermittence {get; set;}
	
	public E_eqpt_intermittence_collectif  Equipement_intermittence_collectif {get; set;}
	
	public DPE_Oui_Non Is_comptage_individuel {get; set;}
	
	public E_type_emetteur_chauffage type_emetteur_chauffage {get; set;}
	
	public E_type_regulation_chauffage type_regulation_chauffage {get; set;}
	
	public E_type_distribution_chauffage type_distribution_chauffage {get; set;}
	
	public DPE_Oui_Non Is_distribution_chauffage_isole {get; set;}
	
	public DPE_Oui_Non Is_distribution_monotube {get; set;}
	
	
	}
}

/*
 * Describes one building as a tree of inputs: scalar settings, an enveloppe, a ventilation, and
 * four collections holding heating, ECS, cooling and photovoltaic installations. The XmlArray and
 * XmlArrayItem attributes set the XML names of each collection's wrapper and items when the graph
 * goes through XmlSerializer. The constructor creates the four collections empty, while enveloppe
 * and ventilation stay null until a caller assigns them.
 */
namespace DPE.DataClasses
{
	using DPE.DataClasses;

	using System.Linq.Expressions;

	
	/// <summary>
	/// Classe décrivant un bâtiment
	/// </summary>
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class batiment	
	{
		
	public string nom {get; set;}
	
	public E_zone_climatique zone_climatique {get; set;}
	
	public E_altitude altitude {get; set;}
	
	public double annee_construction {get; set;}
	
	public DPE_Oui_Non Is_bat_ancien {get; set;}
		
	public DPE_Oui_Non Is_bat_climatise {get; set;}
	
	public E_type_logement type_logement {get; set;}
	
	public int Nb_logement {get; set;}
	
	public double SH {get; set;}
	
	public double SH_batiment {get; set;}
	
	public enveloppe enveloppe {get; set;}
	
	/// <summary>
	/// The wrapper is written as Installation_collection and each item as Installation, so XML read
	/// back must use these exact names.
	/// </summary>
	[System.Xml.Serialization.XmlArrayAttribute("Installation_collection")]
	[System.Xml.Serialization.XmlArrayItemAttribute("Installation")]
	public Installation_collection installation_collection {get; set;}
	
	[System.Xml.Serialization.XmlArrayAttribute("Installation_collection_ECS")]
	[System.Xml.Serialization.XmlArrayItemAttribute("Installation_ECS", typeof(installation_ECS))]
	public Installation_ECS_Collection installation_collection_ECS {get; set;}
	
	[System.Xml.Serialization.XmlArrayAttribute("Installation_collection_froid")]
	[System.Xml.Serialization.XmlArrayItemAttribute("Installation_froid", typeof(Installation_froid))]
	public Installation_froid_Collection installation_collection_froid {get; set;}
	
	public ventilation ventilation {get; set;}

	
	/// <summary>
	/// These wrapper and item names begin with lower-case "installation", unlike the other three
	/// collections, and the items are typed as photovoltaique.
	/// </summary>
	[System.Xml.Serialization.XmlArrayAttribute("installation_collection_PV")]
	[System.Xml.Serialization.XmlArrayItemAttribute("installation_PV", typeof(photovoltaique))]
	public PV_collection installation_collection_PV {get; set;}
	
	public double contenu_CO2_RCU_ch {get; set;}
	
	public double contenu_CO2_RCU_fr {get; set;}
	
	public batiment()
	{
	installation_collection_ECS = new Installation_ECS_Collection();
	installation_collection_froid = new Installation_froid_Collection();
	installation_collection = new Installation_collection();
	installation_collection_PV = new PV_collection();
	
	}
}
}

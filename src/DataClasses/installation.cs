/*
 * Describes one heating installation as a set of inputs plus a Generateur_collection of generators
 * and an Emetteur_collection of emitters. The constructor creates both collections empty, so
 * callers can add to them at once. The XmlArray attributes name the wrappers Generateur_collection
 * and Emetteur_collection and their items generateur and emetteur in serialized XML.
 */
namespace DPE.DataClasses
{
	using System;
	
	
	using DPE.DataClasses;
	using System.Linq.Expressions;

	using System.Xml;
	using System.Xml.Serialization;

	/// <summary>
	/// Classe décrivant une installation de chauffage : un générateur et les émetteurs associés
	/// </summary>
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class installation
	{
		public string nom {get; set;}

		
		public id_installation id {get; set;}

		
		public int Nb_niveau {get; set;}
		
		
		public double Rdim {get; set;}
		
		
		[System.Xml.Serialization.XmlArrayAttribute("Generateur_collection")]
		[System.Xml.Serialization.XmlArrayItemAttribute(ElementName="generateur", Type=typeof(generateur))]
		public Generateur_collection generateur_collection {get; set;}
		
		[System.Xml.Serialization.XmlArrayAttribute("Emetteur_collection")]
		[System.Xml.Serialization.XmlArrayItemAttribute(ElementName="emetteur", Type=typeof(emetteur))]
		public Emetteur_collection emetteur_collection {get; set;}
		
		public bool gen_dependance {get; set;}
		
		public int cascade_priorite {get; set;}

		public double Fch {get; set;}
		
		public DPE_Oui_Non Is_individuel {get; set;}

		public installation()
		{
			this.generateur_collection = new Generateur_collection();
			this.emetteur_collection = new Emetteur_collection();
		}

	}
}

/*
 * Describes one ECS installation as settable inputs: sizing, year, area, number of levels, solar,
 * network and insulation options, production and tank types, and a Generateur_collection of
 * generators. No constructor is declared, so unlike installation this collection is null on a new
 * object until a caller assigns it. The XmlArray attributes name it Generateur_collection, with
 * generateur items. The class is [Serializable] and exposed to COM through AutoDual.
 */
using System;


using DPE.DataClasses;
using System.Linq.Expressions;

using System.Xml;
using System.Xml.Serialization;

namespace DPE.DataClasses
{
using System;

					

using DPE.DataClasses;

using System.Linq.Expressions;

	/// <summary>
	/// Classe décrivant une installation d'ECS
	/// </summary>
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[Serializable]
		public class installation_ECS
		{
				
			public string nom {get; set;}
			
			public double Rdim {get; set;}
			
			public int annee {get; set;}

			
			public double Sh_ecs {get; set;}
			
			public int Nb_niveau {get; set;}
			
			public DPE_Oui_Non Is_individuelle {get; set;}   //titre V article 6 alinéa 2 de l'OCI du 10 octobre 2009

			
			[System.Xml.Serialization.XmlArrayAttribute("Generateur_collection")]
			[System.Xml.Serialization.XmlArrayItemAttribute(ElementName="generateur", Type=typeof(generateur))]
			public Generateur_collection generateur_collection {get; set;}
			
			public DPE_Oui_Non Is_solaire {get; set;}

			public E_type_solaire type_installation_solaire {get; set;}
			
			public double Fecs {get; set;}
			
			public DPE_Oui_Non Is_trace {get; set;}

			public DPE_Oui_Non Is_piece_alimentee_contigue {get; set;}

			
			public DPE_Oui_Non Is_volume_chauffee {get; set;}

			public E_isolation_reseau Isolation_reseau_collectif {get; set;}

			public E_type_prod_Ecs type_production_ECS {get; set;}

			public E_type_production type_production {get; set;}
			
			public E_autre_type_chauffe_eau type_autre_chauffe_eau {get; set;}
			
			public double Vs {get; set;}
			
			public E_type_ballon_electrique type_ballon_elec {get; set;}
			
			
			public E_isolation_equipement_reseau isolation_equipement_reseau {get; set;}
			
			public E_type_CET type_CET {get; set;}

		}
}

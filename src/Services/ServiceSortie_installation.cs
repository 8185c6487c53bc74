/*
 * Builds the Installation element for one Sortie_installation: the name, the Cch total and its
 * split by energy, the auxiliary and Fch values, and then a Generateur_collection and an
 * Emetteur_collection filled by the generator and emitter services. Children appear in that order.
 * An installation with no generators or emitters still gets both wrapper elements, left empty.
 */
namespace DPE.Services
{
	using System.Xml.Linq;
	
	using DPE.DataClasses;

	/// <summary>
	/// Class gérant la sortie d'une installation
	/// </summary>
	internal class ServiceSortie_installation
	{
		public XElement CreeXMLElementAPartirDe(Sortie_installation SortieA)
		{
			var GeneratorCollectionX = 
				new XElement("Generateur_collection");
			var EmitterCollectionX =
				new XElement("Emetteur_collection");
			
			var InstallX = 
				new XElement("Installation");
            
			InstallX.Add(new XElement("nom",SortieA.nom));
			
			// The Cch element takes the Cch1 property.
			InstallX.Add(new XElement("Cch",SortieA.Cch1));
			InstallX.Add(new XElement("Cch_bois",SortieA.Cch_bois));
			InstallX.Add(new XElement("Cch_electricite",SortieA.Cch_electricite));
			InstallX.Add(new XElement("Cch_fioul",SortieA.Cch_fioul));
			InstallX.Add(new XElement("Cch_gaz",SortieA.Cch_gaz));
			InstallX.Add(new XElement("Cch_propane",SortieA.Cch_propane));
			InstallX.Add(new XElement("Cch_butane",SortieA.Cch_butane));
			InstallX.Add(new XElement("Cch_RCU",SortieA.Cch_RCU));
			InstallX.Add(new XElement("Cch_charbon",SortieA.Cch_charbon));
			InstallX.Add(new XElement("Cch_solaire",SortieA.Cch_solaire));
			InstallX.Add(new XElement("Cch_appoint_elec",SortieA.Cch_appoint_elec));
            
			
			 	InstallX.Add(new XElement("Caux_dist_ch",SortieA.Caux_dist_ch)); 
            			InstallX.Add(new XElement("Qaux_ch",SortieA.Qaux_ch));
			 	InstallX.Add(new XElement("Fch",SortieA.Fch)); 

			// A new ServiceSortie_generateur is made for each generator, while one emitter service
			// is shared; the output is the same either way, because neither service holds state.
			foreach (Sortie_generateur  aGenerateurA in SortieA.generateur_collection_sortie)
			{
				var aServiceGenerateurSortie = new ServiceSortie_generateur();
				GeneratorCollectionX.Add(aServiceGenerateurSortie.CreeXMLElementAPartirDe(aGenerateurA));
			}
			InstallX.Add(GeneratorCollectionX);			
			var aServiceEmetteurSortie = new ServiceSortie_emetteur();
			foreach (Sortie_emetteur  aEmetteurA in SortieA.emetteur_collection_sortie)
			{
				EmitterCollectionX.Add(aServiceEmetteurSortie.CreeXMLElementAPartirDe(aEmetteurA));
			}
			InstallX.Add(EmitterCollectionX);
			
			return (InstallX);
		}
	}
}

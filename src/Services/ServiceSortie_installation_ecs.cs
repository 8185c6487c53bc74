/*
 * Builds the Installation_ECS element for one Sortie_installation_ECS: the name, Becs, Cecs, the
 * auxiliary values, Rd, Rs, Fecs and solar production, then a Generateur_collection filled through
 * ServiceSortie_generateur_ECS. The collection is left empty when there are no generators.
 */
namespace DPE.Services
{
	using System.Xml.Linq;
	using DPE.DataClasses;

	/// <summary>
	/// Class gérant la sortie d'une installation ECS
	/// </summary>
	internal class ServiceSortie_installation_ECS
	{
		public XElement CreeXMLElementAPartirDe(Sortie_installation_ECS SortieA)
		{
			var GeneratorCollectionX = 
				new XElement("Generateur_collection");
						
			var InstallX = 
				new XElement("Installation_ECS");
			
			InstallX.Add(new XElement("nom",SortieA.nom));
			
			InstallX.Add(new XElement("Becs",SortieA.Becs));
			InstallX.Add(new XElement("Cecs",SortieA.Cecs));
			
			 	InstallX.Add(new XElement("Caux_dist_ecs",SortieA.Caux_dist_ecs)); 
			 	// The element is named Qaux_ecs but takes the Qcirc_ecs value.
			 	InstallX.Add(new XElement("Qaux_ecs",SortieA.Qcirc_ecs)); 
			 	InstallX.Add(new XElement("Rd",SortieA.Rd)); //résultat de calcul       
            			InstallX.Add(new XElement("Rs",SortieA.Rs));
			 	InstallX.Add(new XElement("Fecs",SortieA.Fecs)); 
			 	InstallX.Add(new XElement("Prodsolaire_ecs",SortieA.Prodsolaire_ecs)); 

			foreach (Sortie_generateur  aGenerateurA in SortieA.generateur_collection_sortie)
			{
				var aServiceGenerateurSortie = new ServiceSortie_generateur_ECS();
				GeneratorCollectionX.Add(aServiceGenerateurSortie.CreeXMLElementAPartirDe(aGenerateurA));
			}
			InstallX.Add(GeneratorCollectionX);			

			
			return (InstallX);
		}
	}
}

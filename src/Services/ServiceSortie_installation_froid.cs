/*
 * Builds a flat Installation_froid element for one Sortie_installation_froid, with nom, SEER, EER,
 * Cfr and Bfr children in that order and no nested collections.
 */
namespace DPE.Services
{
	using System.Xml.Linq;
	using DPE.DataClasses;

	/// <summary>
	/// Class gérant la sortie d'une installation Froid
	/// </summary>
	internal class ServiceSortie_installation_froid
	{
		public XElement CreeXMLElementAPartirDe(Sortie_installation_froid SortieA)
		{
			var InstallX = 
				new XElement("Installation_froid");
        		
			InstallX.Add(new XElement("nom",SortieA.nom));
			
			InstallX.Add(new XElement("SEER",SortieA.SEER));
			InstallX.Add(new XElement("EER",SortieA.EER));
			
			 	InstallX.Add(new XElement("Cfr",SortieA.Cfr)); 
			 	InstallX.Add(new XElement("Bfr",SortieA.Bfr)); 

			
			return (InstallX);
		}
	}
}
